/*
 * Protobuf-net results of picking a reward by index: 0 is the unknown default, 1 success, 2 an
 * invalid index and 3 an index already selected by another.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESelectRewardIdxResult")]
  public enum ESelectRewardIdxResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESRI_Unknown", Value=0)]
    ESRI_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ESRI_Ok", Value=1)]
    ESRI_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ESRI_Is_Invalid_Idx", Value=2)]
    ESRI_Is_Invalid_Idx = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ESRI_Is_By_Other_Selected", Value=3)]
    ESRI_Is_By_Other_Selected = 3
  }
  #endregion
}
