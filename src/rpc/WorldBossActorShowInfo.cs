/*
 * Protobuf-net contract carrying a 64-bit guid, a name, an int level, an ERoleJob job and a nested
 * ClothingInfo cloth, as fields 1 to 5.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"WorldBossActorShowInfo")]
	public partial class WorldBossActorShowInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"guid")]
		public long guid { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"name")]
		public string name { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"level")]
		public int level { get; set; }
		/// <summary>
		/// Enum values go on the wire as varints; the enum's zero value counts as the default and
		/// is omitted.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"job")]
		public ERoleJob job { get; set; }
		/// <summary>
		/// Null when field 5 is absent.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"cloth")]
		public ClothingInfo cloth { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
