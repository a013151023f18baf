/*
 * A protobuf-net message for one ranking row, with five optional integers and one string matched
 * by field numbers 1 to 6 during decoding.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"ActivityRotorRankInfo")]
	public partial class ActivityRotorRankInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"rank")]
		public int rank { get; set; }
		/// <summary>
		/// An absent name decodes as null, so code that reads this must expect null; absent
		/// integers read as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"name")]
		public string name { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"score")]
		public int score { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"jobId")]
		public int jobId { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"clothing_c_id")]
		public int clothing_c_id { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"quality")]
		public int quality { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
