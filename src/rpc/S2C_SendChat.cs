/*
 * Declares a protobuf-net message of fifteen optional fields: two enums (ChannelType and
 * MsgFromType), three strings, a long guid, several ints and two bools. Each field is read and
 * written independently by its tag, so any subset may be present.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SendChat")]
	public partial class S2C_SendChat : IExtensible
	{
		/// <summary>
		/// Enum fields are encoded as their integer values.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ct")]
		public ChannelType ct { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"idx")]
		public int idx { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"caption")]
		public int caption { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"sys")]
		public bool sys { get; set; }
		/// <summary>
		/// Strings are written as length-prefixed UTF-8, and null strings are skipped when
		/// encoding.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"name")]
		public string name { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"guid")]
		public long guid { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"msg")]
		public string msg { get; set; }
		/// <summary>
		/// The ex_ fields on tags 8 to 11 are four plain ints, and this class enforces no coupling
		/// between them.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name=@"ex_type")]
		public int ex_type { get; set; }
		[ProtoMember(9, IsRequired = false, Name=@"ex_id")]
		public int ex_id { get; set; }
		[ProtoMember(10, IsRequired = false, Name=@"ex_level")]
		public int ex_level { get; set; }
		[ProtoMember(11, IsRequired = false, Name=@"ex_quality")]
		public int ex_quality { get; set; }
		/// <summary>
		/// Tag 12 holds a MsgFromType enum, the second enum in this message after ct.
		/// </summary>
		[ProtoMember(12, IsRequired = false, Name=@"from")]
		public MsgFromType from { get; set; }
		[ProtoMember(13, IsRequired = false, Name=@"vipLevel")]
		public int vipLevel { get; set; }
		[ProtoMember(14, IsRequired = false, Name=@"masterSociety")]
		public bool masterSociety { get; set; }
		/// <summary>
		/// Tags 1 to 15 each fit in a one-byte key, so a sixteenth field would need a two-byte key.
		/// </summary>
		[ProtoMember(15, IsRequired = false, Name=@"societyName")]
		public string societyName { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
