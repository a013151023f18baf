/*
 * A protobuf-net message with one optional integer, pet_id, at field 1; an unset value reads back
 * as 0.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_CombineDebris")]
	public partial class C2S_CombineDebris : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"pet_id")]
		public int pet_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
