/*
 * A protobuf-net message holding six optional integers at fields 1 to 6 and a repeated Attachment
 * list at field 7. Field numbers, not property order, define the encoding.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ActivityDunChallengeAward")]
	public partial class ActivityDunChallengeAward : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"m_awardId")]
		public int m_awardId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"m_chapterid")]
		public int m_chapterid { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"m_curNum")]
		public int m_curNum { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"m_numlimit")]
		public int m_numlimit { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"m_numAhead")]
		public int m_numAhead { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"m_status")]
		public int m_status { get; set; }
		/// <summary>
		/// The list is created with the object and filled during decoding, so an award sent without
		/// items has an empty list rather than null.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"m_Item")]
		public List<Attachment> m_Item { get; } = new List<Attachment>();
		/// <summary>
		/// Keeps unrecognised wire fields so they are written back out if this object is
		/// re-encoded.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
