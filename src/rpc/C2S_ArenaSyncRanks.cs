/*
 * A protobuf-net message holding just an integer rank at field 1, which defaults to 0 when it is
 * not on the wire.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_ArenaSyncRanks")]
	public partial class C2S_ArenaSyncRanks : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"rank")]
		public int rank { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
