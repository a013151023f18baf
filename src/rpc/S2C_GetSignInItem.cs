/*
 * Declares a protobuf-net message with an int mDay on tag 1 and a repeated list of SignInItem on
 * tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetSignInItem")]
	public partial class S2C_GetSignInItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mDay")]
		public int mDay { get; set; }
		/// <summary>
		/// Element order follows the order in which the entries appear on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"mItemList")]
		public List<SignInItem> mItemList { get; } = new List<SignInItem>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
