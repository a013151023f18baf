/*
 * Protobuf-net contract bundling a list of role guids, an int fight capacity, two nested info
 * messages and map and bgm strings, each under its own field number.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SnowmanOpenInfo")]
	public partial class S2C_SnowmanOpenInfo : IExtensible
	{
		/// <summary>
		/// Getter-only and created empty, so decoding appends the repeated entries in place and the
		/// list is never null, even when no guid arrives.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"roleGuid")]
		public List<long> roleGuid { get; } = new List<long>();
		[ProtoMember(2, IsRequired = false, Name=@"fightCapacity")]
		public int fightCapacity { get; set; }
		/// <summary>
		/// The nested messages and the strings below stay null when their field is absent from the
		/// payload.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"baseInfo")]
		public S2C_SnowmanBaseInfo baseInfo { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"showInfo")]
		public S2C_SnowmanActorShowInfo showInfo { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"map")]
		public string map { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"bgm")]
		public string bgm { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
