/*
 * A protobuf-net message holding an id and two integer time bounds at fields 1 to 3; any field
 * missing from the wire decodes as 0.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ActivityTimeItem")]
	public partial class ActivityTimeItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"id")]
		public int id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"StartTime")]
		public int StartTime { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"EndTime")]
		public int EndTime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
