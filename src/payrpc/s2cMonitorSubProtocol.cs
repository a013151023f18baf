/*
 * Mirrors c2sMonitorSubProtocol: one protobuf-net member with value 1, none at 0.
 */
using ProtoBuf;
namespace payrpc
{
	[global::ProtoBuf.ProtoContract(Name="s2cMonitorSubProtocol")]
	public enum s2cMonitorSubProtocol
	{
		
		[global::ProtoBuf.ProtoEnum(Name="s2c_monitor_players_count", Value=1)]
		s2c_monitor_players_count = 1
	}
	
}
