/*
 * Declares a protobuf-net message that batches S2C_ModifyAttributes messages as repeated entries
 * on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ExModifyAttributes")]
	public partial class S2C_ExModifyAttributes : IExtensible
	{
		/// <summary>
		/// Each element is a full S2C_ModifyAttributes, with its own nGlobalId and three attribute
		/// lists.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"attributes")]
		public List<S2C_ModifyAttributes> attributes { get; } = new List<S2C_ModifyAttributes>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
