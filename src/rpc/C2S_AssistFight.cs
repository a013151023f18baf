/*
 * Carries two required 64-bit GUIDs over protobuf-net. S2C_AssistFight nests FriendAssistFightRst
 * and SocietyPartnerAssistFightRst, which carry FriGuid and PartnerGuid again under the same
 * names.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "C2S_AssistFight")]
	[Serializable]
	public class C2S_AssistFight : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// TwosComplement writes a plain varint, so 300 takes two bytes but any negative value
		/// takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "FriGuid", DataFormat = DataFormat.TwosComplement)]
		public long FriGuid
		{
			get
			{
				return this._FriGuid;
			}
			set
			{
				this._FriGuid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get
			{
				return this._PartnerGuid;
			}
			set
			{
				this._PartnerGuid = value;
			}
		}

		private long _FriGuid;

		private long _PartnerGuid;

		private IExtension extensionObject;
	}
}
