/*
 * Protobuf-net message carrying one int, mType, as field 1. An mType of 0 equals the default and
 * is not serialized.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietyGetPartnerSysInfo")]
	public partial class C2S_SocietyGetPartnerSysInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mType")]
		public int mType { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
