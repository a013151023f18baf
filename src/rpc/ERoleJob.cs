/*
 * Protobuf-net role jobs whose values are distinct powers of two (1, 2, 4, 8, 16), so each job
 * occupies its own bit.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleJob")]
  public enum ERoleJob {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_Unknown", Value=0)]
    ERJ_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_Frigate", Value=1)]
    ERJ_Frigate = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_Assault", Value=2)]
    ERJ_Assault = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_Sniper", Value=4)]
    ERJ_Sniper = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_Ghost", Value=8)]
    ERJ_Ghost = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_Oracle", Value=16)]
    ERJ_Oracle = 16,
    /// <summary>
    /// ERJ_End is 17, one above the largest job; the enum lacks [Flags], so ToString on an OR such
    /// as 1 | 2 prints the number 3 rather than names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ERJ_End", Value=17)]
    ERJ_End = 17
  }
  #endregion
}
