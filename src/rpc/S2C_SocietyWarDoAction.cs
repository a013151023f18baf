/*
 * Protobuf-net contract holding a SocietyWarActionType type, a societyName string, and currRound
 * and maxRound ints, as fields 1 to 4.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyWarDoAction")]
	public partial class S2C_SocietyWarDoAction : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"type")]
		public SocietyWarActionType type { get; set; }
		/// <summary>
		/// Null when field 2 is absent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"societyName")]
		public string societyName { get; set; }
		/// <summary>
		/// Both round counters are plain ints; nothing here keeps currRound within maxRound.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"currRound")]
		public int currRound { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"maxRound")]
		public int maxRound { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
