/*
 * Declares a protobuf-net message that holds one optional flag on tag 1.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaSyncHasNewRecord")]
	public partial class S2C_ArenaSyncHasNewRecord : IExtensible
	{
		/// <summary>
		/// protobuf-net skips a false value here, so an absent field and false decode the same.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"hasNewRecord")]
		public bool hasNewRecord { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
