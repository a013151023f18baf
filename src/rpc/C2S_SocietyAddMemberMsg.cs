/*
 * Protobuf-net message with one string, sContent, as field 1. A null sContent is left out of the
 * serialized bytes entirely.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietyAddMemberMsg")]
	public partial class C2S_SocietyAddMemberMsg : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"sContent")]
		public string sContent { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
