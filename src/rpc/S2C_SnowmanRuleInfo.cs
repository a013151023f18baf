/*
 * Protobuf-net contract holding two ints, dealAttackTimesHour and attackTimes, as fields 1 and 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SnowmanRuleInfo")]
	public partial class S2C_SnowmanRuleInfo : IExtensible
	{
		/// <summary>
		/// Like attackTimes, a zero value is not written on the wire, so an absent field and 0 read
		/// the same.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"dealAttackTimesHour")]
		public int dealAttackTimesHour { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"attackTimes")]
		public int attackTimes { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
