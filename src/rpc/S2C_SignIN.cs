/*
 * Declares a protobuf-net message with two optional ints, mRst on tag 1 and mId on tag 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SignIN")]
	public partial class S2C_SignIN : IExtensible
	{
		/// <summary>
		/// A zero is not written for either field, so absent and zero decode the same.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"mRst")]
		public int mRst { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"mId")]
		public int mId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
