/*
 * Declares the enums that carry numeric codes through protobuf-net messages in the rpc namespace:
 * chat channels, client devices, currencies, activity ids, buff effects, and the result codes for
 * team, dungeon, reward and player-creation requests. Every enum has a ProtoContract attribute,
 * and every member has a ProtoEnum attribute whose Name repeats the C# identifier and whose Value
 * repeats the C# constant. The integer written to the wire is therefore the same number the code
 * compares against. These types hold no state or logic; they only fix the numbers that both ends
 * of a connection must agree on.
 */
using ProtoBuf;

namespace rpc
{
    /// <summary>
    /// Attributes are written with global::ProtoBuf so the name resolves from the root namespace
    /// even if a nested namespace or type called ProtoBuf is in scope. Changing any Value breaks
    /// agreement with peers built against the old number. Renaming a member does not change the
    /// wire bytes, because only the number is encoded.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ChannelType")]
    public enum ChannelType
    {
            
      /// <summary>
      /// CH_Null is the only negative constant in these enums. Protobuf encodes a negative int32
      /// sign-extended to 64 bits, so -1 takes ten varint bytes instead of one. An uninitialised
      /// ChannelType field holds 0, which is CH_World, not CH_Null.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CH_Null", Value=-1)]
      CH_Null = -1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CH_World", Value=0)]
      CH_World = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CH_PM", Value=1)]
      CH_PM = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CH_Team", Value=2)]
      CH_Team = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CH_Tong", Value=3)]
      CH_Tong = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CH_GM", Value=4)]
      CH_GM = 4
    }

