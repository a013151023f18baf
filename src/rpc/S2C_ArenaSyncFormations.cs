/*
 * Declares a protobuf-net message with an optional long guid, an int con_win and a nested
 * PetBaseInfos, on tags 1 to 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaSyncFormations")]
	public partial class S2C_ArenaSyncFormations : IExtensible
	{
		/// <summary>
		/// This is a 64-bit field, and when decoding it is identified by wire tag 1, not by its
		/// property name.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"guid")]
		public long guid { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"con_win")]
		public int con_win { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"pets")]
		public PetBaseInfos pets { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
