/*
 * Protobuf-net role states from ERS_Idle (0), the default, to ERS_Dead (5). ERS_AtOnceDead (4) is
 * a separate value, so a check for ERS_Dead alone does not match it.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleState")]
  public enum ERoleState {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERS_Idle", Value=0)]
    ERS_Idle = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERS_ReadyFight", Value=1)]
    ERS_ReadyFight = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERS_Fight", Value=2)]
    ERS_Fight = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERS_FightIdle", Value=3)]
    ERS_FightIdle = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERS_AtOnceDead", Value=4)]
    ERS_AtOnceDead = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ERS_Dead", Value=5)]
    ERS_Dead = 5
  }
  #endregion
}
