/*
 * Protobuf-net contract carrying a repeated list of SocietyScoreRank entries and one separate
 * SocietyScoreRank, mySociety, so both use the same nested contract.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyScoreRank")]
	public partial class S2C_SocietyScoreRank : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"ranks")]
		public List<SocietyScoreRank> ranks { get; } = new List<SocietyScoreRank>();
		/// <summary>
		/// Null when field 2 is absent, whereas ranks above is never null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"mySociety")]
		public SocietyScoreRank mySociety { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
