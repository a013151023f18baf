/*
 * Declares the protobuf-net result codes for a team invitation. Peers exchange each member as its
 * Value number, while the Name strings set what the protobuf schema calls the members. Renaming a
 * C# member therefore leaves the wire format alone, but changing a Value does not.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EInviteTeamResult")]
  public enum EInviteTeamResult {
    
    /// <summary>
    /// Success is 0, so default(EInviteTeamResult) or an unassigned field reads as EITR_Ok; unlike
    /// several sibling enums there is no separate Unknown member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_Ok", Value=0)]
    EITR_Ok = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_Accept", Value=1)]
    EITR_Accept = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_Refuse", Value=2)]
    EITR_Refuse = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_LevelLimit", Value=3)]
    EITR_LevelLimit = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_CurrencyNotEnough", Value=4)]
    EITR_CurrencyNotEnough = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_PlayerLevelLimit", Value=5)]
    EITR_PlayerLevelLimit = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_ChapterIDError", Value=6)]
    EITR_ChapterIDError = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_DungeonIDError", Value=7)]
    EITR_DungeonIDError = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_DungeonCantTeam", Value=8)]
    EITR_DungeonCantTeam = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteePlayerInvalid", Value=9)]
    EITR_InviteePlayerInvalid = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteePlayerLevelLimit", Value=10)]
    EITR_InviteePlayerLevelLimit = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteePlayerIsOffline", Value=11)]
    EITR_InviteePlayerIsOffline = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteePlayerIsInTeam", Value=12)]
    EITR_InviteePlayerIsInTeam = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteeCurrencyNotEnough", Value=13)]
    EITR_InviteeCurrencyNotEnough = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteeDungeonNotUnlock", Value=14)]
    EITR_InviteeDungeonNotUnlock = 14,
    /// <summary>
    /// EITR_Accept, EITR_Refuse, EITR_Timeout and EITR_Pending share one numbering with the error
    /// codes, so they are told apart only by exact value, never by a range.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_Timeout", Value=15)]
    EITR_Timeout = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_Repeat_Invite", Value=16)]
    EITR_Repeat_Invite = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_Pending", Value=17)]
    EITR_Pending = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_TimesLimit", Value=18)]
    EITR_TimesLimit = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"EITR_InviteeTimesLimit", Value=19)]
    EITR_InviteeTimesLimit = 19
  }
  #endregion
}
