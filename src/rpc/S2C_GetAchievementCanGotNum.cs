/*
 * Declares a protobuf-net message of five independent optional int counters on tags 1 to 5.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_GetAchievementCanGotNum")]
	public partial class S2C_GetAchievementCanGotNum : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"achievementCanGotNum")]
		public int achievementCanGotNum { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"activitiesCanGotNum")]
		public int activitiesCanGotNum { get; set; }
		/// <summary>
		/// activitiesNewIcon sits among the count fields and is encoded exactly like them, as a
		/// plain int.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"activitiesNewIcon")]
		public int activitiesNewIcon { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"societyAchieveNum")]
		public int societyAchieveNum { get; set; }
		/// <summary>
		/// Tags must stay unique within this message, so a new field has to take the next unused
		/// tag, 6.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"achievementValue")]
		public int achievementValue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
