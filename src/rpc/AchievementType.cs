/*
 * Enumerates achievement condition types for protobuf-net, numbered with no gaps from -1 to 48.
 * Only the integer goes on the wire, so each Value must stay fixed once messages or saved progress
 * use it; the ProtoEnum names match the C# names. AMT_UnUse below zero and AMT_Count at the top
 * lie outside the 0 to 47 range of the ordinary members.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AchievementType")]
	public enum AchievementType
	{
		
		/// <summary>
		/// This is the only negative value in these enums. Protobuf writes negative enum numbers
		/// sign-extended to 64 bits, so -1 takes ten bytes on the wire instead of one, and a peer
		/// must read the field as a signed int32 to get -1 back.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AMT_UnUse", Value=-1)]
		AMT_UnUse = -1,
		
		/// <summary>
		/// Zero, the C# default, is AMT_UnKnow, which is distinct from AMT_UnUse. A check against
		/// one of them does not catch the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AMT_UnKnow", Value=0)]
		AMT_UnKnow = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmDungeons", Value=1)]
		AMT_ConfirmDungeons = 1,
		
		/// <summary>
		/// Success and failure variants take adjacent numbers, 2 and 3 here, as do
		/// AMT_ConfirmBossSuc and AMT_ConfirmBossFail at 20 and 21. Nothing in the type links the
		/// pairs beyond their numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AMT_NanDuDungeonsSuc", Value=2)]
		AMT_NanDuDungeonsSuc = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_NanDuDungeonsFail", Value=3)]
		AMT_NanDuDungeonsFail = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmMonsterID", Value=4)]
		AMT_ConfirmMonsterID = 4,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmMonsterType", Value=5)]
		AMT_ConfirmMonsterType = 5,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmEquipment", Value=6)]
		AMT_ConfirmEquipment = 6,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmLevel", Value=7)]
		AMT_ConfirmLevel = 7,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_EquipStrength", Value=8)]
		AMT_EquipStrength = 8,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_Money", Value=9)]
		AMT_Money = 9,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmPet", Value=10)]
		AMT_ConfirmPet = 10,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_EnterArena", Value=11)]
		AMT_EnterArena = 11,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_PetIntimacy", Value=12)]
		AMT_PetIntimacy = 12,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_CombinePet", Value=13)]
		AMT_CombinePet = 13,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_StrengthPet", Value=14)]
		AMT_StrengthPet = 14,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ShareFriendship", Value=15)]
		AMT_ShareFriendship = 15,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmDungeonsType", Value=16)]
		AMT_ConfirmDungeonsType = 16,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_LoginNum", Value=17)]
		AMT_LoginNum = 17,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmPetIntimacy", Value=18)]
		AMT_ConfirmPetIntimacy = 18,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmTask", Value=19)]
		AMT_ConfirmTask = 19,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmBossSuc", Value=20)]
		AMT_ConfirmBossSuc = 20,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmBossFail", Value=21)]
		AMT_ConfirmBossFail = 21,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmRank", Value=22)]
		AMT_ConfirmRank = 22,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_AddFriend", Value=23)]
		AMT_AddFriend = 23,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_OpenSpace", Value=24)]
		AMT_OpenSpace = 24,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_RoleSpace", Value=25)]
		AMT_RoleSpace = 25,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_OpenSpaceNum", Value=26)]
		AMT_OpenSpaceNum = 26,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_InFormation", Value=27)]
		AMT_InFormation = 27,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_StrengthPetLeve", Value=28)]
		AMT_StrengthPetLeve = 28,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_StrengthEquipLeve", Value=29)]
		AMT_StrengthEquipLeve = 29,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ClothingEquipStrengthLeve", Value=30)]
		AMT_ClothingEquipStrengthLeve = 30,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ClothingEquipQuality", Value=31)]
		AMT_ClothingEquipQuality = 31,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_EndlessNum", Value=32)]
		AMT_EndlessNum = 32,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConfirmCurrency", Value=33)]
		AMT_ConfirmCurrency = 33,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_CountryPetNum", Value=34)]
		AMT_CountryPetNum = 34,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_BuyEquip", Value=35)]
		AMT_BuyEquip = 35,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_BuyPet", Value=36)]
		AMT_BuyPet = 36,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_FinishAchievement", Value=37)]
		AMT_FinishAchievement = 37,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConsumptionCard", Value=38)]
		AMT_ConsumptionCard = 38,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConsumptionEquip", Value=39)]
		AMT_ConsumptionEquip = 39,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ConsumptionMedicine", Value=40)]
		AMT_ConsumptionMedicine = 40,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_ChallengeSociety", Value=41)]
		AMT_ChallengeSociety = 41,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_FriendAid", Value=42)]
		AMT_FriendAid = 42,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_GetVit", Value=43)]
		AMT_GetVit = 43,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_Dungeons", Value=44)]
		AMT_Dungeons = 44,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_LevelStar", Value=45)]
		AMT_LevelStar = 45,
		
		[global::ProtoBuf.ProtoEnum(Name="AMT_StrengthEquipMax", Value=46)]
		AMT_StrengthEquipMax = 46,
		
		/// <summary>
		/// This member and AMTP_SocietyWarScore in AchieveType belong to separate enums with
		/// different numbers, 47 and 6. Converting between them needs an explicit mapping; a cast
		/// gives the wrong member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AMT_SocietyWarScore", Value=47)]
		AMT_SocietyWarScore = 47,
		
		/// <summary>
		/// Its value, 48, is one more than AMT_SocietyWarScore, the highest ordinary member, so it
		/// equals the number of values from 0 to 47. A member added below it must take 48 and push
		/// this value up, or the equality breaks.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AMT_Count", Value=48)]
		AMT_Count = 48
	}
	
}
