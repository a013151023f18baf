/*
 * Protobuf-net results of a session login: 0 ESLR_Unknown as the default, 1 ESLR_Ok, and 2
 * ESLR_SessionValid as a separate non-Ok code.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESessionLoginResult")]
  public enum ESessionLoginResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESLR_Unknown", Value=0)]
    ESLR_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ESLR_Ok", Value=1)]
    ESLR_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ESLR_SessionValid", Value=2)]
    ESLR_SessionValid = 2
  }
  #endregion
}
