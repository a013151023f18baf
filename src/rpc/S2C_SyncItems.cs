/*
 * Protobuf-net contract pairing a RoomType room (field 1) with a repeated list of ItemData entries
 * (field 2).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SyncItems")]
	public partial class S2C_SyncItems : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"room")]
		public RoomType room { get; set; }
		/// <summary>
		/// Read-only list created with the object; decoding adds each received ItemData to it.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"itemdatas")]
		public List<ItemData> itemdatas { get; } = new List<ItemData>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
