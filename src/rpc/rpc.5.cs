/*
 * Declares the protobuf-net enum contracts of the rpc namespace. They cover item quality and type,
 * outcome codes for item use, login, mail, society-war actions and purchases, message types and
 * channels, reward states, room types, text tab types, and two access-denial reasons. Each member
 * carries a ProtoEnum attribute whose Value equals the C# value, so both give the same wire
 * number. Protobuf peers match on that number, not on the identifier. None of the types holds
 * logic; they are only value sets for serialized fields.
 */
namespace rpc
{
    /// <summary>
    /// Ranks run in unbroken steps from IQ_C at 1 to IQ_SSS at 6, so a larger number means a rank
    /// further down this list. No member is 0, so a zero-initialized field of this type holds a
    /// value that none of these names matches.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="ItemQuality")]
    public enum ItemQuality
    {
            
        [global::ProtoBuf.ProtoEnum(Name="IQ_C", Value=1)]
        IQ_C = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="IQ_B", Value=2)]
        IQ_B = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="IQ_A", Value=3)]
        IQ_A = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="IQ_S", Value=4)]
        IQ_S = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="IQ_SS", Value=5)]
        IQ_SS = 5,
            
        [global::ProtoBuf.ProtoEnum(Name="IQ_SSS", Value=6)]
        IQ_SSS = 6
    }
  
    /// <summary>
    /// IT_Unknown at 0 is what a field of this type holds before anything is assigned, which keeps
    /// it apart from every real kind.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="ItemType")]
    public enum ItemType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Unknown", Value=0)]
        IT_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Material", Value=1)]
        IT_Material = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_GiftPackage", Value=2)]
        IT_GiftPackage = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Medicine_Battle", Value=3)]
        IT_Medicine_Battle = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Medicine_Normal", Value=4)]
        IT_Medicine_Normal = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Equip", Value=5)]
        IT_Equip = 5,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Contract", Value=6)]
        IT_Contract = 6,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Currency", Value=7)]
        IT_Currency = 7,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Other", Value=8)]
        IT_Other = 8,
            
        [global::ProtoBuf.ProtoEnum(Name="IT_Debris", Value=9)]
        IT_Debris = 9,
            
        /// <summary>
        /// IT_End sits one past IT_Debris. For example, the test value &gt; IT_Unknown &amp;&amp;
        /// value &lt; IT_End accepts exactly the nine members from IT_Material (1) through
        /// IT_Debris (9).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="IT_End", Value=10)]
        IT_End = 10
    }
  
    /// <summary>
    /// Zero is IUR_Unknown, so a reply whose field was never set reads as neither IUR_Successed (1)
    /// nor IUR_Failed (2). Values 3 through 8 are further distinct outcomes, each with its own
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="ItemUseResult")]
    public enum ItemUseResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_Unknown", Value=0)]
        IUR_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_Successed", Value=1)]
        IUR_Successed = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_Failed", Value=2)]
        IUR_Failed = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_NotEnoughBagSpace", Value=3)]
        IUR_NotEnoughBagSpace = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_ItemNotFound", Value=4)]
        IUR_ItemNotFound = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_CD", Value=5)]
        IUR_CD = 5,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_CantUseItem", Value=6)]
        IUR_CantUseItem = 6,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_NotFightState", Value=7)]
        IUR_NotFightState = 7,
            
        [global::ProtoBuf.ProtoEnum(Name="IUR_NoTarget", Value=8)]
        IUR_NoTarget = 8
    }
  
    /// <summary>
    /// LoginUnknown takes 0, so a zero-initialized result is never mistaken for LoginOk at 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="LoginResult")]
    public enum LoginResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name="LoginUnknown", Value=0)]
        LoginUnknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="LoginOk", Value=1)]
        LoginOk = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="LoginVerErr", Value=2)]
        LoginVerErr = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="LoginDbErr", Value=3)]
        LoginDbErr = 3
    }
  
    /// <summary>
    /// MIT_Max at 4 is one above MIT_Pet, so the named kinds before it fill 1 through 3 and
    /// MIT_UnKnow holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="MailItemType")]
    public enum MailItemType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="MIT_UnKnow", Value=0)]
        MIT_UnKnow = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="MIT_Item", Value=1)]
        MIT_Item = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="MIT_Currency", Value=2)]
        MIT_Currency = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="MIT_Pet", Value=3)]
        MIT_Pet = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="MIT_Max", Value=4)]
        MIT_Max = 4
    }
  
    /// <summary>
    /// Values run from 0 to 5 with no gaps. A new member must take 6 or above, because reusing a
    /// number would make older and newer peers read the same wire value as different results.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="MailOptResult")]
    public enum MailOptResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name="MOR_UnKnown", Value=0)]
        MOR_UnKnown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="MOR_OK", Value=1)]
        MOR_OK = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="MOR_InvalidMail", Value=2)]
        MOR_InvalidMail = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="MOR_NoReward", Value=3)]
        MOR_NoReward = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="MOR_BagFreeNotEnough", Value=4)]
        MOR_BagFreeNotEnough = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="MOR_FriendPointMax", Value=5)]
        MOR_FriendPointMax = 5
    }
  
    /// <summary>
    /// The numbers form two runs, 0 to 4 and 10 to 13, with 5 through 9 left unnamed. A received 7,
    /// for instance, matches no member of this type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="MessageType")]
    public enum MessageType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Unknown", Value=0)]
        MT_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_System", Value=1)]
        MT_System = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Message", Value=2)]
        MT_Message = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Warning", Value=3)]
        MT_Warning = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Error", Value=4)]
        MT_Error = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Private", Value=10)]
        MT_Private = 10,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_World", Value=11)]
        MT_World = 11,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Team", Value=12)]
        MT_Team = 12,
            
        [global::ProtoBuf.ProtoEnum(Name="MT_Tong", Value=13)]
        MT_Tong = 13
    }
  
    /// <summary>
    /// Each nonzero value is a distinct power of two (1, 2, 4, 8, 16), so OR-ing members never
    /// collides: MC_Msg | MC_World gives 9, and (v &amp; MC_World) != 0 recovers the one channel.
    /// The type has no [Flags] attribute, so ToString on such a combination prints the number
    /// rather than the names.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="MsgChannel")]
    public enum MsgChannel
    {
            
        [global::ProtoBuf.ProtoEnum(Name="MC_Null", Value=0)]
        MC_Null = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="MC_Msg", Value=1)]
        MC_Msg = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="MC_Rolling", Value=2)]
        MC_Rolling = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="MC_GM", Value=4)]
        MC_GM = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="MC_World", Value=8)]
        MC_World = 8,
            
        [global::ProtoBuf.ProtoEnum(Name="MC_Boss", Value=16)]
        MC_Boss = 16
    }
  
    /// <summary>
    /// MSG_Null is -1, so a zero-initialized field reads as MSG_BOSS, not MSG_Null. As a protobuf
    /// int32, the negative value is sign-extended and written as a ten-byte varint, while 0 to 3
    /// each take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="MsgFromType")]
    public enum MsgFromType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="MSG_Null", Value=-1)]
        MSG_Null = -1,
            
        [global::ProtoBuf.ProtoEnum(Name="MSG_BOSS", Value=0)]
        MSG_BOSS = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="MSG_Mall", Value=1)]
        MSG_Mall = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="MSG_Strengthen", Value=2)]
        MSG_Strengthen = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="MSG_Compound", Value=3)]
        MSG_Compound = 3
    }
    
    /// <summary>
    /// No member is 0, so an unassigned field of this type is none of the three states.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="RewardState")]
    public enum RewardState
    {
            
        [global::ProtoBuf.ProtoEnum(Name="RS_CanGot", Value=1)]
        RS_CanGot = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="RS_CanotGot", Value=2)]
        RS_CanotGot = 2,
            
        /// <summary>
        /// The Name string is the schema spelling and keeps the identifier's casing exactly; only
        /// the Value reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="Rs_Got", Value=3)]
        Rs_Got = 3
    }
  
    /// <summary>
    /// RoomType_Begin (0) and RoomType_End (6) bracket the five rooms. The check RoomType_Begin
    /// &lt; v &amp;&amp; v &lt; RoomType_End accepts exactly RoomType_Bag (1) through
    /// RoomType_Debris (5).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="RoomType")]
    public enum RoomType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_Begin", Value=0)]
        RoomType_Begin = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_Bag", Value=1)]
        RoomType_Bag = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_Depot", Value=2)]
        RoomType_Depot = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_Equip", Value=3)]
        RoomType_Equip = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_PetEquip", Value=4)]
        RoomType_PetEquip = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_Debris", Value=5)]
        RoomType_Debris = 5,
            
        [global::ProtoBuf.ProtoEnum(Name="RoomType_End", Value=6)]
        RoomType_End = 6
    }
  
    /// <summary>
    /// STTT_Barrage is 0, so an unset field reads as STTT_Barrage. STTT_BarrageEx is its own value,
    /// 4, not a variant derived from 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="SendTextTabType")]
    public enum SendTextTabType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="STTT_Barrage", Value=0)]
        STTT_Barrage = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="STTT_Marquee", Value=1)]
        STTT_Marquee = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="STTT_Rotor", Value=2)]
        STTT_Rotor = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="STTT_WorldBoss", Value=3)]
        STTT_WorldBoss = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="STTT_BarrageEx", Value=4)]
        STTT_BarrageEx = 4
    }
  
    /// <summary>
    /// Holds a single member at 1, and 0 names nothing here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="SnowmanCantAccessReason")]
    public enum SnowmanCantAccessReason
    {
            
        [global::ProtoBuf.ProtoEnum(Name="SCTAR_LevelLimited", Value=1)]
        SCTAR_LevelLimited = 1
    }
  
    /// <summary>
    /// SAR_Final is 5 here while SWAT_Final is 3 in SocietyWarActionType. The two enums share no
    /// numbering, so a value must be read with the type its field declares.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="SocietyWarActionResult")]
    public enum SocietyWarActionResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name="SAR_Unknown", Value=0)]
        SAR_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="SAR_Ok", Value=1)]
        SAR_Ok = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="SAR_NotEnter", Value=2)]
        SAR_NotEnter = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="SAR_NotStartWar", Value=3)]
        SAR_NotStartWar = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="SAR_Pass", Value=4)]
        SAR_Pass = 4,
            
        [global::ProtoBuf.ProtoEnum(Name="SAR_Final", Value=5)]
        SAR_Final = 5
    }
  
    /// <summary>
    /// SWAT_Fail sits at 0, so an action type that was never assigned reads as SWAT_Fail.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="SocietyWarActionType")]
    public enum SocietyWarActionType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="SWAT_Fail", Value=0)]
        SWAT_Fail = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="SWAT_Fight", Value=1)]
        SWAT_Fight = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="SWAT_BuyInfo", Value=2)]
        SWAT_BuyInfo = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="SWAT_Final", Value=3)]
        SWAT_Final = 3
    }
  
    /// <summary>
    /// SWBR_Unknown holds 0 for an unassigned result, and SWBR_Ok takes 1, the same position SAR_Ok
    /// takes in SocietyWarActionResult.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="SocietyWarBuyResult")]
    public enum SocietyWarBuyResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name="SWBR_Unknown", Value=0)]
        SWBR_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name="SWBR_Ok", Value=1)]
        SWBR_Ok = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="SWBR_NotEnoughCurrency", Value=2)]
        SWBR_NotEnoughCurrency = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="SWBR_ItemInvalid", Value=3)]
        SWBR_ItemInvalid = 3,
            
        [global::ProtoBuf.ProtoEnum(Name="SWBR_CantBuy", Value=4)]
        SWBR_CantBuy = 4
    }
  
    /// <summary>
    /// Like SnowmanCantAccessReason, this type has one member at 1. The two types are still
    /// distinct and need a cast to convert between them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="WorldBossCantAccessReason")]
    public enum WorldBossCantAccessReason
    {
            
        [global::ProtoBuf.ProtoEnum(Name="WBCTAR_LevelLimited", Value=1)]
        WBCTAR_LevelLimited = 1
    }
}
