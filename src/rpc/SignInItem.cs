/*
 * Protobuf-net contract for one entry with ints mId, mDay and mItemId and a bool mIsGet, as fields
 * 1 to 4.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"SignInItem")]
	public partial class SignInItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mId")]
		public int mId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"mDay")]
		public int mDay { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"mItemId")]
		public int mItemId { get; set; }
		/// <summary>
		/// False is the default and is not serialized, so an entry whose mIsGet is false encodes
		/// only its nonzero ints.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"mIsGet")]
		public bool mIsGet { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
