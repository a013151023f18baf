/*
 * Protobuf-net result codes for kicking a SocAdRoom member; 0 is KAM_Unknown and success is KAM_Ok
 * = 1, so an unassigned value never reads as success.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"EKickSocAdRoomMember")]
  public enum EKickSocAdRoomMember {
    
    [global::ProtoBuf.ProtoEnum(Name=@"KAM_Unknown", Value=0)]
    KAM_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"KAM_Ok", Value=1)]
    KAM_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"KAM_NotHeader", Value=2)]
    KAM_NotHeader = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"KAM_MemberInvalid", Value=3)]
    KAM_MemberInvalid = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"KAM_NotInAdRoom", Value=4)]
    KAM_NotInAdRoom = 4
  }
  #endregion
}
