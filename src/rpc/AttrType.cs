/*
 * Assigns protobuf-net wire numbers to attribute types, grouped into bands by tens: 1 to 4, 10 to
 * 19, 20 to 29, 30 to 34, 40 and 41, 50 to 53, 60 to 65, 70 to 81, 90 and 91, 100 to 103, 110 to
 * 112 and 120 to 129. AT_Null sits at 0 and AT_End at 200, and the numbers between bands have no
 * member. Only the integer is sent, so an existing value must never be reused or changed for a
 * different attribute.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AttrType")]
	public enum AttrType
	{
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Null", Value=0)]
		AT_Null = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Strength", Value=1)]
		AT_Strength = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Agility", Value=2)]
		AT_Agility = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Intelligence", Value=3)]
		AT_Intelligence = 3,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Stamina", Value=4)]
		AT_Stamina = 4,
		
		/// <summary>
		/// This band pairs each base value with a companion. AT_Health 10 goes with
		/// AT_HealthRecover 11 and AT_Mana 12 with 13, while AT_Energy, AT_Focus and AT_Rage at 14
		/// to 16 have their Init members at 17 to 19, each exactly 3 above its base.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_Health", Value=10)]
		AT_Health = 10,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_HealthRecover", Value=11)]
		AT_HealthRecover = 11,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Mana", Value=12)]
		AT_Mana = 12,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_ManaRecover", Value=13)]
		AT_ManaRecover = 13,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Energy", Value=14)]
		AT_Energy = 14,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Focus", Value=15)]
		AT_Focus = 15,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Rage", Value=16)]
		AT_Rage = 16,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_EnergyInit", Value=17)]
		AT_EnergyInit = 17,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_FocusInit", Value=18)]
		AT_FocusInit = 18,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_RageInit", Value=19)]
		AT_RageInit = 19,
		
		/// <summary>
		/// Damage band 20 to 29: AT_DamageMin, AT_DamageMax and AT_DamageAvg follow AT_Damage at
		/// 21, 22 and 23.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_Damage", Value=20)]
		AT_Damage = 20,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageMin", Value=21)]
		AT_DamageMin = 21,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageMax", Value=22)]
		AT_DamageMax = 22,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageAvg", Value=23)]
		AT_DamageAvg = 23,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageSpeed", Value=24)]
		AT_DamageSpeed = 24,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageCritical", Value=25)]
		AT_DamageCritical = 25,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageRandom", Value=26)]
		AT_DamageRandom = 26,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageBoss", Value=27)]
		AT_DamageBoss = 27,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamagePenetrate", Value=28)]
		AT_DamagePenetrate = 28,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DamageAddition", Value=29)]
		AT_DamageAddition = 29,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Defense", Value=30)]
		AT_Defense = 30,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DefenseReduce", Value=31)]
		AT_DefenseReduce = 31,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DefenseTenacity", Value=32)]
		AT_DefenseTenacity = 32,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DefenseAddition", Value=33)]
		AT_DefenseAddition = 33,
		
		/// <summary>
		/// AT_God at 34 ends the defense band, which leaves 35 to 39 unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_God", Value=34)]
		AT_God = 34,

		[global::ProtoBuf.ProtoEnum(Name="AT_Cure", Value=40)]
		AT_Cure = 40,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_CureBy", Value=41)]
		AT_CureBy = 41,
		
		/// <summary>
		/// The rate band runs Critical 50, Defense 51, Dodge 52, Hit 53.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_RateCritical", Value=50)]
		AT_RateCritical = 50,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_RateDefense", Value=51)]
		AT_RateDefense = 51,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_RateDodge", Value=52)]
		AT_RateDodge = 52,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_RateHit", Value=53)]
		AT_RateHit = 53,
		
		/// <summary>
		/// Resistances 60 to 65 list the elements in the order Fire, Ice, Flash, Light, Dark, All.
		/// The bands starting at 70, 76 and 123 repeat that order, so an element has the same
		/// offset in each band: Ice is 61, 71, 77 and 124, offset 1 from each band start.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_ResistanceFire", Value=60)]
		AT_ResistanceFire = 60,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_ResistanceIce", Value=61)]
		AT_ResistanceIce = 61,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_ResistanceFlash", Value=62)]
		AT_ResistanceFlash = 62,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_ResistanceLight", Value=63)]
		AT_ResistanceLight = 63,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_ResistanceDark", Value=64)]
		AT_ResistanceDark = 64,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_ResistanceAll", Value=65)]
		AT_ResistanceAll = 65,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestFire", Value=70)]
		AT_PriestFire = 70,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestIce", Value=71)]
		AT_PriestIce = 71,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestFlash", Value=72)]
		AT_PriestFlash = 72,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestLight", Value=73)]
		AT_PriestLight = 73,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestDark", Value=74)]
		AT_PriestDark = 74,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestAll", Value=75)]
		AT_PriestAll = 75,
		
		/// <summary>
		/// The Add variants 76 to 81 follow the band at 70 directly, each exactly 6 above its base;
		/// for example, AT_PriestFire is 70 and AT_PriestFireAdd is 76.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestFireAdd", Value=76)]
		AT_PriestFireAdd = 76,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestIceAdd", Value=77)]
		AT_PriestIceAdd = 77,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestFlashAdd", Value=78)]
		AT_PriestFlashAdd = 78,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestLightAdd", Value=79)]
		AT_PriestLightAdd = 79,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestDarkAdd", Value=80)]
		AT_PriestDarkAdd = 80,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_PriestAllAdd", Value=81)]
		AT_PriestAllAdd = 81,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AdditionExp", Value=90)]
		AT_AdditionExp = 90,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AdditionGold", Value=91)]
		AT_AdditionGold = 91,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_StrengthenTime", Value=100)]
		AT_StrengthenTime = 100,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Intimacy", Value=101)]
		AT_Intimacy = 101,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_Quality", Value=102)]
		AT_Quality = 102,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_FightCapacity", Value=103)]
		AT_FightCapacity = 103,
		
		/// <summary>
		/// AT_CurHealth 110 and AT_CurSkillEnergy 112 are separate numbers from AT_Health 10 and
		/// AT_SkillEnergy 111, and nothing in the type ties each pair together.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_CurHealth", Value=110)]
		AT_CurHealth = 110,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_SkillEnergy", Value=111)]
		AT_SkillEnergy = 111,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_CurSkillEnergy", Value=112)]
		AT_CurSkillEnergy = 112,
		
		/// <summary>
		/// This band shares names with the rate band at 50 to 53 but in a different order.
		/// AT_CriticalValue 120, AT_HitValue 121 and AT_DodgeValue 122 face AT_RateCritical 50,
		/// AT_RateHit 53 and AT_RateDodge 52, so no fixed offset maps one band onto the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_CriticalValue", Value=120)]
		AT_CriticalValue = 120,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_HitValue", Value=121)]
		AT_HitValue = 121,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_DodgeValue", Value=122)]
		AT_DodgeValue = 122,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiFireValue", Value=123)]
		AT_AntiFireValue = 123,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiIceValue", Value=124)]
		AT_AntiIceValue = 124,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiFlashValue", Value=125)]
		AT_AntiFlashValue = 125,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiLightValue", Value=126)]
		AT_AntiLightValue = 126,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiDarkValue", Value=127)]
		AT_AntiDarkValue = 127,
		
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiAllValue", Value=128)]
		AT_AntiAllValue = 128,
		
		/// <summary>
		/// AT_AntiTenacityValue at 129 follows the element values 123 to 128 and has no element
		/// counterpart in the bands at 60, 70 or 76.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_AntiTenacityValue", Value=129)]
		AT_AntiTenacityValue = 129,
		
		/// <summary>
		/// AT_End, at 200, lies well above the highest attribute, 129. Used as an exclusive bound
		/// it spans 0 to 199, of which only 72 numbers between 1 and 129 are named attributes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="AT_End", Value=200)]
		AT_End = 200
	}
	
}
