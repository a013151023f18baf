/*
 * Declares a protobuf-net message wrapping one nested AchievementList on tag 1; the property is
 * null when that field is absent.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetAchievement")]
	public partial class S2C_GetAchievement : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"achieve")]
		public AchievementList achieve { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
