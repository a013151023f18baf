/*
 * Protobuf-net enum numbered 0 to 6 with no gaps, with AMS_UnKnow at the C# default of 0.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AchievementSpecies")]
	public enum AchievementSpecies
	{
		
		[global::ProtoBuf.ProtoEnum(Name="AMS_UnKnow", Value=0)]
		AMS_UnKnow = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="AMS_Hero", Value=1)]
		AMS_Hero = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="AMS_Daily", Value=2)]
		AMS_Daily = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="AMS_Weekly", Value=3)]
		AMS_Weekly = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="AMS_Activitie", Value=4)]
		AMS_Activitie = 4,
		
		[global::ProtoBuf.ProtoEnum(Name="AMS_SocietyWar", Value=5)]
		AMS_SocietyWar = 5,
		
		/// <summary>
		/// Its value, 6, is one more than AMS_SocietyWar and equals the number of members from 0
		/// through 5. That equality holds only if any species added below it also moves this value
		/// up.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AMS_Count", Value=6)]
		AMS_Count = 6
	}
	
}
