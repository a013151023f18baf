/*
 * Two-value protobuf-net result for a recharge gift: 0 is success and 1 failure, so the default
 * reads as success.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERechargeGiftResult")]
  public enum ERechargeGiftResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERGR_Success", Value=0)]
    ERGR_Success = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERGR_Fail", Value=1)]
    ERGR_Fail = 1
  }
  #endregion
}
