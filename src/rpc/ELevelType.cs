/*
 * Protobuf-net level categories numbered 1 to 7, with ELT_Unknown as the 0 default.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ELevelType")]
  public enum ELevelType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_Unknown", Value=0)]
    ELT_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_Common", Value=1)]
    ELT_Common = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_CommonElite", Value=2)]
    ELT_CommonElite = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_Boss", Value=3)]
    ELT_Boss = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_BossElite", Value=4)]
    ELT_BossElite = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_Storyline", Value=5)]
    ELT_Storyline = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_EndlessChallenge", Value=6)]
    ELT_EndlessChallenge = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_SocietyAdVenture", Value=7)]
    ELT_SocietyAdVenture = 7,
    /// <summary>
    /// ELT_End is one past the last real type and so works as an exclusive bound: i = 1; i &lt; 8
    /// covers seven types, unlike ELevelDifficulty, where ELD_End is itself a real level.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ELT_End", Value=8)]
    ELT_End = 8
  }
  #endregion
}
