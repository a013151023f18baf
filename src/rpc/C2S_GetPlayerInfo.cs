/*
 * A protobuf-net message with one optional 64-bit AccountGuid at field 1, which defaults to 0 when
 * it is absent from the wire.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_GetPlayerInfo")]
	public partial class C2S_GetPlayerInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"AccountGuid")]
		public long AccountGuid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
