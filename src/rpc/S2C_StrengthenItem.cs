/*
 * Protobuf-net contract carrying a RoomType room together with the ints global_id, owner_id, level
 * and exp, as fields 1 to 5.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_StrengthenItem")]
	public partial class S2C_StrengthenItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"room")]
		public RoomType room { get; set; }
		/// <summary>
		/// All four ints are omitted on the wire when 0, so an id of 0 cannot be told apart from
		/// one that was not sent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"global_id")]
		public int global_id { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"owner_id")]
		public int owner_id { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"level")]
		public int level { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"exp")]
		public int exp { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
