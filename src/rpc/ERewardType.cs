/*
 * Protobuf-net reward kinds 1 to 5, with ERewardType_Unknown as the 0 default. Unlike several
 * sibling enums it has no End or Max member, so a loop over the kinds must name
 * ERewardType_Intimacy (5) as the last.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERewardType")]
  public enum ERewardType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERewardType_Unknown", Value=0)]
    ERewardType_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERewardType_Experience", Value=1)]
    ERewardType_Experience = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERewardType_Money", Value=2)]
    ERewardType_Money = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERewardType_Item", Value=3)]
    ERewardType_Item = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERewardType_Pet", Value=4)]
    ERewardType_Pet = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ERewardType_Intimacy", Value=5)]
    ERewardType_Intimacy = 5
  }
  #endregion
}
