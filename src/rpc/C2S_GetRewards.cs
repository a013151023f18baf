/*
 * A protobuf-net message with one optional integer, AchieveID, at field 1; an unset id reads back
 * as 0 after decoding.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_GetRewards")]
	public partial class C2S_GetRewards : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"AchieveID")]
		public int AchieveID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
