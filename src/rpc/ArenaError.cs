/*
 * Protobuf-net status codes for arena actions. ArenaError_Null is 0, the C# default,
 * ArenaError_Successed is 1, 2 and 3 are general outcomes, and 10 to 17 are specific errors. The
 * values 4 to 9 have no member.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="ArenaError")]
	public enum ArenaError
	{
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_Null", Value=0)]
		ArenaError_Null = 0,
		
		/// <summary>
		/// Success is 1, so a zero value means no status was set, not success. Compare against this
		/// member, not against 0.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_Successed", Value=1)]
		ArenaError_Successed = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_Failed", Value=2)]
		ArenaError_Failed = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_TimeOut", Value=3)]
		ArenaError_TimeOut = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_NotHaveMatchedOpponentInfo", Value=10)]
		ArenaError_NotHaveMatchedOpponentInfo = 10,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_OpponentLocked", Value=11)]
		ArenaError_OpponentLocked = 11,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_OpponentRankChanged", Value=12)]
		ArenaError_OpponentRankChanged = 12,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_NotEnoughChallenge", Value=13)]
		ArenaError_NotEnoughChallenge = 13,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_OpponentOffline", Value=14)]
		ArenaError_OpponentOffline = 14,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_HasAgentPet", Value=15)]
		ArenaError_HasAgentPet = 15,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_NotEnoughTimes", Value=16)]
		ArenaError_NotEnoughTimes = 16,
		
		[global::ProtoBuf.ProtoEnum(Name="ArenaError_NotEnoughGemToResetCD", Value=17)]
		ArenaError_NotEnoughGemToResetCD = 17
	}
	
}
