/*
 * Declares a protobuf-net message with four optional fields on tags 1 to 4. Any unknown fields
 * read off the wire are kept in extensionObject, so they survive re-serialization.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaFight")]
	public partial class S2C_ArenaFight : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"ret")]
		public int ret { get; set; }
		/// <summary>
		/// When info is left null, it is omitted from the encoded message.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"info")]
		public ArenaInfo info { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"honor")]
		public int honor { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"gems")]
		public int gems { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
