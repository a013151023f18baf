/*
 * Protobuf-net message with one long, partnerGuid, tagged 1. A value of 0 is omitted, so receivers
 * see it as unset.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietyPartnerAssistFight")]
	public partial class C2S_SocietyPartnerAssistFight : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"partnerGuid")]
		public long partnerGuid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
