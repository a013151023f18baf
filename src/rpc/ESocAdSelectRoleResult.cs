/*
 * Two-value protobuf-net result for selecting a role; failure is 0, so an unset value reads as
 * SASelectRole_Fail.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESocAdSelectRoleResult")]
  public enum ESocAdSelectRoleResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SASelectRole_Fail", Value=0)]
    SASelectRole_Fail = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"SASelectRole_Ok", Value=1)]
    SASelectRole_Ok = 1
  }
  #endregion
}
