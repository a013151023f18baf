/*
 * Defines IAPSystemType as a protobuf-net enum, so each member is sent on the wire as its integer
 * Value, not its name. The ProtoContract and ProtoEnum attributes fix the contract name and each
 * member's wire name and number, and the wire names repeat the C# member names exactly. Values run
 * from 0 to 25 with no gap, one per member. Peers decode by number, so changing or reusing a Value
 * changes the meaning of messages already stored or in flight. Renaming only the C# member leaves
 * the integer encoding as it is.
 */
using ProtoBuf;
namespace payrpc
{
	[global::ProtoBuf.ProtoContract(Name="IAPSystemType")]
	public enum IAPSystemType
	{
		
		/// <summary>
		/// Zero is the default of every C# enum, so an uninitialized field of this type holds
		/// IAPST_Unknown.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="IAPST_Unknown", Value=0)]
		IAPST_Unknown = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_EvmeRioApp", Value=1)]
		IAPST_EvmeRioApp = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_EvmeRioAndroid", Value=2)]
		IAPST_EvmeRioAndroid = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_MomoApp", Value=3)]
		IAPST_MomoApp = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_MomoAndroid", Value=4)]
		IAPST_MomoAndroid = 4,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_UCAndroid", Value=5)]
		IAPST_UCAndroid = 5,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_360", Value=6)]
		IAPST_360 = 6,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_XiaoMi", Value=7)]
		IAPST_XiaoMi = 7,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_YiJie", Value=8)]
		IAPST_YiJie = 8,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_PPS", Value=9)]
		IAPST_PPS = 9,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_TX", Value=10)]
		IAPST_TX = 10,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_BaiDu", Value=11)]
		IAPST_BaiDu = 11,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_Oppo", Value=12)]
		IAPST_Oppo = 12,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_LianXiang", Value=13)]
		IAPST_LianXiang = 13,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_HuaWei", Value=14)]
		IAPST_HuaWei = 14,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_Vivo", Value=15)]
		IAPST_Vivo = 15,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_JinLi", Value=16)]
		IAPST_JinLi = 16,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_KuPai", Value=17)]
		IAPST_KuPai = 17,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_YiJie_LinYou", Value=18)]
		IAPST_YiJie_LinYou = 18,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_LengJing", Value=19)]
		IAPST_LengJing = 19,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_BaiDu91", Value=20)]
		IAPST_BaiDu91 = 20,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_LinYou", Value=21)]
		IAPST_LinYou = 21,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_EvmeRioJP", Value=22)]
		IAPST_EvmeRioJP = 22,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_9377", Value=23)]
		IAPST_9377 = 23,
		
		[global::ProtoBuf.ProtoEnum(Name="IAPST_EvmeRioEN", Value=24)]
		IAPST_EvmeRioEN = 24,
		
		/// <summary>
		/// This is the highest value. Every number from 0 through 25 is taken, so a new member
		/// needs 26 or above to avoid colliding with an existing number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="IAPST_EvmeRioKOR", Value=25)]
		IAPST_EvmeRioKOR = 25
	}
	
}
