/*
 * Protobuf-net enum of seven members numbered 0 to 6 with no gaps. A default-initialized value of
 * this type is AMTP_LeveUp, a real member, not a null or unknown marker.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AchieveType")]
	public enum AchieveType
	{
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_LeveUp", Value=0)]
		AMTP_LeveUp = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_LeveStar", Value=1)]
		AMTP_LeveStar = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_Pet", Value=2)]
		AMTP_Pet = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_Equip", Value=3)]
		AMTP_Equip = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_Arena", Value=4)]
		AMTP_Arena = 4,
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_Friendship", Value=5)]
		AMTP_Friendship = 5,
		
		[global::ProtoBuf.ProtoEnum(Name="AMTP_SocietyWarScore", Value=6)]
		AMTP_SocietyWarScore = 6
	}
	
}
