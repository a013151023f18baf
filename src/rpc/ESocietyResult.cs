/*
 * Protobuf enum with a single member, ESR_ElderLimit, fixed at wire value 32.
 */
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name=@"ESocietyResult")]
	public enum ESocietyResult
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ESR_ElderLimit", Value=32)]
		ESR_ElderLimit = 32
	}
}
