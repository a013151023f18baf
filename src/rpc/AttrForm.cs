/*
 * Protobuf-net enum with AF_Null at 0, AF_Base at 1 and AF_Extra at 2; AF_End, at 3, is one past
 * the last real form.
 */
using ProtoBuf;
namespace rpc
{
	[global::ProtoBuf.ProtoContract(Name="AttrForm")]
	public enum AttrForm
	{
		
		[global::ProtoBuf.ProtoEnum(Name="AF_Null", Value=0)]
		AF_Null = 0,
		
		[global::ProtoBuf.ProtoEnum(Name="AF_Base", Value=1)]
		AF_Base = 1,
		
		[global::ProtoBuf.ProtoEnum(Name="AF_Extra", Value=2)]
		AF_Extra = 2,
		
		[global::ProtoBuf.ProtoEnum(Name="AF_End", Value=3)]
		AF_End = 3
	}
	
}
