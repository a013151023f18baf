/*
 * Protobuf-net contract enum of payment result codes numbered 0 to 6 without gaps. Each ProtoEnum
 * attribute matches its member's name and number.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"EPayErrorTencent")]
    public enum EPayErrorTencent
    {
            
        /// <summary>
        /// Zero is the C# default, so an unassigned field of this type reads as PER_TX_Unknown
        /// rather than as a success or failure code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_Unknown", Value = 0)]
        PER_TX_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_PayOK", Value = 1)]
        PER_TX_PayOK = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_NoOrder", Value = 2)]
        PER_TX_NoOrder = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_OrderHandled", Value = 3)]
        PER_TX_OrderHandled = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_NotEnough", Value = 4)]
        PER_TX_NotEnough = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_Busy", Value = 5)]
        PER_TX_Busy = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PER_TX_VerfiyFailed", Value = 6)]
        PER_TX_VerfiyFailed = 6
    }
	
}
