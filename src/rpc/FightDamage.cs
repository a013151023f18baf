/*
 * Protobuf-net message with a DamageType enum, a float Value and an int TargetValue in fields 1 to
 * 3. The float is encoded as a fixed 32-bit value, and a Value of 0 is omitted.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"FightDamage")]
	public partial class FightDamage : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"DamageType")]
		public EBuffDamageType DamageType { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"Value")]
		public float Value { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"TargetValue")]
		public int TargetValue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
