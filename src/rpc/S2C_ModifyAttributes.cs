/*
 * Declares a protobuf-net message keyed by an int nGlobalId, with three repeated Attribute lists
 * on tags 2 to 4. S2C_ExModifyAttributes repeats this message to batch several.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ModifyAttributes")]
	public partial class S2C_ModifyAttributes : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"nGlobalId")]
		public int nGlobalId { get; set; }
		/// <summary>
		/// The three lists share one element type and differ only by tag number, so the tag alone
		/// decides which list an entry lands in.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"attr_base")]
		public List<Attribute> attr_base { get; } = new List<Attribute>();
		[ProtoMember(3, IsRequired = false, Name=@"attr_extra")]
		public List<Attribute> attr_extra { get; } = new List<Attribute>();
		[ProtoMember(4, IsRequired = false, Name=@"attr_percent")]
		public List<Attribute> attr_percent { get; } = new List<Attribute>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
