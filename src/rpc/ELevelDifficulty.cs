/*
 * Protobuf-net difficulty levels in which ELD_Begin and ELD_End mark the first and last real
 * levels, so a loop from Begin to End inclusive visits 1 through 5.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ELevelDifficulty")]
  public enum ELevelDifficulty {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Unknown", Value=0)]
    ELD_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Begin", Value=1)]
    ELD_Begin = 1,
    /// <summary>
    /// ELD_Normal repeats ELD_Begin's value 1, and ELD_Mythic and ELD_End share 5, so Enum.ToString
    /// on these values may return either name; compare by value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Normal", Value=1)]
    ELD_Normal = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Hard", Value=2)]
    ELD_Hard = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Heroic", Value=3)]
    ELD_Heroic = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Legendary", Value=4)]
    ELD_Legendary = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_Mythic", Value=5)]
    ELD_Mythic = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ELD_End", Value=5)]
    ELD_End = 5
  }
  #endregion
}
