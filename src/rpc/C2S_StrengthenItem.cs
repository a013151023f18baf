/*
 * Protobuf-net message locating an item by room, pos, global_id and owner_id, in fields 1 to 4,
 * plus a list of material ids in field 5.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_StrengthenItem")]
	public partial class C2S_StrengthenItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"room")]
		public RoomType room { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"pos")]
		public int pos { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"global_id")]
		public int global_id { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"owner_id")]
		public int owner_id { get; set; }
		/// <summary>
		/// Getter-only list: serialization writes one tag per element, unpacked, and an empty list
		/// leaves field 5 out entirely.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"global_id_material")]
		public List<int> global_id_material { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
