/*
 * Protobuf-net contract enum of login outcomes numbered 1 to 3. No member has 0, so a
 * default-initialized value matches none of them.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"EPSLoginResult")]
    public enum EPSLoginResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"EPSLR_Fail", Value = 1)]
        EPSLR_Fail = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EPSLR_Ok", Value = 2)]
        EPSLR_Ok = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EPSLR_Repeat", Value = 3)]
        EPSLR_Repeat = 3
    }
	
}
