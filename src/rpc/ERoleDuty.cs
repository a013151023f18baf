/*
 * Protobuf-net role duties 1 to 3, with 0 as the unset default; ERD_Max at 4 is one past the last
 * duty, so i = 1; i < ERD_Max visits exactly three.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ERoleDuty")]
  public enum ERoleDuty {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ERD_Unknwon", Value=0)]
    ERD_Unknwon = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ERD_Tank", Value=1)]
    ERD_Tank = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ERD_Heals", Value=2)]
    ERD_Heals = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ERD_Dps", Value=3)]
    ERD_Dps = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ERD_Max", Value=4)]
    ERD_Max = 4
  }
  #endregion
}
