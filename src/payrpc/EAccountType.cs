/*
 * Protobuf-net contract enum of account types, numbered 0 to 28 without gaps. Each ProtoEnum
 * attribute repeats its member's name and number, so the serialized name and value match the C#
 * member. A number sent or stored by one side decodes to the member with the same value on the
 * other, so both ends need the same table.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"EAccountType")]
    public enum EAccountType
    {
            
        /// <summary>
        /// Zero is the C# default, so a field of this type that is never assigned reads as
        /// EAT_Unknown.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_Unknown", Value = 0)]
        EAT_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_Internal", Value = 1)]
        EAT_Internal = 1,
            
        /// <summary>
        /// Numbers here are fixed by the attributes. Moving or reusing one would make an already
        /// stored or sent value decode to a different member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_EvmeRio", Value = 2)]
        EAT_EvmeRio = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_LeYou", Value = 3)]
        EAT_LeYou = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_LeYouAppStore", Value = 4)]
        EAT_LeYouAppStore = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_Momo", Value = 5)]
        EAT_Momo = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_UCAndroid", Value = 6)]
        EAT_UCAndroid = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_360", Value = 7)]
        EAT_360 = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_XiaoMi", Value = 8)]
        EAT_XiaoMi = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_YiJie", Value = 9)]
        EAT_YiJie = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_PPS", Value = 10)]
        EAT_PPS = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_TX", Value = 11)]
        EAT_TX = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_QQ", Value = 12)]
        EAT_QQ = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_WeiXin", Value = 13)]
        EAT_WeiXin = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_BaiDu", Value = 14)]
        EAT_BaiDu = 14,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_Oppo", Value = 15)]
        EAT_Oppo = 15,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_LianXiang", Value = 16)]
        EAT_LianXiang = 16,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_HuaWei", Value = 17)]
        EAT_HuaWei = 17,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_Vivo", Value = 18)]
        EAT_Vivo = 18,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_JinLi", Value = 19)]
        EAT_JinLi = 19,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_KuPai", Value = 20)]
        EAT_KuPai = 20,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_YiJie_LinYou", Value = 21)]
        EAT_YiJie_LinYou = 21,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_LengJing", Value = 22)]
        EAT_LengJing = 22,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_BaiDu91", Value = 23)]
        EAT_BaiDu91 = 23,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_LinYou", Value = 24)]
        EAT_LinYou = 24,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_EvmeRioJP", Value = 25)]
        EAT_EvmeRioJP = 25,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_9377", Value = 26)]
        EAT_9377 = 26,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_EvmeRioEN", Value = 27)]
        EAT_EvmeRioEN = 27,
            
        /// <summary>
        /// The last member holds 28, the highest value. Adding a member at 29 leaves every existing
        /// number with its current meaning.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EAT_EvmeRioKOR", Value = 28)]
        EAT_EvmeRioKOR = 28
    }
	
}
