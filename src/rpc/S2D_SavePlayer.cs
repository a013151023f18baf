/*
 * Combines required scalars and a PlayerAllData with two repeated long lists; the scalars are
 * written even at their defaults. Fields 2, 4 and 5 match D2S_SavePlayer in number and type, and
 * field 3 is a string in both but is named account here and accountID there. The lists are created
 * with the object and are only readable, so senders fill them with Add and the deserializer
 * appends into them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2D_SavePlayer")]
	[Serializable]
	public class S2D_SavePlayer : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "serverID", DataFormat = DataFormat.TwosComplement)]
		public int serverID
		{
			get
			{
				return this._serverID;
			}
			set
			{
				this._serverID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "accountGuid", DataFormat = DataFormat.TwosComplement)]
		public long accountGuid
		{
			get
			{
				return this._accountGuid;
			}
			set
			{
				this._accountGuid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "account", DataFormat = DataFormat.Default)]
		public string account
		{
			get
			{
				return this._account;
			}
			set
			{
				this._account = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "accountName", DataFormat = DataFormat.Default)]
		public string accountName
		{
			get
			{
				return this._accountName;
			}
			set
			{
				this._accountName = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "playerGUID", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// Written as one length-delimited nested message under field 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "player", DataFormat = DataFormat.Default)]
		public PlayerAllData player
		{
			get
			{
				return this._player;
			}
			set
			{
				this._player = value;
			}
		}

		/// <summary>
		/// Unpacked, so each GUID gets its own field 7 key, and five GUIDs cost five keys plus five
		/// varints. needDeleteItems follows the same layout under field 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name = "needDeletePets", DataFormat = DataFormat.TwosComplement)]
		public List<long> needDeletePets
		{
			get
			{
				return this._needDeletePets;
			}
		}

		[global::ProtoBuf.ProtoMember(8, Name = "needDeleteItems", DataFormat = DataFormat.TwosComplement)]
		public List<long> needDeleteItems
		{
			get
			{
				return this._needDeleteItems;
			}
		}

		private int _serverID;

		private long _accountGuid;

		private string _account;

		private string _accountName;

		private long _playerGUID;

		private PlayerAllData _player;

		private readonly List<long> _needDeletePets = new List<long>();

		private readonly List<long> _needDeleteItems = new List<long>();

		private IExtension extensionObject;
	}
}
