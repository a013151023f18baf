/*
 * Protobuf-net contract with a single bool isIn under field 1; false is the default and is left
 * out when serialized.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyWarReConnect")]
	public partial class S2C_SocietyWarReConnect : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"isIn")]
		public bool isIn { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
