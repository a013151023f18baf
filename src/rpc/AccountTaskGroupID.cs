/*
 * Assigns protobuf-net wire numbers to account task groups, with ATG_Null at 0, the C# default.
 * The numbers are sparse: 1 to 3, then 10, then 12 to 19, which leaves 4 to 9 and 11 without a
 * named member.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AccountTaskGroupID")]
	public enum AccountTaskGroupID
	{
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_Null", Value=0)]
		ATG_Null = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_ArenaTimes", Value=1)]
		ATG_ArenaTimes = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_Activity", Value=2)]
		ATG_Activity = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_GiveSweepTickets", Value=3)]
		ATG_GiveSweepTickets = 3,
		
		/// <summary>
		/// The numbers jump from 3 to 10. A value in the gap can still be cast to this type, but it
		/// matches no member, so a switch over it falls to its default case.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="ATG_OpenFourthPet", Value=10)]
		ATG_OpenFourthPet = 10,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_SpecialMysteriousTimes", Value=12)]
		ATG_SpecialMysteriousTimes = 12,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_SocietyWarTimes", Value=13)]
		ATG_SocietyWarTimes = 13,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_GuideOver", Value=14)]
		ATG_GuideOver = 14,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_WorldBoss", Value=15)]
		ATG_WorldBoss = 15,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_SocietyProfession", Value=16)]
		ATG_SocietyProfession = 16,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_CashCow", Value=17)]
		ATG_CashCow = 17,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_Feedback", Value=18)]
		ATG_Feedback = 18,
		
		[global::ProtoBuf.ProtoEnum(Name="ATG_Snowman", Value=19)]
		ATG_Snowman = 19
	}
	
}
