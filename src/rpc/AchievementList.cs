/*
 * A protobuf-net wrapper holding the repeated Achievement field 1; the list is created with the
 * object, so decoding an empty message yields an empty list, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"AchievementList")]
	public partial class AchievementList : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"achievement")]
		public List<Achievement> achievement { get; } = new List<Achievement>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
