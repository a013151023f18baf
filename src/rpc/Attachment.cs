/*
 * A protobuf-net message with three optional integers at fields 1 to 3; it is the element type of
 * the m_Item lists in the award messages above.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"Attachment")]
	public partial class Attachment : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"m_type")]
		public int m_type { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"m_Id")]
		public int m_Id { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"m_num")]
		public int m_num { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
