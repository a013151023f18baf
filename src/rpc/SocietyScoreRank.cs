/*
 * Protobuf-net contract for one ranking row, used both as a list entry and as mySociety in
 * S2C_SocietyScoreRank, holding rank, societyName, score, chairmanName and chairmanLevel.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"SocietyScoreRank")]
	public partial class SocietyScoreRank : IExtensible
	{
		/// <summary>
		/// Nothing here keeps rank unique or sorted within a list; the decoder sees rows in their
		/// wire order.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"rank")]
		public int rank { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"societyName")]
		public string societyName { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"score")]
		public int score { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"chairmanName")]
		public string chairmanName { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"chairmanLevel")]
		public int chairmanLevel { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
