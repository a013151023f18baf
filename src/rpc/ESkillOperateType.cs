/*
 * Two protobuf-net skill operations: 0 upgrades, which is also the default, and 1 adds.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESkillOperateType")]
  public enum ESkillOperateType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESOT_Upgrade", Value=0)]
    ESOT_Upgrade = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ESOT_Add", Value=1)]
    ESOT_Add = 1
  }
  #endregion
}
