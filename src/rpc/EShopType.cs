/*
 * Protobuf-net shop categories 0 to 5; ST_Recharge is 0 and is therefore also the default for an
 * unset value.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EShopType")]
  public enum EShopType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ST_Recharge", Value=0)]
    ST_Recharge = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ST_PetsAndEquip", Value=1)]
    ST_PetsAndEquip = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ST_RoleEquip", Value=2)]
    ST_RoleEquip = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ST_GameCurrency", Value=3)]
    ST_GameCurrency = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ST_Honour", Value=4)]
    ST_Honour = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ST_Drug", Value=5)]
    ST_Drug = 5,
    /// <summary>
    /// ST_Max is one past the last category, so i = 0; i &lt; ST_Max visits six shops, 0 through 5.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ST_Max", Value=6)]
    ST_Max = 6
  }
  #endregion
}
