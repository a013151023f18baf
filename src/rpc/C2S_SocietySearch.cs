/*
 * Protobuf-net message with a single string, mName, in field 1. A null mName is left out when
 * writing.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietySearch")]
	public partial class C2S_SocietySearch : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mName")]
		public string mName { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
