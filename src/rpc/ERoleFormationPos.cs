/*
 * Protobuf-net codes for placing a role in a formation; there is no Ok member, only the 0 default
 * RFP_Unknown and three refusal reasons, 1 to 3.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleFormationPos")]
  public enum ERoleFormationPos {
    
    [global::ProtoBuf.ProtoEnum(Name=@"RFP_Unknown", Value=0)]
    RFP_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"RFP_RoleInvalid", Value=1)]
    RFP_RoleInvalid = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"RFP_SameRoleID", Value=2)]
    RFP_SameRoleID = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RFP_NumLimit", Value=3)]
    RFP_NumLimit = 3
  }
  #endregion
}
