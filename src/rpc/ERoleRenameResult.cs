/*
 * Protobuf-net results of renaming a role; 0 is ERRR_Unknown and 1 is ERRR_Ok. Codes 2 to 5
 * concern the old or new name (invalid, wrong length, already taken) and 6 a shortage of gold
 * money, so name problems and cost problems differ by value.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleRenameResult")]
  public enum ERoleRenameResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_Unknown", Value=0)]
    ERRR_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_Ok", Value=1)]
    ERRR_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_OldNameIsInvalid", Value=2)]
    ERRR_OldNameIsInvalid = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_NewNameIsInvalid", Value=3)]
    ERRR_NewNameIsInvalid = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_NewNameLengthInValid", Value=4)]
    ERRR_NewNameLengthInValid = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_NewNameExists", Value=5)]
    ERRR_NewNameExists = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ERRR_GoldMoneyIsNotEnough", Value=6)]
    ERRR_GoldMoneyIsNotEnough = 6
  }
  #endregion
}
