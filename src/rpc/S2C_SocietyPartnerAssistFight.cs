/*
 * Protobuf-net contract carrying one int, rst, under field 1.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyPartnerAssistFight")]
	public partial class S2C_SocietyPartnerAssistFight : IExtensible
	{
		/// <summary>
		/// Zero is the default and is not serialized, so an omitted field and 0 cannot be told
		/// apart.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"rst")]
		public int rst { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
