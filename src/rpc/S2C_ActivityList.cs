/*
 * Protobuf-net message holding a getter-only list of ActivityItem messages in field 1. The list is
 * never null; an empty one serializes to no bytes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ActivityList")]
	public partial class S2C_ActivityList : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mActivityItem")]
		public List<ActivityItem> mActivityItem { get; } = new List<ActivityItem>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
