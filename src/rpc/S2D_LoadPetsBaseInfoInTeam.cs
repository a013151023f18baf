/*
 * Holds two required long GUIDs. D2S_LoadPetsBaseInfoInTeam repeats both alongside an isOk flag
 * and optional pets, but at field numbers 2 and 3 instead of 1 and 2.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2D_LoadPetsBaseInfoInTeam")]
	[Serializable]
	public class S2D_LoadPetsBaseInfoInTeam : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Written as plain varint longs: a GUID of 1 takes one byte after its key, and a negative
		/// one takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requesterPlayerGUID", DataFormat = DataFormat.TwosComplement)]
		public long requesterPlayerGUID
		{
			get
			{
				return this._requesterPlayerGUID;
			}
			set
			{
				this._requesterPlayerGUID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "playerGUID", DataFormat = DataFormat.TwosComplement)]
		public long playerGUID
		{
			get
			{
				return this._playerGUID;
			}
			set
			{
				this._playerGUID = value;
			}
		}

		private long _requesterPlayerGUID;

		private long _playerGUID;

		private IExtension extensionObject;
	}
}