    /// <summary>
    /// Only two members exist. A default-initialised ChatMsgType reads as MSG_System, because that
    /// member holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ChatMsgType")]
    public enum ChatMsgType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_System", Value=0)]
      MSG_System = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Person", Value=1)]
      MSG_Person = 1
    }

    /// <summary>
    /// CDT_Unknown holds 0, so a ClientDeviceType left at its C# default reads as unknown rather
    /// than as any real platform. Values run without gaps from 0 to 10, so a range check of 0..10
    /// matches exactly the declared members.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ClientDeviceType")]
    public enum ClientDeviceType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_Unknown", Value=0)]
      CDT_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_IOS", Value=1)]
      CDT_IOS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_Android", Value=2)]
      CDT_Android = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_WebPlayer", Value=3)]
      CDT_WebPlayer = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_Windows", Value=4)]
      CDT_Windows = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_MacOS", Value=5)]
      CDT_MacOS = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_Linux", Value=6)]
      CDT_Linux = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_Chrome", Value=7)]
      CDT_Chrome = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_Flash", Value=8)]
      CDT_Flash = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_PS3", Value=9)]
      CDT_PS3 = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CDT_XBOX360", Value=10)]
      CDT_XBOX360 = 10
    }

    /// <summary>
    /// CT_Null holds 0 and is therefore the value of any CurrencyType field that was never
    /// assigned. The numbering runs 0 to 11, jumps to 20 and ends at 24.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CurrencyType")]
    public enum CurrencyType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Null", Value=0)]
      CT_Null = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Gold", Value=1)]
      CT_Gold = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Gem", Value=2)]
      CT_Gem = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Challenge", Value=3)]
      CT_Challenge = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Vitality", Value=4)]
      CT_Vitality = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Friendship", Value=5)]
      CT_Friendship = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_HonorPoint", Value=6)]
      CT_HonorPoint = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_SocietyScore", Value=7)]
      CT_SocietyScore = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Empty1", Value=8)]
      CT_Empty1 = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_RMB", Value=9)]
      CT_RMB = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_NTDollar", Value=10)]
      CT_NTDollar = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_Dollar", Value=11)]
      CT_Dollar = 11,
            
      /// <summary>
      /// The numbers 12 through 19 belong to no member. A cast such as (CurrencyType)15 still
      /// compiles and round-trips through protobuf as the integer 15, but Enum.IsDefined returns
      /// false for it, and ToString prints "15".
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CT_SweepTicket", Value=20)]
      CT_SweepTicket = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_SocietyMedal", Value=21)]
      CT_SocietyMedal = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_StarChen", Value=22)]
      CT_StarChen = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CT_StarDebris", Value=23)]
      CT_StarDebris = 23,
            
      /// <summary>
      /// CT_End is 24, one more than CT_StarDebris at 23. A loop from CT_Null up to but not
      /// including CT_End visits 24 integers, of which the eight from 12 to 19 are undefined. Such
      /// a loop needs an Enum.IsDefined test if only named currencies should be handled.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"CT_End", Value=24)]
      CT_End = 24
    }

    /// <summary>
    /// The non-zero values 1, 2 and 4 are distinct single bits, and 3 is skipped. The enum has no
    /// Flags attribute, so if two bits are ever combined, for example 1 | 2 = 3, ToString prints
    /// "3" rather than a list of names. EARS_NoRecharge is 0 and is also the C# default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EAccountRechargeState")]
    public enum EAccountRechargeState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EARS_NoRecharge", Value=0)]
      EARS_NoRecharge = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EARS_RechargeMonthCard", Value=1)]
      EARS_RechargeMonthCard = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EARS_RechargeGem", Value=2)]
      EARS_RechargeGem = 2,
            
      /// <summary>
      /// EARS_GiftGet takes 4, not 3, which keeps it on its own bit apart from
      /// EARS_RechargeMonthCard (1) and EARS_RechargeGem (2).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EARS_GiftGet", Value=4)]
      EARS_GiftGet = 4
    }

    /// <summary>
    /// EActivityId has no member equal to 0, so a field of this type that was never set holds a
    /// value that matches no activity. Members 1 through 19 are contiguous; the remaining two start
    /// at 100.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EActivityId")]
    public enum EActivityId
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_Recharge", Value=1)]
      EAct_Recharge = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_ConsumeAward", Value=2)]
      EAct_ConsumeAward = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_FirstRecharge", Value=3)]
      EAct_FirstRecharge = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_DoubDropReward", Value=4)]
      EAct_DoubDropReward = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_DoubDropRewardEndless2", Value=5)]
      EAct_DoubDropRewardEndless2 = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_DoubDropRewardEndless1", Value=6)]
      EAct_DoubDropRewardEndless1 = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_DoubDropRewardCommon", Value=7)]
      EAct_DoubDropRewardCommon = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_GrowReward", Value=8)]
      EAct_GrowReward = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_ActivateCard", Value=9)]
      EAct_ActivateCard = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_Rotor", Value=10)]
      EAct_Rotor = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_DayWelfare", Value=11)]
      EAct_DayWelfare = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_DunChallenge", Value=12)]
      EAct_DunChallenge = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_SignIn", Value=13)]
      EAct_SignIn = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_Festerval", Value=14)]
      EAct_Festerval = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_TotalRecharge", Value=15)]
      EAct_TotalRecharge = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_Lottery", Value=16)]
      EAct_Lottery = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_RechargeGift", Value=17)]
      EAct_RechargeGift = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_RechargeGift1", Value=18)]
      EAct_RechargeGift1 = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_RechargeGift2", Value=19)]
      EAct_RechargeGift2 = 19,
            
      /// <summary>
      /// Values jump from 19 to 100 here. The numbers 20 through 99 match no member, so range
      /// checks must treat the two groups separately.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_SendMail", Value=100)]
      EAct_SendMail = 100,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAct_Notice", Value=101)]
      EAct_Notice = 101
    }

    /// <summary>
    /// 0 is EATF_Unknown and 1 is EATF_Ok, so success has to be tested by comparing with EATF_Ok. A
    /// zero result means unknown, not success, and every code from 2 upward is a distinct failure
    /// reason.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EAddRoleToFormationResult")]
    public enum EAddRoleToFormationResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_Unknown", Value=0)]
      EATF_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_Ok", Value=1)]
      EATF_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_IsNotRoleOwner", Value=2)]
      EATF_IsNotRoleOwner = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_RoleIsInvalid", Value=3)]
      EATF_RoleIsInvalid = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_PetLimit", Value=4)]
      EATF_PetLimit = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_RoleLimit", Value=5)]
      EATF_RoleLimit = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_SameRoleID", Value=6)]
      EATF_SameRoleID = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_PositionError", Value=7)]
      EATF_PositionError = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EATF_CantReplaceMainRole", Value=8)]
      EATF_CantReplaceMainRole = 8
    }

    /// <summary>
    /// Unlike most result enums in this file, 0 here is EAFR_Success. A C# default or an unset
    /// field therefore reads as success. Failure reasons run 1 to 5, and the unknown case is placed
    /// at 100.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EAssistFightRst")]
    public enum EAssistFightRst
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_Success", Value=0)]
      EAFR_Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_friUnFriend", Value=1)]
      EAFR_friUnFriend = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_friUnMainRole", Value=2)]
      EAFR_friUnMainRole = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_friAssistTime", Value=3)]
      EAFR_friAssistTime = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_sUnSociety", Value=4)]
      EAFR_sUnSociety = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_sUnPartner", Value=5)]
      EAFR_sUnPartner = 5,
            
      /// <summary>
      /// EAFR_Unknown is 100, leaving 6 through 99 unused. A value in that gap is not equal to any
      /// member, including EAFR_Unknown.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EAFR_Unknown", Value=100)]
      EAFR_Unknown = 100
    }

    /// <summary>
    /// This follows the pattern of 0 for unknown and 1 for success, with failure reasons from 2 to
    /// 7. EAMTR_Pending (6) is a separate value from EAMTR_Ok, so a caller that tests only for Ok
    /// treats a pending match as not successful.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EAutoMatchTeamResult")]
    public enum EAutoMatchTeamResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_Unknown", Value=0)]
      EAMTR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_Ok", Value=1)]
      EAMTR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_CantEnterDungeon", Value=2)]
      EAMTR_CantEnterDungeon = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_Failure", Value=3)]
      EAMTR_Failure = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_Not_Header", Value=4)]
      EAMTR_Not_Header = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_Has_Invite", Value=5)]
      EAMTR_Has_Invite = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_Pending", Value=6)]
      EAMTR_Pending = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EAMTR_TimesLimit", Value=7)]
      EAMTR_TimesLimit = 7
    }

    /// <summary>
    /// 0 is unknown and 1 is success. Values 2 to 5 cover currency, team membership, bag space and
    /// an already-claimed reward, and each is its own failure code.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EBossExtraRewardResult")]
    public enum EBossExtraRewardResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBERR_Unknown", Value=0)]
      EBERR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBERR_Ok", Value=1)]
      EBERR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBERR_Currency_Not_Enough", Value=2)]
      EBERR_Currency_Not_Enough = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBERR_Not_In_Team", Value=3)]
      EBERR_Not_In_Team = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBERR_Bag_Not_Free", Value=4)]
      EBERR_Bag_Not_Free = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBERR_Already_Geted", Value=5)]
      EBERR_Already_Geted = 5
    }

    /// <summary>
    /// EBDT_Damage holds 0, so a default-initialised EBuffDamageType reads as plain damage rather
    /// than an unknown state. Values run without gaps from 0 to 12.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EBuffDamageType")]
    public enum EBuffDamageType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_Damage", Value=0)]
      EBDT_Damage = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_Critical", Value=1)]
      EBDT_Critical = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_Cure", Value=2)]
      EBDT_Cure = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_Dodge", Value=3)]
      EBDT_Dodge = 3,
            
      /// <summary>
      /// Member names here and below are identifiers on the wire contract as written. Their numeric
      /// Value is what is transmitted; the Name only labels the member in the contract.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_Fuhuo", Value=4)]
      EBDT_Fuhuo = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_DamageOffset", Value=5)]
      EBDT_DamageOffset = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_MagicShield", Value=6)]
      EBDT_MagicShield = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_SuckBlood", Value=7)]
      EBDT_SuckBlood = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_State", Value=8)]
      EBDT_State = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_Energy", Value=9)]
      EBDT_Energy = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_YaoJiEnergy", Value=10)]
      EBDT_YaoJiEnergy = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_TargetWuDi", Value=11)]
      EBDT_TargetWuDi = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBDT_MaxLife", Value=12)]
      EBDT_MaxLife = 12
    }

    /// <summary>
    /// Members start at 1, so 0 matches no action. An EBuffEffectActionType that was never assigned
    /// compares unequal to EBEAT_Add, EBEAT_Apply and EBEAT_Remove.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EBuffEffectActionType")]
    public enum EBuffEffectActionType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBEAT_Add", Value=1)]
      EBEAT_Add = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBEAT_Apply", Value=2)]
      EBEAT_Apply = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBEAT_Remove", Value=3)]
      EBEAT_Remove = 3
    }

    /// <summary>
    /// The constants occupy 3000 to 3009 rather than starting near zero. Each one needs two varint
    /// bytes on the wire, and 0, the C# default, matches no member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EBuffEffectState")]
    public enum EBuffEffectState
    {
            
      /// <summary>
      /// EBES_Unknown is 3000, the bottom of the range, so it is not the C# default of this enum. A
      /// zeroed field is neither Unknown nor any real state.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_Unknown", Value=3000)]
      EBES_Unknown = 3000,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_CantNormalAttack", Value=3001)]
      EBES_CantNormalAttack = 3001,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_CantSkillAttack", Value=3002)]
      EBES_CantSkillAttack = 3002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_CantMove", Value=3003)]
      EBES_CantMove = 3003,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_YinShen", Value=3004)]
      EBES_YinShen = 3004,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_BianShen", Value=3005)]
      EBES_BianShen = 3005,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_CantUseItem", Value=3006)]
      EBES_CantUseItem = 3006,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_HunLuan", Value=3007)]
      EBES_HunLuan = 3007,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_WuDi", Value=3008)]
      EBES_WuDi = 3008,
            
      /// <summary>
      /// EBES_Max is 3009, one past EBES_WuDi at 3008. A loop from EBES_CantNormalAttack while the
      /// value is below EBES_Max visits the eight states 3001 to 3008.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EBES_Max", Value=3009)]
      EBES_Max = 3009
    }

    /// <summary>
    /// Only three codes exist: 0 for unknown, 1 for success and 2 for a requester who is not the
    /// header. Any other number received will match none of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ECancelAutoMatchTeamResult")]
    public enum ECancelAutoMatchTeamResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECAMTR_Unknown", Value=0)]
      ECAMTR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECAMTR_Ok", Value=1)]
      ECAMTR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECAMTR_Not_Header", Value=2)]
      ECAMTR_Not_Header = 2
    }

    /// <summary>
    /// ECancelDungeon has just ECD_Ok (1) and ECD_Fail (2), and no member holds 0. An unassigned
    /// value of this type is therefore neither success nor failure, and code that checks only for
    /// ECD_Fail would let 0 through as not failed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ECancelDungeon")]
    public enum ECancelDungeon
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECD_Ok", Value=1)]
      ECD_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECD_Fail", Value=2)]
      ECD_Fail = 2
    }

    /// <summary>
    /// ECRF_Normal is 0 and so is the default. The two alternatives are 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EChangeRoleFace")]
    public enum EChangeRoleFace
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECRF_Normal", Value=0)]
      ECRF_Normal = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECRF_Sheep", Value=1)]
      ECRF_Sheep = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECRF_SheepEx", Value=2)]
      ECRF_SheepEx = 2
    }

    /// <summary>
    /// ECT_Unknown is 0 and ECT_End is 4, one past ECT_Challenge at 3. Iterating from ECT_Common
    /// while the value is below ECT_End visits the three real chapter types 1, 2 and 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EChapterType")]
    public enum EChapterType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECT_Unknown", Value=0)]
      ECT_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECT_Common", Value=1)]
      ECT_Common = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECT_Boss", Value=2)]
      ECT_Boss = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECT_Challenge", Value=3)]
      ECT_Challenge = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECT_End", Value=4)]
      ECT_End = 4
    }

    /// <summary>
    /// ECPF_Create is 0, so an unset ECheckPlayerFor reads as a creation check rather than a
    /// rename.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ECheckPlayerFor")]
    public enum ECheckPlayerFor
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECPF_Create", Value=0)]
      ECPF_Create = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECPF_Rename", Value=1)]
      ECPF_Rename = 1
    }

    /// <summary>
    /// Three members share the value 1, so EContinent_Begin, EContinent_Yggdrasil and
    /// EContinent_End are equal when compared. A switch cannot have separate case labels for them,
    /// and Enum.ToString on 1 may return any of the three names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EContinent")]
    public enum EContinent
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EContinent_Unknown", Value=0)]
      EContinent_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EContinent_Begin", Value=1)]
      EContinent_Begin = 1,
            
      /// <summary>
      /// EContinent_Yggdrasil aliases EContinent_Begin. A value of 1 received from the wire cannot
      /// be told apart from either of the other two names.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EContinent_Yggdrasil", Value=1)]
      EContinent_Yggdrasil = 1,
            
      /// <summary>
      /// Because EContinent_End equals EContinent_Begin, a loop from Begin while the value is at
      /// most End runs once, for the value 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EContinent_End", Value=1)]
      EContinent_End = 1
    }

    /// <summary>
    /// Here 0 is ECreatePlayer_DbError, so a result field left at its default reads as a database
    /// error, not as an unknown state. Success is 1, and 2 through 6 are the other rejection
    /// reasons.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ECreatePlayerResult")]
    public enum ECreatePlayerResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_DbError", Value=0)]
      ECreatePlayer_DbError = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_Ok", Value=1)]
      ECreatePlayer_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_NameIsExist", Value=2)]
      ECreatePlayer_NameIsExist = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_Invalid", Value=3)]
      ECreatePlayer_Invalid = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_NumLimit", Value=4)]
      ECreatePlayer_NumLimit = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_LentghInvalid", Value=5)]
      ECreatePlayer_LentghInvalid = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ECreatePlayer_GuideNotOver", Value=6)]
      ECreatePlayer_GuideNotOver = 6
    }

    /// <summary>
    /// 0 is EDOR_DbErr and 1 is EDOR_Ok, so a default value counts as a database error.
    /// EDOR_NameExists at 2 has the same number as ECreatePlayer_NameIsExist, but the two types
    /// still need an explicit cast to convert.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EDbOpResult")]
    public enum EDbOpResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EDOR_DbErr", Value=0)]
      EDOR_DbErr = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EDOR_Ok", Value=1)]
      EDOR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EDOR_NameExists", Value=2)]
      EDOR_NameExists = 2
    }

    /// <summary>
    /// 0 is unknown, 1 is success and 2 reports that the change is on cooldown. No other outcomes
    /// are declared.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EDungeonChangeFormation")]
    public enum EDungeonChangeFormation
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCF_Unknown", Value=0)]
      DCF_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCF_Ok", Value=1)]
      DCF_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCF_IsCooldown", Value=2)]
      DCF_IsCooldown = 2
    }

    /// <summary>
    /// DCFR_Unknown is 0 and the C# default. Transform, Assist and Leave take 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EDungeonChangeFormationReason")]
    public enum EDungeonChangeFormationReason
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCFR_Unknown", Value=0)]
      DCFR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCFR_Transform", Value=1)]
      DCFR_Transform = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCFR_Assist", Value=2)]
      DCFR_Assist = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCFR_Leave", Value=3)]
      DCFR_Leave = 3
    }

    /// <summary>
    /// Values start at 1, so 0 matches neither DCFTime_Cooldown nor DCFTime_Operate. An unassigned
    /// field of this type names no phase.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EDungeonChangeFormationTime")]
    public enum EDungeonChangeFormationTime
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCFTime_Cooldown", Value=1)]
      DCFTime_Cooldown = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DCFTime_Operate", Value=2)]
      DCFTime_Operate = 2
    }

    /// <summary>
    /// 0 is unknown and 1 is success, and codes 2 to 18 are distinct refusal reasons with no gaps.
    /// A range test of 2..18 therefore covers every declared failure.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EEnterDungeonResult")]
    public enum EEnterDungeonResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Unknown", Value=0)]
      EEDR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Ok", Value=1)]
      EEDR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Currency_Not_Enough", Value=2)]
      EEDR_Currency_Not_Enough = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Pre_Dungeon_Not_Pass", Value=3)]
      EEDR_Pre_Dungeon_Not_Pass = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Team_Not_Ready", Value=4)]
      EEDR_Team_Not_Ready = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_IsIn_Dungeon", Value=5)]
      EEDR_IsIn_Dungeon = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_ChapterId_Error", Value=6)]
      EEDR_ChapterId_Error = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_DungeonId_Error", Value=7)]
      EEDR_DungeonId_Error = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Condition_Not_Enough", Value=8)]
      EEDR_Condition_Not_Enough = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Role_Level_Limit", Value=9)]
      EEDR_Role_Level_Limit = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Not_Team_Header", Value=10)]
      EEDR_Not_Team_Header = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_Not_SocietyMember", Value=11)]
      EEDR_Not_SocietyMember = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_SocietyAdventureTimesLimit", Value=12)]
      EEDR_SocietyAdventureTimesLimit = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_WeekDayNotMatchDungeon", Value=13)]
      EEDR_WeekDayNotMatchDungeon = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_NotAdRoomMember", Value=14)]
      EEDR_NotAdRoomMember = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_SocietyAdTimesNotEnough", Value=15)]
      EEDR_SocietyAdTimesNotEnough = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_NotSkipWaveDungeon", Value=16)]
      EEDR_NotSkipWaveDungeon = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_SkipTimesNotEnough", Value=17)]
      EEDR_SkipTimesNotEnough = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EEDR_EnterTimesNotEnough", Value=18)]
      EEDR_EnterTimesNotEnough = 18
    }

    /// <summary>
    /// EESH_Fail (2) and EESH_NotOpen (3) are separate failures. A caller that checks only for
    /// EESH_Fail would not catch the hall being closed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EEnterSocietyAdHall")]
    public enum EEnterSocietyAdHall
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EESH_Unknown", Value=0)]
      EESH_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EESH_Ok", Value=1)]
      EESH_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EESH_Fail", Value=2)]
      EESH_Fail = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EESH_NotOpen", Value=3)]
      EESH_NotOpen = 3
    }

    /// <summary>
    /// 0 is unknown and 1 is success. Failure reasons run 2 to 8, covering an invalid id, a full
    /// team, a team in a fight, currency, a previous dungeon not passed, level and times limits.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EEnterTeamResult")]
    public enum EEnterTeamResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_Unknown", Value=0)]
      ETR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_Ok", Value=1)]
      ETR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_TeamIdInvalid", Value=2)]
      ETR_TeamIdInvalid = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_TeamFull", Value=3)]
      ETR_TeamFull = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_TeamIsFight", Value=4)]
      ETR_TeamIsFight = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_CurrencyNotEnough", Value=5)]
      ETR_CurrencyNotEnough = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_PreDungeonNotPass", Value=6)]
      ETR_PreDungeonNotPass = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_LevelLimit", Value=7)]
      ETR_LevelLimit = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ETR_TimesLimit", Value=8)]
      ETR_TimesLimit = 8
    }

    /// <summary>
    /// 0 is unknown and 1 is success, and 2 through 8 each name a reason no reward was given. That
    /// includes EGR_NoReward at 5, so callers must compare with EGR_Ok rather than assume any
    /// non-error code granted something.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EGetRewardResult")]
    public enum EGetRewardResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_Unknown", Value=0)]
      EGR_Unknown = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_Ok", Value=1)]
      EGR_Ok = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_BagFreeNotEnough", Value=2)]
      EGR_BagFreeNotEnough = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_RoleBagNotEnough", Value=3)]
      EGR_RoleBagNotEnough = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_MoneyLimit", Value=4)]
      EGR_MoneyLimit = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_NoReward", Value=5)]
      EGR_NoReward = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_RewardErr", Value=6)]
      EGR_RewardErr = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_GetLimit", Value=7)]
      EGR_GetLimit = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EGR_MustHaveSocietyScore", Value=8)]
      EGR_MustHaveSocietyScore = 8
    }

}
