/*
 * Protobuf-net message of three ints: type, id and num, in fields 1 to 3. Any of them equal to 0
 * is left out of the output.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ObjectInfo")]
	public partial class ObjectInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"type")]
		public int type { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"id")]
		public int id { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"num")]
		public int num { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
