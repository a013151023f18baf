/*
 * Protobuf-net contract carrying an ItemUseResult ret as field 1 and an int GlobalId as field 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_UseMedicine_Battle")]
	public partial class S2C_UseMedicine_Battle : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"ret")]
		public ItemUseResult ret { get; set; }
		/// <summary>
		/// Zero is not written, so a GlobalId of 0 and a missing one decode alike.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"GlobalId")]
		public int GlobalId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
