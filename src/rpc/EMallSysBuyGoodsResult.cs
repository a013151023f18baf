/*
 * Protobuf-net results of buying mall goods; success is 0, so default(EMallSysBuyGoodsResult)
 * reads as Mall_BuyRst_Success, and failures run 1 to 5, ending with Mall_BuyRst_Other, which
 * names no specific cause.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EMallSysBuyGoodsResult")]
  public enum EMallSysBuyGoodsResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Mall_BuyRst_Success", Value=0)]
    Mall_BuyRst_Success = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"Mall_BuyRst_NoGoods", Value=1)]
    Mall_BuyRst_NoGoods = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"Mall_BuyRst_NoEnoughCurrency", Value=2)]
    Mall_BuyRst_NoEnoughCurrency = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"Mall_BuyRst_NotEnoughPetPos", Value=3)]
    Mall_BuyRst_NotEnoughPetPos = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Mall_BuyRst_NotEnoughBagPos", Value=4)]
    Mall_BuyRst_NotEnoughBagPos = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Mall_BuyRst_Other", Value=5)]
    Mall_BuyRst_Other = 5
  }
  #endregion
}
