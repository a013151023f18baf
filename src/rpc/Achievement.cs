/*
 * A protobuf-net message for one achievement entry: an id, two enum fields, a list of
 * AchieveCondition messages and a flag, each at a fixed field number.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"Achievement")]
	public partial class Achievement : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"AchieveID")]
		public int AchieveID { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"Achievespecies")]
		public AchievementSpecies Achievespecies { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"rewardstate")]
		public RewardState rewardstate { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"achieveContion")]
		public List<AchieveCondition> achieveContion { get; } = new List<AchieveCondition>();
		[ProtoMember(5, IsRequired = false, Name=@"AchieveState")]
		public bool AchieveState { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
