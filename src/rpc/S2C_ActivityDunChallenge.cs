/*
 * Protobuf-net message whose only field, m_award, is a getter-only list of
 * ActivityDunChallengeAward messages. Each entry is written as its own field 1 element, and
 * decoding appends to the list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ActivityDunChallenge")]
	public partial class S2C_ActivityDunChallenge : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"m_award")]
		public List<ActivityDunChallengeAward> m_award { get; } = new List<ActivityDunChallengeAward>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
