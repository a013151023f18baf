/*
 * Declares a protobuf-net message with a single optional int pet_id on tag 1, plus storage for
 * unrecognized fields in extensionObject.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_CombineDebris")]
	public partial class S2C_CombineDebris : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"pet_id")]
		public int pet_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
