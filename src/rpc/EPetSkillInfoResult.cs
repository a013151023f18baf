/*
 * Protobuf-net results of a pet skill info request; 0 is the unknown default and success is 1, so
 * an unset value never reads as success.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EPetSkillInfoResult")]
  public enum EPetSkillInfoResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EPSIR_Unknown", Value=0)]
    EPSIR_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"PESIR_Ok", Value=1)]
    PESIR_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"PESIR_RoleIsInvalid", Value=2)]
    PESIR_RoleIsInvalid = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"PESIR_IsNotRoleOwner", Value=3)]
    PESIR_IsNotRoleOwner = 3
  }
  #endregion
}
