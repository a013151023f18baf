/*
 * Protobuf-net contract bundling a 64-bit hurt, an int rank, three floats, and two repeated lists
 * of boss template ids and rank guids, under fields 1 to 7.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_WorldBossBaseInfo")]
	public partial class S2C_WorldBossBaseInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"hurt")]
		public long hurt { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"rank")]
		public int rank { get; set; }
		/// <summary>
		/// Floats are written as fixed 32-bit values; nothing here ties bossCurrHp to the range
		/// from 0 to bossMaxHp.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"bossCurrHp")]
		public float bossCurrHp { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"bossMaxHp")]
		public float bossMaxHp { get; set; }
		/// <summary>
		/// Typed float, not bool, so it carries any fractional value.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"nowIsBestPeriod")]
		public float nowIsBestPeriod { get; set; }
		/// <summary>
		/// IsPacked is not set, so each element of these lists is written as its own field record,
		/// in list order.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"bossTemplateIds")]
		public List<int> bossTemplateIds { get; } = new List<int>();
		[ProtoMember(7, IsRequired = false, Name=@"rankGuids")]
		public List<long> rankGuids { get; } = new List<long>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
