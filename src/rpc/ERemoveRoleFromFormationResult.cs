/*
 * Protobuf-net results of removing a role from a formation, sent as their Value numbers; 0 is
 * ERFF_Unknown, 1 ERFF_Ok, and 2 to 4 are refusals, including ERFF_NotOutMainRole.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERemoveRoleFromFormationResult")]
  public enum ERemoveRoleFromFormationResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERFF_Unknown", Value=0)]
    ERFF_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFF_Ok", Value=1)]
    ERFF_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFF_IsNotRoleOwner", Value=2)]
    ERFF_IsNotRoleOwner = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFF_RoleIsInvalid", Value=3)]
    ERFF_RoleIsInvalid = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFF_NotOutMainRole", Value=4)]
    ERFF_NotOutMainRole = 4
  }
  #endregion
}
