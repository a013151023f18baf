/*
 * Protobuf-net results of creating a society ad room; 0 is the unknown default, 1 success, and
 * each of 2 to 10 names a reason creation failed.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESocietyCreateAdRoom")]
  public enum ESocietyCreateAdRoom {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_Unknown", Value=0)]
    ESCR_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_Ok", Value=1)]
    ESCR_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_NumLimit", Value=2)]
    ESCR_NumLimit = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_DungeonInvalid", Value=3)]
    ESCR_DungeonInvalid = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_NotSocietyMember", Value=4)]
    ESCR_NotSocietyMember = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_CreateFail", Value=5)]
    ESCR_CreateFail = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_AlreadyInRoom", Value=6)]
    ESCR_AlreadyInRoom = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_AdTimesLimit", Value=7)]
    ESCR_AdTimesLimit = 7,
    /// <summary>
    /// ESCR_WeekDayNotMatchDungeon (8) and ESCR_DungeonNotUnlock (9) are distinct from
    /// ESCR_DungeonInvalid (3), so a request can pass the dungeon check and still be refused for
    /// day or unlock.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_WeekDayNotMatchDungeon", Value=8)]
    ESCR_WeekDayNotMatchDungeon = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_DungeonNotUnlock", Value=9)]
    ESCR_DungeonNotUnlock = 9,
    /// <summary>
    /// ESCR_RoleLevelLimit is the highest value, 10; peers read only the Value numbers, so existing
    /// numbers must stay fixed and any new code needs an unused one, such as 11.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ESCR_RoleLevelLimit", Value=10)]
    ESCR_RoleLevelLimit = 10
  }
  #endregion
}
