/*
 * Two protobuf-net kinds: SAT_Free at 0, which is the default, and SAT_Vip at 1.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESocAdType")]
  public enum ESocAdType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SAT_Free", Value=0)]
    SAT_Free = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"SAT_Vip", Value=1)]
    SAT_Vip = 1
  }
  #endregion
}
