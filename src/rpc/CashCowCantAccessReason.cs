/*
 * One protobuf-net member with value 1; no member has 0, the C# default.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="CashCowCantAccessReason")]
	public enum CashCowCantAccessReason
	{
		
		[global::ProtoBuf.ProtoEnum(Name="CCCTAR_LevelLimited", Value=1)]
		CCCTAR_LevelLimited = 1
	}
	
}
