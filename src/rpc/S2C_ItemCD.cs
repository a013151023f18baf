/*
 * Declares a protobuf-net message with two optional ints, item_id on tag 1 and cd_time on tag 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ItemCD")]
	public partial class S2C_ItemCD : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"item_id")]
		public int item_id { get; set; }
		/// <summary>
		/// cd_time is a plain int, and this class fixes no unit or range for it.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"cd_time")]
		public int cd_time { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
