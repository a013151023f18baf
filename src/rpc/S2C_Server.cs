/*
 * Declares a protobuf-net message holding one optional int serverID on tag 1, plus storage for
 * unrecognized fields.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_Server")]
	public partial class S2C_Server : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"serverID")]
		public int serverID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
