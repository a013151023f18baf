/*
 * Protobuf-net contract for one rank row with rank, name, level, a 64-bit score, jobId, quality
 * and clothing_c_id, as fields 1 to 7.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"WorldBossRankInfo")]
	public partial class WorldBossRankInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"rank")]
		public int rank { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"name")]
		public string name { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"level")]
		public int level { get; set; }
		/// <summary>
		/// The only 64-bit member here; the other numbers are 32-bit ints.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"score")]
		public long score { get; set; }
		/// <summary>
		/// Unlike WorldBossActorShowInfo, this contract carries the job as a plain int rather than
		/// an ERoleJob.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"jobId")]
		public int jobId { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"quality")]
		public int quality { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"clothing_c_id")]
		public int clothing_c_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
