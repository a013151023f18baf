/*
 * Protobuf-net shop activation kinds numbered 1 to 5; there is no 0 member, so
 * default(EShopActiveType) matches no name, not even ESAT_Normal.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EShopActiveType")]
  public enum EShopActiveType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESAT_Normal", Value=1)]
    ESAT_Normal = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ESAT_LotteryItem", Value=2)]
    ESAT_LotteryItem = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ESAT_LotteryPet", Value=3)]
    ESAT_LotteryPet = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ESAT_LotteryOnce", Value=4)]
    ESAT_LotteryOnce = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ESAT_ActivityOnce", Value=5)]
    ESAT_ActivityOnce = 5
  }
  #endregion
}
