/*
 * Declares two protobuf-net enum contracts for the rpc_script namespace: a daily welfare kind and
 * a claim status, each numbered from 1.
 */
namespace rpc_script
{
    [global::ProtoBuf.ProtoContract(Name="EDayWelfareType")]
    public enum EDayWelfareType
    {
            
        [global::ProtoBuf.ProtoEnum(Name="EDWT_LoginAward", Value=1)]
        EDWT_LoginAward = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="EDWT_PayAward", Value=2)]
        EDWT_PayAward = 2
    }
  
    /// <summary>
    /// Neither enum in this namespace defines 0, so a zero-initialized field of either type matches
    /// no member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="EGetStatus")]
    public enum EGetStatus
    {
            
        [global::ProtoBuf.ProtoEnum(Name="EGS_Got", Value=1)]
        EGS_Got = 1,
            
        [global::ProtoBuf.ProtoEnum(Name="EGS_CanGet", Value=2)]
        EGS_CanGet = 2,
            
        [global::ProtoBuf.ProtoEnum(Name="EGS_NotCondition", Value=3)]
        EGS_NotCondition = 3
    }
}
