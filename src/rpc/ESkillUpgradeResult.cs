/*
 * Protobuf-net results of a skill upgrade; 0 is ESUR_Unknown and 1 ESUR_Ok, and each of 2 to 10
 * names one reason the upgrade was refused.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESkillUpgradeResult")]
  public enum ESkillUpgradeResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_Unknown", Value=0)]
    ESUR_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_Ok", Value=1)]
    ESUR_Ok = 1,
    /// <summary>
    /// Three limit codes follow, for the skill's own level, the role's level and the role's job;
    /// each is a distinct value, so a receiver can tell which check failed.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_SkillLevelLimit", Value=2)]
    ESUR_SkillLevelLimit = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_RoleLevelLimit", Value=3)]
    ESUR_RoleLevelLimit = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_RoleJobLimit", Value=4)]
    ESUR_RoleJobLimit = 4,
    /// <summary>
    /// ESUR_NotEnoughSkillPoint (5) and ESUR_NotEnoughMoney (9) are both cost failures but are not
    /// adjacent, so a range test over 5 to 9 would also catch unrelated codes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_NotEnoughSkillPoint", Value=5)]
    ESUR_NotEnoughSkillPoint = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_SkillIsInvalid", Value=6)]
    ESUR_SkillIsInvalid = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_NotMailRole", Value=7)]
    ESUR_NotMailRole = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_RoleIsInvalid", Value=8)]
    ESUR_RoleIsInvalid = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_NotEnoughMoney", Value=9)]
    ESUR_NotEnoughMoney = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"ESUR_PreSkillInvalid", Value=10)]
    ESUR_PreSkillInvalid = 10
  }
  #endregion
}
