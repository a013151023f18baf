/*
 * Protobuf-net role kinds: ERT_MainRole, ERT_Pet and four monster kinds numbered 3 to 6, with 0 as
 * the unset default.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleType")]
  public enum ERoleType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_Unknown", Value=0)]
    ERT_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_MainRole", Value=1)]
    ERT_MainRole = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_Pet", Value=2)]
    ERT_Pet = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_Monster", Value=3)]
    ERT_Monster = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_HeroMonster", Value=4)]
    ERT_HeroMonster = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_BossMonster", Value=5)]
    ERT_BossMonster = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_HeroBossMonster", Value=6)]
    ERT_HeroBossMonster = 6,
    /// <summary>
    /// ERT_Max at 7 is one past the last kind, so i &lt; ERT_Max covers 0 to 6, including
    /// ERT_Unknown, or 1 to 6 when starting at 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ERT_Max", Value=7)]
    ERT_Max = 7
  }
  #endregion
}
