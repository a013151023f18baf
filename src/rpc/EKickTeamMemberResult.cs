/*
 * Protobuf-net result codes for kicking a team member, carried as their Value numbers; the 0
 * default is EKMR_Unknown, and EKMR_Ok is 1.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EKickTeamMemberResult")]
  public enum EKickTeamMemberResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EKMR_Unknown", Value=0)]
    EKMR_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"EKMR_Ok", Value=1)]
    EKMR_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"EKMR_RoleInvalid", Value=2)]
    EKMR_RoleInvalid = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"EKMR_Must_Header", Value=3)]
    EKMR_Must_Header = 3
  }
  #endregion
}
