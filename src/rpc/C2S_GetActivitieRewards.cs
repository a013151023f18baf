/*
 * A protobuf-net message with one optional integer, ActivitieID, at field 1, which reads back as 0
 * when the field is missing.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_GetActivitieRewards")]
	public partial class C2S_GetActivitieRewards : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"ActivitieID")]
		public int ActivitieID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
