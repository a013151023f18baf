/*
 * Holds the integer codes that rpc messages carry through protobuf-net. They are result codes for
 * many requests, plus value sets for equipment slots and types, task groups, item functions and
 * record status. Each enum is a ProtoContract, and each member is a ProtoEnum whose Value equals
 * its C# constant, so the number on the wire and the number in code are the same. The types share
 * no state and need no call order. Only the integers travel in the binary encoding, so renumbering
 * a member changes what any peer reading the old number sees; the Name strings only label the
 * values.
 */
namespace rpc
{
  /// <summary>
  /// Zero is EVG_Success. A field of this type that is never set holds the C# default of 0 and so
  /// reads as success, which means a failure has to be assigned explicitly as EVG_Fail or
  /// EVG_AlreadyHave.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EVipGiftGet")]
  public enum EVipGiftGet
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVG_Success", Value=0)]
    EVG_Success = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVG_Fail", Value=1)]
    EVG_Fail = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVG_AlreadyHave", Value=2)]
    EVG_AlreadyHave = 2
  }
  
  /// <summary>
  /// Zero is EVASC_NoAdd, so the default value selects no addition. The three nonzero members each
  /// name one purchase kind, and the values run 0 to 3 with no gaps.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EVipAddShopBuyCount")]
  public enum EVipAddShopBuyCount
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVASC_NoAdd", Value=0)]
    EVASC_NoAdd = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVASC_AddBuyMove", Value=1)]
    EVASC_AddBuyMove = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVASC_AddBuyChallenge", Value=2)]
    EVASC_AddBuyChallenge = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EVASC_AddBuyGold", Value=3)]
    EVASC_AddBuyGold = 3
  }
  
  /// <summary>
  /// Numbering starts at 1, so no member has the value 0. A field left at the C# default of 0
  /// matches none of these names, and Enum.IsDefined returns false for it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EUnlockCreatePlayerResult")]
  public enum EUnlockCreatePlayerResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EUCR_Ok", Value=1)]
    EUCR_Ok = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EUCR_GoldMoneyNotEnough", Value=2)]
    EUCR_GoldMoneyNotEnough = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EUCR_NumLimit", Value=3)]
    EUCR_NumLimit = 3
  }
  
  /// <summary>
  /// Members are listed out of numeric order, so their position in the source says nothing about
  /// their values. The set covers 1 to 9 and 11, and no member has 0 or 10. A new member needs an
  /// unused number, because two names sharing one value cannot be told apart on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ETaskGroup")]
  public enum ETaskGroup
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActStatus", Value=4)]
    ETGP_ActStatus = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActConsume", Value=2)]
    ETGP_ActConsume = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActGrowReward", Value=5)]
    ETGP_ActGrowReward = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActFirstRecharge", Value=6)]
    ETGP_ActFirstRecharge = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActRotor", Value=7)]
    ETGP_ActRotor = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActDunChallenge", Value=8)]
    ETGP_ActDunChallenge = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_1", Value=1)]
    ETGP_1 = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_3", Value=3)]
    ETGP_3 = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_StarStone", Value=9)]
    ETGP_StarStone = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ETGP_ActTotalRecharge", Value=11)]
    ETGP_ActTotalRecharge = 11
  }
  
  /// <summary>
  /// Real slots run from 1 to 18, and EP_End at 19 sits one past the last of them. A loop from
  /// EP_None + 1 up to but not including EP_End visits all 18 slots. A new slot added after
  /// EP_StarStone3 would take 19 and push EP_End to 20, which changes EP_End's wire value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EquipPos")]
  public enum EquipPos
  {
    
    /// <summary>
    /// EP_None is 0, the C# default, so an unassigned slot field reads as no slot rather than as a
    /// real position.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EP_None", Value=0)]
    EP_None = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Weapon_Main", Value=1)]
    EP_Weapon_Main = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Weapon_Deputy", Value=2)]
    EP_Weapon_Deputy = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Shoes", Value=3)]
    EP_Shoes = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Gloves", Value=4)]
    EP_Gloves = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Helmet", Value=5)]
    EP_Helmet = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Clothes", Value=6)]
    EP_Clothes = 6,
    
    /// <summary>
    /// The three ornament slots are consecutive, 7 to 9, so the Nth of them is EP_Ornaments1 + (N -
    /// 1). For example, the third is 7 + 2 = 9, EP_Ornaments3. The medicine slots at 13 to 15 and
    /// the star stone slots at 16 to 18 follow the same pattern.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Ornaments1", Value=7)]
    EP_Ornaments1 = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Ornaments2", Value=8)]
    EP_Ornaments2 = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Ornaments3", Value=9)]
    EP_Ornaments3 = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Clothing_Weapons", Value=10)]
    EP_Clothing_Weapons = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Clothing_Cloth", Value=11)]
    EP_Clothing_Cloth = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Clothing_Cloak", Value=12)]
    EP_Clothing_Cloak = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Medicine1", Value=13)]
    EP_Medicine1 = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Medicine2", Value=14)]
    EP_Medicine2 = 14,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_Medicine3", Value=15)]
    EP_Medicine3 = 15,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_StarStone1", Value=16)]
    EP_StarStone1 = 16,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_StarStone2", Value=17)]
    EP_StarStone2 = 17,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_StarStone3", Value=18)]
    EP_StarStone3 = 18,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EP_End", Value=19)]
    EP_End = 19
  }
  
  /// <summary>
  /// Its numbering is separate from EquipPos. ET_Helmet is 8 while EP_Helmet is 5, and ET_Clothes
  /// is 9 while EP_Clothes is 6, so casting one enum's integer to the other does not map a type to
  /// its matching slot. ET_None at 0 is the default.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EquipType")]
  public enum EquipType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_None", Value=0)]
    ET_None = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Dagger", Value=1)]
    ET_Dagger = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Warhammer", Value=2)]
    ET_Warhammer = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Archer", Value=3)]
    ET_Archer = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Staff", Value=4)]
    ET_Staff = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Quiver", Value=5)]
    ET_Quiver = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Shield", Value=6)]
    ET_Shield = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Orb", Value=7)]
    ET_Orb = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Helmet", Value=8)]
    ET_Helmet = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Clothes", Value=9)]
    ET_Clothes = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Gloves", Value=10)]
    ET_Gloves = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Leg", Value=11)]
    ET_Leg = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Ornaments", Value=12)]
    ET_Ornaments = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Clothing_Weapons", Value=13)]
    ET_Clothing_Weapons = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Clothing_Cloth", Value=14)]
    ET_Clothing_Cloth = 14,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Clothing_Cloak", Value=15)]
    ET_Clothing_Cloak = 15,
    
    /// <summary>
    /// Five star stone types occupy 16 through 20, while EquipPos has three star stone slots at 16
    /// through 18, so there is no one-to-one pairing by value between them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ET_StarStone_Ice", Value=16)]
    ET_StarStone_Ice = 16,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_StarStone_Fire", Value=17)]
    ET_StarStone_Fire = 17,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_StarStone_Thunder", Value=18)]
    ET_StarStone_Thunder = 18,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_StarStone_Light", Value=19)]
    ET_StarStone_Light = 19,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ET_StarStone_Shadow", Value=20)]
    ET_StarStone_Shadow = 20,
    
    /// <summary>
    /// ET_Customized at 21 is the highest value. Unlike EquipPos, this enum has no end member, so a
    /// new type can take 22 without moving any existing value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ET_Customized", Value=21)]
    ET_Customized = 21
  }
  
  /// <summary>
  /// Zero is ECp_Success and the specific failures use 1 to 8, while ECp_Unknown sits apart at 100.
  /// Values 9 to 99 are unused, so failure codes can be added there without touching ECp_Unknown.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EmCompoundPetResult")]
  public enum EmCompoundPetResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_Success", Value=0)]
    ECp_Success = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_NoPet", Value=1)]
    ECp_NoPet = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_UnCompound", Value=2)]
    ECp_UnCompound = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_MetPetError", Value=3)]
    ECp_MetPetError = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_MetIdError", Value=4)]
    ECp_MetIdError = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_MetNum", Value=5)]
    ECp_MetNum = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_UnEnoughGold", Value=6)]
    ECp_UnEnoughGold = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_IsSocietyPet", Value=7)]
    ECp_IsSocietyPet = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_IsSocietyPetM", Value=8)]
    ECp_IsSocietyPetM = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ECp_Unknown", Value=100)]
    ECp_Unknown = 100
  }
  
  /// <summary>
  /// Here zero is ESP_Unknown and success is ESP_Ok at 1, the reverse of EmCompoundPetResult, where
  /// zero means success. A test for success has to compare with the named member, not with 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EStrenthenPetResult")]
  public enum EStrenthenPetResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_Unknown", Value=0)]
    ESP_Unknown = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_Ok", Value=1)]
    ESP_Ok = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_Fail", Value=2)]
    ESP_Fail = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_TimeLimit", Value=3)]
    ESP_TimeLimit = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_IsNotRoleOwner", Value=4)]
    ESP_IsNotRoleOwner = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_RoleIsInvalid", Value=5)]
    ESP_RoleIsInvalid = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_NotEnoughMoney", Value=6)]
    ESP_NotEnoughMoney = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_DestTimeLessThanConsume", Value=7)]
    ESP_DestTimeLessThanConsume = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_NotStrengthenMainRole", Value=8)]
    ESP_NotStrengthenMainRole = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESP_ConsumePetNumValid", Value=9)]
    ESP_ConsumePetNumValid = 9
  }
  
  /// <summary>
  /// Zero is GAR_Ok, so an unassigned result reads as success. GAR_Unknown takes 3, the highest
  /// value, rather than 0 or 100 as the unknown codes do in other result enums here.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"GetAwardResult")]
  public enum GetAwardResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAR_Ok", Value=0)]
    GAR_Ok = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAR_Geted", Value=1)]
    GAR_Geted = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAR_CantGet", Value=2)]
    GAR_CantGet = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAR_Unknown", Value=3)]
    GAR_Unknown = 3
  }
  
  /// <summary>
  /// Values run without gaps from IFT_Null at 0 to IFT_SocietyAdventureBuyTimes at 21. IFT_End at
  /// 22 is one past the last real kind, so there are 21 real kinds, numbered 1 to 21. A new kind
  /// placed before IFT_End would take 22 and move IFT_End to 23.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ItemFunType")]
  public enum ItemFunType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_Null", Value=0)]
    IFT_Null = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_Pet", Value=1)]
    IFT_Pet = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_Item", Value=2)]
    IFT_Item = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_Currency", Value=3)]
    IFT_Currency = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_MixState", Value=4)]
    IFT_MixState = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_Exp", Value=5)]
    IFT_Exp = 5,
    
    /// <summary>
    /// The Hp, Power and Relive members come in Abs/Per pairs at 6 and 7, 8 and 9, and 10 and 11.
    /// Each Abs value is even and its Per partner is one higher.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_HpAbs", Value=6)]
    IFT_HpAbs = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_HpPer", Value=7)]
    IFT_HpPer = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_PowerAbs", Value=8)]
    IFT_PowerAbs = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_PowerPer", Value=9)]
    IFT_PowerPer = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_ReliveAbs", Value=10)]
    IFT_ReliveAbs = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_RelivePer", Value=11)]
    IFT_RelivePer = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_ShopLottery", Value=12)]
    IFT_ShopLottery = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_MonthlyCard", Value=13)]
    IFT_MonthlyCard = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_RechargeGem", Value=14)]
    IFT_RechargeGem = 14,
    
    /// <summary>
    /// The members ending in BuyTimes take 15 and 17 to 21, with IFT_ShopBuyCountSel at 16 between
    /// them. A range test over 15 to 21 therefore also includes that member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_ArenaBuyTimes", Value=15)]
    IFT_ArenaBuyTimes = 15,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_ShopBuyCountSel", Value=16)]
    IFT_ShopBuyCountSel = 16,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_BarrageBuyTimes", Value=17)]
    IFT_BarrageBuyTimes = 17,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_WorldBossBuyTimes", Value=18)]
    IFT_WorldBossBuyTimes = 18,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_CashCowBuyTimes", Value=19)]
    IFT_CashCowBuyTimes = 19,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_SnowmanBuyTimes", Value=20)]
    IFT_SnowmanBuyTimes = 20,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_SocietyAdventureBuyTimes", Value=21)]
    IFT_SocietyAdventureBuyTimes = 21,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFT_End", Value=22)]
    IFT_End = 22
  }
  
  /// <summary>
  /// IFC_None is 0, and the four one-letter classes take 1 to 4 with no gaps.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ItemFunctionClass")]
  public enum ItemFunctionClass
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFC_None", Value=0)]
    IFC_None = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFC_M", Value=1)]
    IFC_M = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFC_A", Value=2)]
    IFC_A = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFC_P", Value=3)]
    IFC_P = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"IFC_D", Value=4)]
    IFC_D = 4
  }
  
  /// <summary>
  /// Zero is SWIR_Unknown and success is SWIR_Ok at 1, so an unset result does not read as success.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ESocietyWarInfoResult")]
  public enum ESocietyWarInfoResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SWIR_Unknown", Value=0)]
    SWIR_Unknown = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SWIR_Ok", Value=1)]
    SWIR_Ok = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SWIR_NotSocietyMember", Value=2)]
    SWIR_NotSocietyMember = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SWIR_NotOpen", Value=3)]
    SWIR_NotOpen = 3
  }
  
  /// <summary>
  /// Values 1 to 6 follow the listed order with no gaps, and there is no 0 member, so a
  /// default-initialised field matches no status. Because the numbers ascend in listing order, an
  /// ordering comparison between two statuses follows that order; for example, War_Ready (3) is
  /// less than War_Running (4).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ESocietyWarStatus")]
  public enum ESocietyWarStatus
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"War_NotStart", Value=1)]
    War_NotStart = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"War_IsRegister", Value=2)]
    War_IsRegister = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"War_Ready", Value=3)]
    War_Ready = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"War_Running", Value=4)]
    War_Running = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"War_End", Value=5)]
    War_End = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"War_Over", Value=6)]
    War_Over = 6
  }
  
  /// <summary>
  /// Zero is RSW_Unknown and RSW_Ok is 1. The remaining codes fill 2 to 11 without gaps, so the
  /// next added code would take 12.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EnterSocietyWarResult")]
  public enum EnterSocietyWarResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_Unknown", Value=0)]
    RSW_Unknown = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_Ok", Value=1)]
    RSW_Ok = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_IsIdleState", Value=2)]
    RSW_IsIdleState = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_IsRegisterState", Value=3)]
    RSW_IsRegisterState = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_IsPleaseRegister", Value=4)]
    RSW_IsPleaseRegister = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_NotStartWar", Value=5)]
    RSW_NotStartWar = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_NotRegister", Value=6)]
    RSW_NotRegister = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_NotSocietyMember", Value=7)]
    RSW_NotSocietyMember = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_NotEnoughTimes", Value=8)]
    RSW_NotEnoughTimes = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_AlreadyEnter", Value=9)]
    RSW_AlreadyEnter = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_IsClose", Value=10)]
    RSW_IsClose = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSW_IsOver", Value=11)]
    RSW_IsOver = 11
  }
  
  /// <summary>
  /// Zero is ESweepDungeon_Unknown and ESweepDungeon_Ok is 1, with the other codes filling 2 to 12
  /// contiguously. The friend and society pet codes come in adjacent pairs: invalid at 8 and 9, and
  /// CD at 10 and 11.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ESweepDungeonResult")]
  public enum ESweepDungeonResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_Unknown", Value=0)]
    ESweepDungeon_Unknown = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_Ok", Value=1)]
    ESweepDungeon_Ok = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_Unlock", Value=2)]
    ESweepDungeon_Unlock = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_NotEnoughVitality", Value=3)]
    ESweepDungeon_NotEnoughVitality = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_NotEnoughSweepTicket", Value=4)]
    ESweepDungeon_NotEnoughSweepTicket = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_NotEnoughCurr", Value=5)]
    ESweepDungeon_NotEnoughCurr = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_IsInDungeon", Value=6)]
    ESweepDungeon_IsInDungeon = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_NotSweepDungeon", Value=7)]
    ESweepDungeon_NotSweepDungeon = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_FriendIsInvalid", Value=8)]
    ESweepDungeon_FriendIsInvalid = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_SocietyPetIsInvalid", Value=9)]
    ESweepDungeon_SocietyPetIsInvalid = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_FriendIsCD", Value=10)]
    ESweepDungeon_FriendIsCD = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_SocietyPetIsCD", Value=11)]
    ESweepDungeon_SocietyPetIsCD = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESweepDungeon_NotInSociety", Value=12)]
    ESweepDungeon_NotInSociety = 12
  }
  
  /// <summary>
  /// Numbering starts at FR_Success = 1 and no member has 0, so an unset field matches none of the
  /// three values.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"FeedbackResult")]
  public enum FeedbackResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"FR_Success", Value=1)]
    FR_Success = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FR_Busy", Value=2)]
    FR_Busy = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FR_Waiting", Value=3)]
    FR_Waiting = 3
  }
  
  /// <summary>
  /// Zero is ESER_Unknown and ESER_Ok is 1. The other codes run contiguously from 2 to 11, so a new
  /// one would take 12.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ESocietyEnterAdRoom")]
  public enum ESocietyEnterAdRoom
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_Unknown", Value=0)]
    ESER_Unknown = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_Ok", Value=1)]
    ESER_Ok = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_MemberLimit", Value=2)]
    ESER_MemberLimit = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_IdInvalid", Value=3)]
    ESER_IdInvalid = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_InFighting", Value=4)]
    ESER_InFighting = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_AdTimesLimit", Value=5)]
    ESER_AdTimesLimit = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_AlreadyInAdRoom", Value=6)]
    ESER_AlreadyInAdRoom = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_AlreadyInDungeon", Value=7)]
    ESER_AlreadyInDungeon = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_CurrencyNotEnough", Value=8)]
    ESER_CurrencyNotEnough = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_PreDungeonNotPass", Value=9)]
    ESER_PreDungeonNotPass = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_LevelLimit", Value=10)]
    ESER_LevelLimit = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESER_NotSocietyMember", Value=11)]
    ESER_NotSocietyMember = 11
  }
  
  /// <summary>
  /// Values run 1 to 4 with no 0 member, so a field left at the C# default matches none of them.
  /// ERT_End is simply the highest value, at 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EmActivityRotorTips")]
  public enum EmActivityRotorTips
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_NoMoney", Value=1)]
    ERT_NoMoney = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_SendMail", Value=2)]
    ERT_SendMail = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_OK", Value=3)]
    ERT_OK = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_End", Value=4)]
    ERT_End = 4
  }
  
  /// <summary>
  /// Values run 1 to 5 with no 0 member. A field left at the C# default of 0 is therefore not
  /// Em_DBUnKnow, which is 1, but a value no member names.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EmDataStatus")]
  public enum EmDataStatus
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_DBUnKnow", Value=1)]
    Em_DBUnKnow = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_DBInsert", Value=2)]
    Em_DBInsert = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_DBUpdate", Value=3)]
    Em_DBUpdate = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_DBDelete", Value=4)]
    Em_DBDelete = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_DBUnChange", Value=5)]
    Em_DBUnChange = 5
  }
  
  /// <summary>
  /// Zero is Em_Society_Success, and codes 1 to 11 are contiguous. The numbering then jumps to 21
  /// through 42, leaving 12 to 20 unused, and Em_Society_Unknow sits at 100. A new code can take a
  /// number in 12 to 20 or 43 to 99 without moving any existing value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EmSocietyResult")]
  public enum EmSocietyResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_Success", Value=0)]
    Em_Society_Success = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_NoSociety", Value=1)]
    Em_Society_NoSociety = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSociety", Value=2)]
    Em_Society_InSociety = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_HaveSocietyName", Value=3)]
    Em_Society_HaveSocietyName = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_StrError", Value=4)]
    Em_Society_StrError = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_UnGetLevel", Value=5)]
    Em_Society_UnGetLevel = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_UnEnoughMoney", Value=6)]
    Em_Society_UnEnoughMoney = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_HaveMember", Value=7)]
    Em_Society_HaveMember = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_UnChairMan", Value=8)]
    Em_Society_UnChairMan = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_MemberError", Value=9)]
    Em_Society_MemberError = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_UnEnoughGem", Value=10)]
    Em_Society_UnEnoughGem = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_RegisterWar", Value=11)]
    Em_Society_RegisterWar = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_PartnerError", Value=21)]
    Em_Society_PartnerError = 21,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_UnRoom", Value=22)]
    Em_Society_UnRoom = 22,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_RoomError", Value=23)]
    Em_Society_RoomError = 23,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_PartnerIsSelf", Value=24)]
    Em_Society_PartnerIsSelf = 24,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_PartnerIsOhter", Value=25)]
    Em_Society_PartnerIsOhter = 25,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_PartnerIsReceive", Value=26)]
    Em_Society_PartnerIsReceive = 26,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_CreateMax", Value=27)]
    Em_Society_CreateMax = 27,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_MemberMax", Value=28)]
    Em_Society_MemberMax = 28,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_PartnerIsPublish", Value=29)]
    Em_Society_PartnerIsPublish = 29,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_PartnerPublishIsMax", Value=30)]
    Em_Society_PartnerPublishIsMax = 30,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_AssistFightCd", Value=31)]
    Em_Society_AssistFightCd = 31,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_ElderMax", Value=32)]
    Em_Society_ElderMax = 32,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_MemberIsChairMan", Value=33)]
    Em_Society_MemberIsChairMan = 33,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_MemberIsElder", Value=34)]
    Em_Society_MemberIsElder = 34,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_MemberIsLeave", Value=35)]
    Em_Society_MemberIsLeave = 35,
    
    /// <summary>
    /// Members 36 to 42 share the InSocietyBattle prefix and sit consecutively, so in the current
    /// numbering a range check over 36 to 42 covers exactly that group.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnRelease", Value=36)]
    Em_Society_InSocietyBattleUnRelease = 36,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnExist", Value=37)]
    Em_Society_InSocietyBattleUnExist = 37,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnTransfer", Value=38)]
    Em_Society_InSocietyBattleUnTransfer = 38,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnDelMem", Value=39)]
    Em_Society_InSocietyBattleUnDelMem = 39,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnAddMem", Value=40)]
    Em_Society_InSocietyBattleUnAddMem = 40,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnDelElder", Value=41)]
    Em_Society_InSocietyBattleUnDelElder = 41,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_InSocietyBattleUnAddElder", Value=42)]
    Em_Society_InSocietyBattleUnAddElder = 42,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Em_Society_Unknow", Value=100)]
    Em_Society_Unknow = 100
  }
}
