/*
 * Protobuf-net message holding one int, mId, as field 1. Because the field is optional, an mId of
 * 0 is never written.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SignIN")]
	public partial class C2S_SignIN : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mId")]
		public int mId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
