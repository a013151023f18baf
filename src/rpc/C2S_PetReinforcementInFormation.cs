/*
 * Protobuf-net message carrying one int, roleIdx, as field 1. A roleIdx of 0 is the default, so it
 * is left off the wire.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_PetReinforcementInFormation")]
	public partial class C2S_PetReinforcementInFormation : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleIdx")]
		public int roleIdx { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
