/*
 * One protobuf-net enum member with value 1; the C# default, 0, has no name.
 */
using ProtoBuf;
namespace payrpc
{
	[global::ProtoBuf.ProtoContract(Name="c2sMonitorSubProtocol")]
	public enum c2sMonitorSubProtocol
	{
		
		[global::ProtoBuf.ProtoEnum(Name="c2s_monitor_players_count", Value=1)]
		c2s_monitor_players_count = 1
	}
	
}
