/*
 * Protobuf-net reasons a player is loaded, numbered 1 to 5; no member has 0, so
 * default(ELoadPlayerFor) matches no name rather than ELP_Normal.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ELoadPlayerFor")]
  public enum ELoadPlayerFor {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ELP_Normal", Value=1)]
    ELP_Normal = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ELP_Login", Value=2)]
    ELP_Login = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ELP_Arena", Value=3)]
    ELP_Arena = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ELP_AssistFight", Value=4)]
    ELP_AssistFight = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ELP_SocietyWar", Value=5)]
    ELP_SocietyWar = 5
  }
  #endregion
}
