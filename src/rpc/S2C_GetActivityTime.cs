/*
 * Declares a protobuf-net message carrying a repeated list of ActivityTimeItem on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetActivityTime")]
	public partial class S2C_GetActivityTime : IExtensible
	{
		/// <summary>
		/// Merging into an existing instance appends to this list rather than replacing it.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"items")]
		public List<ActivityTimeItem> items { get; } = new List<ActivityTimeItem>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
