/*
 * Protobuf-net results of registering for a society war; 0 is RSF_Unknown, RSF_Ok is 1, and codes
 * 2 to 7 each name why registration did not go ahead.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERegisterSocietyWarResult")]
  public enum ERegisterSocietyWarResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_Unknown", Value=0)]
    RSF_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_Ok", Value=1)]
    RSF_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_NotRegisterTime", Value=2)]
    RSF_NotRegisterTime = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_NotSocietyMember", Value=3)]
    RSF_NotSocietyMember = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_NotEnoughOffice", Value=4)]
    RSF_NotEnoughOffice = 4,
    /// <summary>
    /// RSF_AlreadyRegister (5) and RSF_NotNeedRegister (6) are separate codes, so a receiver can
    /// tell a repeated request from one where registration is not required.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_AlreadyRegister", Value=5)]
    RSF_AlreadyRegister = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_NotNeedRegister", Value=6)]
    RSF_NotNeedRegister = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"RSF_SocietyMemberNotEnough", Value=7)]
    RSF_SocietyMemberNotEnough = 7
  }
  #endregion
}
