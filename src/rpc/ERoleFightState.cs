/*
 * Protobuf-net fight states of a role, numbered 0 to 4 and then 10, with ERFS_Idle as the 0
 * default.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleFightState")]
  public enum ERoleFightState {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERFS_Idle", Value=0)]
    ERFS_Idle = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFS_Sing", Value=1)]
    ERFS_Sing = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFS_XuLi", Value=2)]
    ERFS_XuLi = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFS_Attack", Value=3)]
    ERFS_Attack = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERFS_GoBack", Value=4)]
    ERFS_GoBack = 4,
    /// <summary>
    /// ERFS_ChangePos jumps to 10, leaving 5 to 9 unnamed; casting any of those numbers to
    /// ERoleFightState still compiles and keeps the raw value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ERFS_ChangePos", Value=10)]
    ERFS_ChangePos = 10
  }
  #endregion
}
