/*
 * Protobuf-net message nesting a FightDamage in field 1 and a FightRoleState in field 2. Null
 * references are skipped, and absent fields stay null after decoding, so readers must check both.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"FightBuffEffect")]
	public partial class FightBuffEffect : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"Damage")]
		public FightDamage Damage { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"States")]
		public FightRoleState States { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
