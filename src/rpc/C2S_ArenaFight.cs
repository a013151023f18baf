/*
 * A protobuf-net request carrying a long guid, an integer rank and a boolean First at fields 1 to
 * 3; unset values read back as 0 or false.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_ArenaFight")]
	public partial class C2S_ArenaFight : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"guid")]
		public long guid { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"rank")]
		public int rank { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"First")]
		public bool First { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
