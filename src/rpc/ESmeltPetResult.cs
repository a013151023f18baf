/*
 * Protobuf-net results of smelting a pet; 0 is the unknown default, 1 success, and 2 to 6
 * refusals.
 */
namespace rpc {
  #region Enums
  [global::ProtoBuf.ProtoContract(Name=@"ESmeltPetResult")]
  public enum ESmeltPetResult {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_Unknown", Value=0)]
    ESmeltPet_Unknown = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_Ok", Value=1)]
    ESmeltPet_Ok = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_PetInvalid", Value=2)]
    ESmeltPet_PetInvalid = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_BagSpaceNotNotEnough", Value=3)]
    ESmeltPet_BagSpaceNotNotEnough = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_LevelTooLow", Value=4)]
    ESmeltPet_LevelTooLow = 4,
    /// <summary>
    /// Codes 5 and 6 refuse a pet that is in a formation or is a society pet; they differ from
    /// ESmeltPet_PetInvalid (2), so a check for 2 alone does not cover them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_IsInFormation", Value=5)]
    ESmeltPet_IsInFormation = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ESmeltPet_IsSocietyPet", Value=6)]
    ESmeltPet_IsSocietyPet = 6
  }
  #endregion
}
