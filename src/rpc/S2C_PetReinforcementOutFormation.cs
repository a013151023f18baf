/*
 * Declares a protobuf-net message with an ERemoveRoleFromFormationResult enum on tag 1 and an int
 * roleIdx on tag 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_PetReinforcementOutFormation")]
	public partial class S2C_PetReinforcementOutFormation : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public ERemoveRoleFromFormationResult result { get; set; }
		/// <summary>
		/// An index of zero is omitted on the wire but still decodes as zero, because the property
		/// defaults to zero.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"roleIdx")]
		public int roleIdx { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
