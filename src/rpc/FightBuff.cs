/*
 * Protobuf-net message with an int BuffID in field 1 and a bool IsAdd in field 2. IsAdd false and
 * BuffID 0 are defaults and are not written.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"FightBuff")]
	public partial class FightBuff : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"BuffID")]
		public int BuffID { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"IsAdd")]
		public bool IsAdd { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
