/*
 * Protobuf-net message carrying one int, FirstRecharge, as field 1. The value 0 is the default and
 * is not written.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_AccountFirstRecharge")]
	public partial class S2C_AccountFirstRecharge : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"FirstRecharge")]
		public int FirstRecharge { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
