/*
 * Declares a protobuf-net message wrapping one optional ArenaInfo on tag 1; the property stays
 * null when that field is absent from the input.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaSyncSelfInfo")]
	public partial class S2C_ArenaSyncSelfInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"info")]
		public ArenaInfo info { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
