/*
 * Protobuf-net contract carrying one 64-bit mGuid as field 1; a value of 0 is left out when
 * serialized.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietySetGuid")]
	public partial class S2C_SocietySetGuid : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mGuid")]
		public long mGuid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
