/*
 * Carries one required string, playerName. S2C_RemoveFriendInFormation carries the same name as
 * its field 2, beside an isOk flag.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "C2S_RemoveFriendInFormation")]
	[Serializable]
	public class C2S_RemoveFriendInFormation : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Written as length-prefixed UTF-8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "playerName", DataFormat = DataFormat.Default)]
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

		private string _playerName;

		private IExtension extensionObject;
	}
}
