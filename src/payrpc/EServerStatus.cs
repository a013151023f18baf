/*
 * Protobuf-net contract enum of server states numbered 1 to 4, each attribute repeating its
 * member's name and value. Zero matches no member, so an unassigned value is none of them.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"EServerStatus")]
    public enum EServerStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SS_Idle", Value = 1)]
        SS_Idle = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SS_Full", Value = 2)]
        SS_Full = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SS_Close", Value = 3)]
        SS_Close = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SS_Busy", Value = 4)]
        SS_Busy = 4
    }
	
}
