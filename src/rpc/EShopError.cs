/*
 * Protobuf-net shop error codes where success is ESE_Ok = 1, not 0; default(EShopError) is 0,
 * which matches no member, so it is neither ESE_Ok nor any listed error.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EShopError")]
  public enum EShopError {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESE_Ok", Value=1)]
    ESE_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ESE_NotEnoughCurrency", Value=2)]
    ESE_NotEnoughCurrency = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ESE_ShopIdError", Value=3)]
    ESE_ShopIdError = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ESE_BagFull", Value=4)]
    ESE_BagFull = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ESE_ShopIdBuyLimit", Value=5)]
    ESE_ShopIdBuyLimit = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ESE_ShopCfgError", Value=6)]
    ESE_ShopCfgError = 6
  }
  #endregion
}
