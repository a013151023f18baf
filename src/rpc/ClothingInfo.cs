/*
 * Protobuf-net message of six int fields, numbered 1 to 6 in declaration order, from weapon_id
 * through clothing_c_t. Each 0 is omitted on write, so a zero value and an absent one read back
 * the same. Unknown tags go to the extension object.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ClothingInfo")]
	public partial class ClothingInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"weapon_id")]
		public int weapon_id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"deputy_id")]
		public int deputy_id { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"clothing_w_id")]
		public int clothing_w_id { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"clothing_w_t")]
		public int clothing_w_t { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"clothing_c_id")]
		public int clothing_c_id { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"clothing_c_t")]
		public int clothing_c_t { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
