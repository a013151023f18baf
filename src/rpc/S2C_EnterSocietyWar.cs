/*
 * Declares a protobuf-net message with one optional field of enum type EnterSocietyWarResult on
 * tag 1. protobuf-net writes enums as their integer values.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_EnterSocietyWar")]
	public partial class S2C_EnterSocietyWar : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public EnterSocietyWarResult result { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
