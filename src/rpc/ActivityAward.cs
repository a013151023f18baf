/*
 * A protobuf-net message that pairs an integer award id and status with a repeated list of
 * Attachment messages; the integers default to 0 when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ActivityAward")]
	public partial class ActivityAward : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"m_awardId")]
		public int m_awardId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"m_status")]
		public int m_status { get; set; }
		/// <summary>
		/// Never null; decoding appends each Attachment in the order it appears on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"m_Item")]
		public List<Attachment> m_Item { get; } = new List<Attachment>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
