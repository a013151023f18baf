/*
 * Protobuf-net message with a single long, Guid, tagged 1. It is not written when 0, so zero and
 * missing decode identically.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_SocietyDelMem")]
	public partial class C2S_SocietyDelMem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"Guid")]
		public long Guid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
