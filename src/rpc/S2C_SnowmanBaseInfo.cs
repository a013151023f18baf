/*
 * Declares a protobuf-net message with two float fields, an int attackTimes and a repeated int
 * list monsterTemplateIds, on tags 1 to 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SnowmanBaseInfo")]
	public partial class S2C_SnowmanBaseInfo : IExtensible
	{
		/// <summary>
		/// Because it is declared float, it encodes as a fixed 32-bit value rather than a varint.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"nowIsBestPeriod")]
		public float nowIsBestPeriod { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"attackTimes")]
		public int attackTimes { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"active")]
		public float active { get; set; }
		/// <summary>
		/// These are unpacked repeated ints, each written with its own tag.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"monsterTemplateIds")]
		public List<int> monsterTemplateIds { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
