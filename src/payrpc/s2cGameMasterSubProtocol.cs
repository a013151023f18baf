/*
 * Mirrors c2sGameMasterSubProtocol name for name and number, 1 and 2, as protobuf-net enum values;
 * none uses 0.
 */
using ProtoBuf;
namespace payrpc
{
	[global::ProtoBuf.ProtoContract(Name="s2cGameMasterSubProtocol")]
	public enum s2cGameMasterSubProtocol
	{
		
		[global::ProtoBuf.ProtoEnum(Name="s2c_game_master_announcement", Value=1)]
		s2c_game_master_announcement = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="s2c_game_master_raw_command", Value=2)]
		s2c_game_master_raw_command = 2
	}
	
}
