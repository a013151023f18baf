/*
 * A protobuf-net message with one optional 64-bit guid at field 1; a missing field reads back as
 * 0.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_ArenaSyncFormations")]
	public partial class C2S_ArenaSyncFormations : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"guid")]
		public long guid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
