/*
 * Protobuf-net login outcomes numbered 1 to 3; with no 0 member, default(EPSLoginResult) matches
 * none of the names.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EPSLoginResult")]
  public enum EPSLoginResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EPSLR_Fail", Value=1)]
    EPSLR_Fail = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"EPSLR_Ok", Value=2)]
    EPSLR_Ok = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"EPSLR_Repeat", Value=3)]
    EPSLR_Repeat = 3
  }
  #endregion
}
