/*
 * Protobuf-net message whose field 1, mGuid, is a getter-only list of longs. It is written
 * unpacked, one tag per element, and an empty list adds nothing to the output.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietyAddMember")]
	public partial class C2S_SocietyAddMember : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mGuid")]
		public List<long> mGuid { get; } = new List<long>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
