/*
 * Protobuf-net contract holding a bool isWin and four ints, score, myScore, SocietyScore and
 * medal, as fields 1 to 5.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyWarActionResult")]
	public partial class S2C_SocietyWarActionResult : IExtensible
	{
		/// <summary>
		/// A false isWin is the default and is not written, like a zero in the ints below, so a
		/// decoder sees false either way.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"isWin")]
		public bool isWin { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"score")]
		public int score { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"myScore")]
		public int myScore { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"SocietyScore")]
		public int SocietyScore { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"medal")]
		public int medal { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
