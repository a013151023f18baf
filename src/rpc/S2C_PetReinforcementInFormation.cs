/*
 * Declares a protobuf-net message with an EAddRoleToFormationResult enum on tag 1 and an int
 * roleIdx on tag 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_PetReinforcementInFormation")]
	public partial class S2C_PetReinforcementInFormation : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public EAddRoleToFormationResult result { get; set; }
		/// <summary>
		/// This uses the same tags as S2C_PetReinforcementOutFormation, and only the enum type on
		/// tag 1 differs.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"roleIdx")]
		public int roleIdx { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
