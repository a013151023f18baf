/*
 * Protobuf-net message whose field 1, items, is a never-null list of ints written unpacked, one
 * tag per entry. An empty list writes nothing.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietyWarBuy")]
	public partial class C2S_SocietyWarBuy : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"items")]
		public List<int> items { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
