/*
 * A protobuf-net message carrying a repeated list of 64-bit guids at field 1; the list is never
 * null, and callers add to it before sending.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_CashCowUpdateFormation")]
	public partial class C2S_CashCowUpdateFormation : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"guids")]
		public List<long> guids { get; } = new List<long>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
