/*
 * Protobuf-net contract enum of currency kinds, each ProtoEnum attribute carrying the same name
 * and number as its member. Values run from 0 to 11 without gaps, then jump to 20 and 21, so no
 * member has the numbers 12 to 19.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"CurrencyType")]
    public enum CurrencyType
    {
            
        /// <summary>
        /// CT_Null at 0 is the C# default, so an unassigned field of this type reads as CT_Null.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Null", Value = 0)]
        CT_Null = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Gold", Value = 1)]
        CT_Gold = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Gem", Value = 2)]
        CT_Gem = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Challenge", Value = 3)]
        CT_Challenge = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Vitality", Value = 4)]
        CT_Vitality = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Friendship", Value = 5)]
        CT_Friendship = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_HonorPoint", Value = 6)]
        CT_HonorPoint = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_SocietyScore", Value = 7)]
        CT_SocietyScore = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Empty1", Value = 8)]
        CT_Empty1 = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_RMB", Value = 9)]
        CT_RMB = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_NTDollar", Value = 10)]
        CT_NTDollar = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CT_Dollar", Value = 11)]
        CT_Dollar = 11,
            
        /// <summary>
        /// CT_SweepTicket lies outside the 0 to 11 run, so a loop from CT_Null up to CT_End would
        /// pass through the numbers 12 to 19, which no member names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CT_SweepTicket", Value = 20)]
        CT_SweepTicket = 20,
            
        /// <summary>
        /// CT_End is 21, one above CT_SweepTicket, the largest other value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CT_End", Value = 21)]
        CT_End = 21
    }
	
}
