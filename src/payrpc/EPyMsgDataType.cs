/*
 * Protobuf-net contract enum tagging data as 32-bit integer, 64-bit integer or string, numbered 1
 * to 3 with no zero member.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"EPyMsgDataType")]
    public enum EPyMsgDataType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"EPDInt32", Value = 1)]
        EPDInt32 = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EPDInt64", Value = 2)]
        EPDInt64 = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EPDString", Value = 3)]
        EPDString = 3
    }
	
}
