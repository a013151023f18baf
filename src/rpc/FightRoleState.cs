/*
 * Protobuf-net message holding a StateType enum in field 1 and an int StateValue in field 2. A
 * StateValue of 0 is the default and is not serialized.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"FightRoleState")]
	public partial class FightRoleState : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"StateType")]
		public EBuffEffectState StateType { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"StateValue")]
		public int StateValue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
