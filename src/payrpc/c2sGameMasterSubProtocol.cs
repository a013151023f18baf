/*
 * Gives two protobuf-net enum members the wire values 1 and 2; none uses 0, the C# default.
 */
using ProtoBuf;
namespace payrpc
{
	[global::ProtoBuf.ProtoContract(Name="c2sGameMasterSubProtocol")]
	public enum c2sGameMasterSubProtocol
	{
		
		[global::ProtoBuf.ProtoEnum(Name="c2s_game_master_announcement", Value=1)]
		c2s_game_master_announcement = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="c2s_game_master_raw_command", Value=2)]
		c2s_game_master_raw_command = 2
	}
	
}
