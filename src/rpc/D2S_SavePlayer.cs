/*
 * Mixes required scalars, optional IdPair references and repeated lists. Scalars are written even
 * at their defaults, and null IdPair members are left off. Each list is created with the object
 * and exposed only through a getter, so callers fill it with Add and the deserializer appends into
 * that same instance. Fields 2 to 5 line up in number and wire type with S2D_SavePlayer, though
 * field 3 is named accountID here and account there.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace rpc
{
	[ProtoContract(Name = "D2S_SavePlayer")]
	[Serializable]
	public class D2S_SavePlayer : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required, so false is still sent.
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

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "accountID", DataFormat = DataFormat.Default)]
		public string accountID
		{
			get
			{
				return this._accountID;
			}
			set
			{
				this._accountID = value;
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
		/// With DefaultValue(null), a null account is skipped when writing and stays null after a
		/// read that lacks field 6.
		/// </summary>
		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "account", DataFormat = DataFormat.Default)]
		public IdPair account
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

		/// <summary>
		/// Each IdPair becomes its own field 7 entry, and an empty list writes nothing. With no
		/// setter, the list is never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name = "pets", DataFormat = DataFormat.Default)]
		public List<IdPair> pets
		{
			get
			{
				return this._pets;
			}
		}

		/// <summary>
		/// Same rule as account: a null player is skipped on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "player", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public IdPair player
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

		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "mainRole", DataFormat = DataFormat.Default)]
		public IdPair mainRole
		{
			get
			{
				return this._mainRole;
			}
			set
			{
				this._mainRole = value;
			}
		}

		/// <summary>
		/// Not packed, so every GUID is written with its own field 10 key; three entries cost three
		/// keys plus three varints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, Name = "deletedPets", DataFormat = DataFormat.TwosComplement)]
		public List<long> deletedPets
		{
			get
			{
				return this._deletedPets;
			}
		}

		/// <summary>
		/// newItems and deletedItems follow the same unpacked varint layout as deletedPets, under
		/// fields 11 and 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name = "newItems", DataFormat = DataFormat.TwosComplement)]
		public List<long> newItems
		{
			get
			{
				return this._newItems;
			}
		}

		[global::ProtoBuf.ProtoMember(12, Name = "deletedItems", DataFormat = DataFormat.TwosComplement)]
		public List<long> deletedItems
		{
			get
			{
				return this._deletedItems;
			}
		}

		private bool _isOk;

		private long _accountGuid;

		private string _accountID;

		private string _accountName;

		private long _playerGUID;

		private IdPair _account;

		/// <summary>
		/// Readonly and initialized here so the getter-only pets property always has a list to
		/// return and to fill.
		/// </summary>
		private readonly List<IdPair> _pets = new List<IdPair>();

		private IdPair _player;

		private IdPair _mainRole;

		private readonly List<long> _deletedPets = new List<long>();

		private readonly List<long> _newItems = new List<long>();

		private readonly List<long> _deletedItems = new List<long>();

		private IExtension extensionObject;
	}
}
