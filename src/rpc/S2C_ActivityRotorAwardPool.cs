/*
 * Protobuf-net message with one int, awardPool, as field 1. A value of 0 is the default and is not
 * written.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ActivityRotorAwardPool")]
	public partial class S2C_ActivityRotorAwardPool : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"awardPool")]
		public int awardPool { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
