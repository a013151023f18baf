/*
 * Protobuf-net result codes with EAct_Success at 0, the C# default, so an unassigned value reads
 * as success. The other codes take 1 to 4, and EAct_Unknow sits apart at 100.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="ActivityRst")]
	public enum ActivityRst
	{
		
		[global::ProtoBuf.ProtoEnum(Name="EAct_Success", Value=0)]
		EAct_Success = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="EAct_UnAct", Value=1)]
		EAct_UnAct = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="EAct_ActClose", Value=2)]
		EAct_ActClose = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="EAct_HarvestAward", Value=3)]
		EAct_HarvestAward = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="EAct_AwardBySendMail", Value=4)]
		EAct_AwardBySendMail = 4,
		
		[global::ProtoBuf.ProtoEnum(Name="EAct_Unknow", Value=100)]
		EAct_Unknow = 100
	}
	
}
