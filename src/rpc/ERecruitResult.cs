/*
 * Protobuf-net results of a team recruit request; 0 is RecruitUnknown and 1 RecruitOk, with codes
 * 2 to 5 for refusals. A default-constructed value is therefore RecruitUnknown, never RecruitOk.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERecruitResult")]
  public enum ERecruitResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"RecruitUnknown", Value=0)]
    RecruitUnknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"RecruitOk", Value=1)]
    RecruitOk = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"RecruitTeamFull", Value=2)]
    RecruitTeamFull = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RecruitNotHeader", Value=3)]
    RecruitNotHeader = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"RecruitIsFighting", Value=4)]
    RecruitIsFighting = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"RecruitTimesLimit", Value=5)]
    RecruitTimesLimit = 5
  }
  #endregion
}
