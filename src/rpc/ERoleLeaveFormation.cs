/*
 * Protobuf-net reasons a role cannot leave a formation; there is no success member, and 0
 * RLF_Unknown is the default.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleLeaveFormation")]
  public enum ERoleLeaveFormation {
    
    [global::ProtoBuf.ProtoEnum(Name=@"RLF_Unknown", Value=0)]
    RLF_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"RLF_RoleInvalid", Value=1)]
    RLF_RoleInvalid = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"RLF_MainCantLeave", Value=2)]
    RLF_MainCantLeave = 2
  }
  #endregion
}
