/*
 * A protobuf-net message with two optional integers, chapterID and dungeonID, and a boolean
 * skipWave at fields 1 to 3; absent values decode as 0 or false, so skipWave is off by default.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_EnterDungeon")]
	public partial class C2S_EnterDungeon : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"chapterID")]
		public int chapterID { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"dungeonID")]
		public int dungeonID { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"skipWave")]
		public bool skipWave { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
