/*
 * Serializes one required long, m_FriGuid. Unknown fields read along with it are kept in
 * extensionObject, so they survive being serialized again.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "C2S_FriendAssistFight")]
	[Serializable]
	public class C2S_FriendAssistFight : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Written even when 0, because IsRequired is set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "m_FriGuid", DataFormat = DataFormat.TwosComplement)]
		public long m_FriGuid
		{
			get
			{
				return this._m_FriGuid;
			}
			set
			{
				this._m_FriGuid = value;
			}
		}

		private long _m_FriGuid;

		private IExtension extensionObject;
	}
}
