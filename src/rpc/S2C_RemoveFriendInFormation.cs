/*
 * Combines a required isOk flag with the playerName also carried by C2S_RemoveFriendInFormation,
 * where it is field 1 rather than 2.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2C_RemoveFriendInFormation")]
	[Serializable]
	public class S2C_RemoveFriendInFormation : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required, so a false isOk still takes two bytes on the wire: key 0x08 and value 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get
			{
				return this._isOk;
			}
			set
			{
				this._isOk = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get
			{
				return this._playerName;
			}
			set
			{
				this._playerName = value;
			}
		}

		private bool _isOk;

		private string _playerName;

		private IExtension extensionObject;
	}
}
