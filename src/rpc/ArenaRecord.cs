/*
 * A protobuf-net message for one arena record: a long target guid, name and society strings,
 * integer and boolean fields, and two nested messages, ClothingInfo and PetBaseInfos, at fields 12
 * and 13.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ArenaRecord")]
	public partial class ArenaRecord : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"targuid")]
		public long targuid { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"name")]
		public string name { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"level")]
		public int level { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"jobid")]
		public int jobid { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"quality")]
		public int quality { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"time")]
		public int time { get; set; }
		/// <summary>
		/// Both bools decode as false when missing, so an absent iswin or isread cannot be told
		/// apart from an explicit false.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"iswin")]
		public bool iswin { get; set; }
		[ProtoMember(8, IsRequired = false, Name=@"rankchanged")]
		public int rankchanged { get; set; }
		[ProtoMember(9, IsRequired = false, Name=@"isread")]
		public bool isread { get; set; }
		[ProtoMember(10, IsRequired = false, Name=@"con_win")]
		public int con_win { get; set; }
		[ProtoMember(11, IsRequired = false, Name=@"societyName")]
		public string societyName { get; set; }
		/// <summary>
		/// c_info and pets are nested messages that stay null if the sender left them out.
		/// </summary>
		[ProtoMember(12, IsRequired = false, Name=@"c_info")]
		public ClothingInfo c_info { get; set; }
		[ProtoMember(13, IsRequired = false, Name=@"pets")]
		public PetBaseInfos pets { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
