/*
 * Protobuf-net contract enum naming the client device or platform, numbered 0 to 10 without gaps.
 * Each ProtoEnum attribute repeats its member's name and number, so the serialized name and value
 * match the C# member. Renumbering a member without changing its attribute would make the two
 * disagree.
 */
namespace payrpc {
	
    [global::ProtoBuf.ProtoContract(Name = @"ClientDeviceType")]
    public enum ClientDeviceType
    {
            
        /// <summary>
        /// Zero is the C# default for this enum, so a field of this type that is never assigned
        /// reads as CDT_Unknown.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_Unknown", Value = 0)]
        CDT_Unknown = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_IOS", Value = 1)]
        CDT_IOS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_Android", Value = 2)]
        CDT_Android = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_WebPlayer", Value = 3)]
        CDT_WebPlayer = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_Windows", Value = 4)]
        CDT_Windows = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_MacOS", Value = 5)]
        CDT_MacOS = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_Linux", Value = 6)]
        CDT_Linux = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_Chrome", Value = 7)]
        CDT_Chrome = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_Flash", Value = 8)]
        CDT_Flash = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_PS3", Value = 9)]
        CDT_PS3 = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"CDT_XBOX360", Value = 10)]
        CDT_XBOX360 = 10
    }
	
}
