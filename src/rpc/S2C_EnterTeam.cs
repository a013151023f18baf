/*
 * Declares a protobuf-net message with an EEnterTeamResult enum on tag 1 and an int chapterID on
 * tag 2.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_EnterTeam")]
	public partial class S2C_EnterTeam : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")]
		public EEnterTeamResult result { get; set; }
		/// <summary>
		/// At the wire level chapterID is independent of result, and both fields are optional.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"chapterID")]
		public int chapterID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
