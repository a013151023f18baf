/*
 * Declares a protobuf-net message with three optional ints, dungeonID, enterTimes and leftTime, on
 * tags 1 to 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_MysteriousOpen")]
	public partial class S2C_MysteriousOpen : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"dungeonID")]
		public int dungeonID { get; set; }
		/// <summary>
		/// Zero values for these ints are omitted when encoding, so zero and absent read back
		/// alike.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"enterTimes")]
		public int enterTimes { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"leftTime")]
		public int leftTime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
