/*
 * Protobuf-net result codes for friend operations, numbered 0 to 13 with no gaps, with APR_Unknown
 * at the C# default of 0.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AddFriendResult")]
	public enum AddFriendResult
	{
		
		[global::ProtoBuf.ProtoEnum(Name="APR_Unknown", Value=0)]
		APR_Unknown = 0,
		
		/// <summary>
		/// Success is 1, not 0, so testing a result for zero does not detect success.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="APR_Ok", Value=1)]
		APR_Ok = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_Already", Value=2)]
		APR_Already = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_CantBeSelf", Value=3)]
		APR_CantBeSelf = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_NotExists", Value=4)]
		APR_NotExists = 4,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_MaxFriendNum", Value=5)]
		APR_MaxFriendNum = 5,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_MaxOtherFriendNum", Value=6)]
		APR_MaxOtherFriendNum = 6,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_CancelApply", Value=7)]
		APR_CancelApply = 7,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_AlreadyApply", Value=8)]
		APR_AlreadyApply = 8,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_OffLine", Value=9)]
		APR_OffLine = 9,
		
		/// <summary>
		/// Values 10 to 13 continue the same numbering after the add and apply codes. A single
		/// field of this type can therefore report removal and limit outcomes as well, and a switch
		/// over it must handle all fourteen.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="APR_RemoveSucc", Value=10)]
		APR_RemoveSucc = 10,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_RemoceFail", Value=11)]
		APR_RemoceFail = 11,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_AddMax", Value=12)]
		APR_AddMax = 12,
		
		[global::ProtoBuf.ProtoEnum(Name="APR_DelMax", Value=13)]
		APR_DelMax = 13
	}
	
}
