/*
 * Protobuf-net contract nested by S2C_SocietyChairmanInfo, holding a RoleInfo chairman, a
 * societyName string and an int occupyTime.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"SocietyChairmanInfo")]
	public partial class SocietyChairmanInfo : IExtensible
	{
		/// <summary>
		/// Null when field 1 is absent, so callers must check before reading it.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"chairman")]
		public RoleInfo chairman { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"societyName")]
		public string societyName { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"occupyTime")]
		public int occupyTime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
