/*
 * A protobuf-net message with a single optional boolean, First, at field 1, which decodes as false
 * when absent.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_ArenaRandomMatch")]
	public partial class C2S_ArenaRandomMatch : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"First")]
		public bool First { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
