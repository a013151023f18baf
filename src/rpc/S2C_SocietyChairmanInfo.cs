/*
 * Protobuf-net contract wrapping one nested SocietyChairmanInfo message under field 1.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyChairmanInfo")]
	public partial class S2C_SocietyChairmanInfo : IExtensible
	{
		/// <summary>
		/// Null when the payload omits field 1; when present it is decoded with
		/// SocietyChairmanInfo's own contract.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"chairman")]
		public SocietyChairmanInfo chairman { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
