/*
 * A protobuf-net message of five optional integers: an id, a config value and three time values.
 * Each is keyed by its ProtoMember number, so renaming a property keeps the encoding compatible
 * but renumbering does not, and any missing field reads back as 0.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ActivityItem")]
	public partial class ActivityItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"Id")]
		public int Id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"configVersion")]
		public int configVersion { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"showStartTime")]
		public int showStartTime { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"showEndTime")]
		public int showEndTime { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"endTime")]
		public int endTime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
