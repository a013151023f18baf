/*
 * Declares protobuf-net message contracts for account, player-name, rename, delete, load and save
 * traffic, with each property bound to a fixed wire tag through a ProtoMember attribute. Types
 * prefixed S2D_ and D2S_ pair up by suffix, and the D2S_ side repeats several S2D_ fields such as
 * clientID, serverAccountID, accountGUID and playerGUID. None of the classes hold logic. Scalar
 * fields are set by callers or by the deserializer, while repeated fields are read-only lists
 * filled in place. Every class implements IExtensible, so fields with tags it does not declare
 * survive a deserialize and re-serialize cycle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using rpc;
using ProtoBuf;

namespace rpc{
	/// <summary>
	/// Reply with a status flag, four required identity fields, optional account data and two
	/// repeated lists. Because fields 1 to 4 are required, they are written even when the value is
	/// false, 0 or an empty string.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_LoadAccountPlayerInfo")]
	public class D2S_LoadAccountPlayerInfo : global::ProtoBuf.IExtensible
	{
		private bool _isOk;
		private int _clientID;
		private int _serverAccountID;
		private string _account;
		/// <summary>
		/// The null initializer matches DefaultValue(null) on the property. When no account data is
		/// set, protobuf-net leaves tag 5 out of the message and a reader keeps null.
		/// </summary>
		private AccountData _accountData = null;
		/// <summary>
		/// This list is readonly and built with the object. protobuf-net adds decoded elements to
		/// it through the getter, so the property is never null and an absent tag 6 gives an empty
		/// list.
		/// </summary>
		private readonly List<PlayerBase> _playerBase = new List<PlayerBase>();
		private readonly List<ShopGoodsInfo> _shopGoodsInfo = new List<ShopGoodsInfo>();

		/// <summary>
		/// Tags 1 to 7 are the wire identity of these members. Renaming a property leaves the
		/// encoding unchanged, but changing or reusing a tag number changes how peers decode the
		/// message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return this._isOk; }
			set { this._isOk = value; }
		}
		
		/// <summary>
		/// TwosComplement writes the int as a plain varint. A value from 0 to 127 takes one byte
		/// after the tag, while a negative value such as -1 is sign-extended and takes ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"serverAccountID", DataFormat = DataFormat.TwosComplement)]
		public int serverAccountID
		{
			get { return this._serverAccountID; }
			set { this._serverAccountID = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name = @"account", DataFormat = DataFormat.Default)]
		public string account
		{
			get { return this._account; }
			set { this._account = value; }
		}

		/// <summary>
		/// IsRequired = false together with DefaultValue(null) makes this member optional, and the
		/// same pattern is used for every optional member below.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name = @"accountData", DataFormat = DataFormat.Default)]
		public AccountData accountData
		{
			get { return this._accountData; }
			set { this._accountData = value; }
		}
		/// <summary>
		/// A repeated field with no setter. Each PlayerBase is written as its own tag-6 entry, and
		/// on reading the entries are appended to the list from _playerBase.
		/// </summary>
		[ProtoMember(6, Name = @"playerBase", DataFormat = DataFormat.Default)]
		public List<PlayerBase> playerBase
		{
			get { return this._playerBase; }
		}

		[ProtoMember(7, Name = @"shopGoodsInfo", DataFormat = DataFormat.Default)]
		public List<ShopGoodsInfo> shopGoodsInfo
		{
			get { return this._shopGoodsInfo; }
		}

		/// <summary>
		/// Stores fields with undeclared tags that were met while decoding, so they are written
		/// back out on serialization. Extensible.GetExtensionObject creates this store only when
		/// createIfMissing is true; otherwise it may return null.
		/// </summary>
		private IExtension extensionObject;

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request carrying three required identifiers, all encoded as plain varints, so zeros are
	/// still written.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_loadAccountShare")]
	public class S2D_loadAccountShare : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private int _serverAccountID;
		/// <summary>
		/// The long is a varint as well: a GUID under 2^7 takes one byte, and negative values take
		/// ten bytes.
		/// </summary>
		private long _accountGUID;
		
		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"serverAccountID", DataFormat = DataFormat.TwosComplement)]
		public int serverAccountID
		{
			get { return this._serverAccountID; }
			set { this._serverAccountID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"accountGUID", DataFormat = DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return this._accountGUID; }
			set { this._accountGUID = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to the share load. isOk takes tag 1, so clientID, serverAccountID and accountGUID sit
	/// at tags 2, 3 and 4 here, one higher than in S2D_loadAccountShare. Each contract numbers its
	/// tags independently.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_loadAccountShare")]
	public class D2S_loadAccountShare : global::ProtoBuf.IExtensible
	{
		private bool _isOk;
		private int _clientID;
		private int _serverAccountID;
		private long _accountGUID;
		/// <summary>
		/// Optional and null by default, so a reply without share data carries no tag 5 and the
		/// reader sees null.
		/// </summary>
		private AccountShareData _shareData = null;

		[ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return this._isOk; }
			set { this._isOk = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"serverAccountID", DataFormat = DataFormat.TwosComplement)]
		public int serverAccountID
		{
			get { return this._serverAccountID; }
			set { this._serverAccountID = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"accountGUID", DataFormat = DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return this._accountGUID; }
			set { this._accountGUID = value; }
		}

		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name = @"shareData", DataFormat = DataFormat.Default)]
		public AccountShareData shareData
		{
			get { return this._shareData; }
			set { this._shareData = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Name-check request: the name, a required whyCheck reason and an optional long param.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_CheckPlayerName")]
	public class S2D_CheckPlayerName : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private int _serverAccountID;
		private string _name;
		/// <summary>
		/// The enum is sent as the varint of its underlying integer value.
		/// </summary>
		private ECheckPlayerFor _whyCheck;
		/// <summary>
		/// The initializer matches DefaultValue(default(long)). A param of 0 is not written, and a
		/// reader with no tag 5 keeps 0. A nonzero value such as 42 is written as tag 5.
		/// </summary>
		private long _param = default(long);
		
		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"serverAccountID", DataFormat = DataFormat.TwosComplement)]
		public int serverAccountID
		{
			get { return this._serverAccountID; }
			set { this._serverAccountID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name = @"whyCheck", DataFormat = DataFormat.TwosComplement)]
		public ECheckPlayerFor whyCheck
		{
			get { return this._whyCheck; }
			set { this._whyCheck = value; }
		}

		[DefaultValue(default(long))]
		[ProtoMember(5, IsRequired = false, Name = @"param", DataFormat = DataFormat.TwosComplement)]
		public long param
		{
			get { return this._param; }
			set { this._param = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to the name check. It repeats clientID, name, whyCheck and param but not
	/// serverAccountID, and adds a required result at tag 5. name is tag 3 in the request and tag 2
	/// here.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_CheckPlayerName")]
	public class D2S_CheckPlayerName : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private string _name;
		private ECheckPlayerFor _whyCheck;
		private long _param = default(long);
		/// <summary>
		/// Declared last but required, so it is always written, including when it holds the enum's
		/// zero value.
		/// </summary>
		private EDbOpResult _result;
		
		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"whyCheck", DataFormat = DataFormat.TwosComplement)]
		public ECheckPlayerFor whyCheck
		{
			get { return this._whyCheck; }
			set { this._whyCheck = value; }
		}

		[DefaultValue(default(long))]
		[ProtoMember(4, IsRequired = false, Name = @"param", DataFormat = DataFormat.TwosComplement)]
		public long param
		{
			get { return this._param; }
			set { this._param = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public EDbOpResult result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Rename request that identifies the player only by playerGUID. All three fields are required.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_RenamePlayer")]
	public class S2D_RenamePlayer : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private long _playerGUID;
		private string _newName;
		
		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"playerGUID", DataFormat = DataFormat.TwosComplement)]
		public long playerGUID
		{
			get { return this._playerGUID; }
			set { this._playerGUID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"newName", DataFormat = DataFormat.Default)]
		public string newName
		{
			get { return this._newName; }
			set { this._newName = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Rename reply. result takes tag 1, and the request's three fields follow at tags 2 to 4.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_RenamePlayer")]
	public class D2S_RenamePlayer : global::ProtoBuf.IExtensible
	{
		private EDbOpResult _result;
		private int _clientID;
		private long _playerGUID;
		private string _newName;
		
		[ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public EDbOpResult result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"playerGUID", DataFormat = DataFormat.TwosComplement)]
		public long playerGUID
		{
			get { return this._playerGUID; }
			set { this._playerGUID = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name = @"newName", DataFormat = DataFormat.Default)]
		public string newName
		{
			get { return this._newName; }
			set { this._newName = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Delete request with two required bool flags. Because they are required, a false flag is
	/// still written rather than omitted.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_DeletePlayer")]
	public class S2D_DeletePlayer : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private long _accountGUID;
		private long _playerGUID;
		private bool _resetAccount;
		private bool _removeFriend;
		
		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"accountGUID", DataFormat = DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return this._accountGUID; }
			set { this._accountGUID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"playerGUID", DataFormat = DataFormat.TwosComplement)]
		public long playerGUID
		{
			get { return this._playerGUID; }
			set { this._playerGUID = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"resetAccount", DataFormat = DataFormat.Default)]
		public bool resetAccount
		{
			get { return this._resetAccount; }
			set { this._resetAccount = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"removeFriend", DataFormat = DataFormat.Default)]
		public bool removeFriend
		{
			get { return this._removeFriend; }
			set { this._removeFriend = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Delete reply. It repeats clientID, accountGUID, playerGUID and resetAccount from
	/// S2D_DeletePlayer, has no removeFriend member, and adds isOk at tag 1.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_DeletePlayer")]
	public class D2S_DeletePlayer : global::ProtoBuf.IExtensible
	{
		private bool _isOk;
		private int _clientID;
		private long _accountGUID;
		private long _playerGUID;
		private bool _resetAccount;

		[ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return this._isOk; }
			set { this._isOk = value; }
		}
		[ProtoMember(2, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"accountGUID", DataFormat = DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return this._accountGUID; }
			set { this._accountGUID = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name = @"playerGUID", DataFormat = DataFormat.TwosComplement)]
		public long playerGUID
		{
			get { return this._playerGUID; }
			set { this._playerGUID = value; }
		}
		[ProtoMember(5, IsRequired = true, Name = @"resetAccount", DataFormat = DataFormat.Default)]
		public bool resetAccount
		{
			get { return this._resetAccount; }
			set { this._resetAccount = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Load-by-player-GUID request: a required guid and loadFor, plus an optional text param1.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_LoadPlayerByGUID")]
	public class S2D_LoadPlayerByGUID : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private long _guid;
		private ELoadPlayerFor _loadFor;
		/// <summary>
		/// string.Empty matches DefaultValue(""), so an empty param1 is left off the wire and the
		/// reader keeps "". A value such as "x" is written as tag 4.
		/// </summary>
		private string _param1 = string.Empty;

		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name = @"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		[ProtoMember(3, IsRequired = true, Name = @"loadFor", DataFormat = DataFormat.TwosComplement)]
		public ELoadPlayerFor loadFor
		{
			get { return this._loadFor; }
			set { this._loadFor = value; }
		}

		[DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"param1", DataFormat = DataFormat.Default)]
		public string param1
		{
			get { return this._param1; }
			set { this._param1 = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same tags, types and defaults as S2D_LoadPlayerByGUID, so the bytes of one decode cleanly as
	/// the other. Only the class the receiver chooses decides which kind of GUID guid holds.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_LoadPlayerByAccountGUID")]
	public class S2D_LoadPlayerByAccountGUID : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private long _guid;
		private ELoadPlayerFor _loadFor;
		private string _param1 = string.Empty;
		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name = @"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		[ProtoMember(3, IsRequired = true, Name = @"loadFor", DataFormat = DataFormat.TwosComplement)]
		public ELoadPlayerFor loadFor
		{
			get { return this._loadFor; }
			set { this._loadFor = value; }
		}

		[DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"param1", DataFormat = DataFormat.Default)]
		public string param1
		{
			get { return this._param1; }
			set { this._param1 = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Load reply. Only clientID at tag 1 and loadFor at tag 6 are required; every other member is
	/// optional with an initializer equal to its DefaultValue. loadFor and param1 have the same
	/// types as in both load requests, but different tag numbers.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_LoadPlayer")]
	public class D2S_LoadPlayer : global::ProtoBuf.IExtensible
	{
		private int _clientID;
		private string _account = string.Empty;
		/// <summary>
		/// default(int) matches DefaultValue(default(int)), so a serverAccountID of 0 is omitted
		/// and read back as 0.
		/// </summary>
		private int _serverAccountID = default(int);
		private string _playerName = string.Empty;
		private long _guid = default(long);
		private ELoadPlayerFor _loadFor;
		private string _param1 = string.Empty;
		/// <summary>
		/// Optional nested message that stays null unless set; a reply without it carries no tag 8.
		/// </summary>
		private PlayerAllData _player = null;

		[ProtoMember(1, IsRequired = true, Name = @"clientID", DataFormat = DataFormat.TwosComplement)]
		public int clientID
		{
			get { return this._clientID; }
			set { this._clientID = value; }
		}
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"account", DataFormat = DataFormat.Default)]
		public string account
		{
			get { return this._account; }
			set { this._account = value; }
		}
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"serverAccountID", DataFormat = DataFormat.TwosComplement)]
		public int serverAccountID
		{
			get { return this._serverAccountID; }
			set { this._serverAccountID = value; }
		}
		[DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return this._playerName; }
			set { this._playerName = value; }
		}

		[DefaultValue(default(long))]
		[ProtoMember(5, IsRequired = false, Name = @"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		[ProtoMember(6, IsRequired = true, Name = @"loadFor", DataFormat = DataFormat.TwosComplement)]
		public ELoadPlayerFor loadFor
		{
			get { return this._loadFor; }
			set { this._loadFor = value; }
		}

		[DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name = @"param1", DataFormat = DataFormat.Default)]
		public string param1
		{
			get { return this._param1; }
			set { this._param1 = value; }
		}

		[DefaultValue(null)]
		[ProtoMember(8, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
		public PlayerAllData player
		{
			get { return this._player; }
			set { this._player = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Two required longs, guid at tag 1 and uniqueID at tag 2. D2S_SaveAccount.pets uses it as its
	/// element type.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"IdPair")]
	public class IdPair : global::ProtoBuf.IExtensible
	{
		private long _guid;
		private long _uniqueID;
		
		[ProtoMember(1, IsRequired = true, Name = @"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return this._guid; }
			set { this._guid = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"uniqueID", DataFormat = DataFormat.TwosComplement)]
		public long uniqueID
		{
			get { return this._uniqueID; }
			set { this._uniqueID = value; }
		}

        /// <summary>
        /// Holds fields with undeclared tags between decode and encode, the same as extensionObject
        /// in the classes above.
        /// </summary>
        private IExtension extensionObject;

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nested message with one required AccountData and five repeated lists. The lists are readonly
	/// and never null, and an absent tag leaves the matching list empty.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"AccountAllData")]
	public class AccountAllData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has no initializer, so a new instance starts with null here even though tag 1 is
		/// required.
		/// </summary>
		private AccountData _accountData;
		/// <summary>
		/// Holds RoleData elements although the property is named petData; the element type is what
		/// decides the encoding.
		/// </summary>
		private readonly List<RoleData> _petData = new List<RoleData>();
		private readonly List<ItemData> _accountItemData = new List<ItemData>();
		private readonly List<ItemData> _petItemData = new List<ItemData>();
		private readonly List<MailData> _mailData = new List<MailData>();
		private readonly List<ShopGoodsInfo> _shopGoodsInfo = new List<ShopGoodsInfo>();

		[ProtoMember(1, IsRequired = true, Name = @"accountData", DataFormat = DataFormat.Default)]
		public AccountData accountData
		{
			get { return this._accountData; }
			set { this._accountData = value; }
		}
		[ProtoMember(2, Name = @"petData", DataFormat = DataFormat.Default)]
		public List<RoleData> petData
		{
			get { return this._petData; }
		}

		[ProtoMember(3, Name = @"accountItemData", DataFormat = DataFormat.Default)]
		public List<ItemData> accountItemData
		{
			get { return this._accountItemData; }
		}

		[ProtoMember(4, Name = @"petItemData", DataFormat = DataFormat.Default)]
		public List<ItemData> petItemData
		{
			get { return this._petItemData; }
		}

		[ProtoMember(5, Name = @"mailData", DataFormat = DataFormat.Default)]
		public List<MailData> mailData
		{
			get { return this._mailData; }
		}

		[ProtoMember(6, Name = @"shopGoodsInfo", DataFormat = DataFormat.Default)]
		public List<ShopGoodsInfo> shopGoodsInfo
		{
			get { return this._shopGoodsInfo; }
		}
		private IExtension extensionObject;

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Save request: a required serverID, the nested AccountAllData, and two lists of long ids
	/// under needDeletePets and needDeleteItems.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2D_SaveAccount")]
	public class S2D_SaveAccount : global::ProtoBuf.IExtensible
	{
		private int _serverID;
		/// <summary>
		/// Encoded as a length-prefixed nested message, so the whole AccountAllData graph,
		/// including all its lists, is written inside tag 2.
		/// </summary>
		private AccountAllData _accountAllData;

		private readonly List<long> _needDeletePets = new List<long>();
		private readonly List<long> _needDeleteItems = new List<long>();
		
		[ProtoMember(1, IsRequired = true, Name = @"serverID", DataFormat = DataFormat.TwosComplement)]
		public int serverID
		{
			get { return this._serverID; }
			set { this._serverID = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name = @"accountAllData", DataFormat = DataFormat.Default)]
		public AccountAllData accountAllData
		{
			get { return this._accountAllData; }
			set { this._accountAllData = value; }
		}
		/// <summary>
		/// Repeated long without IsPacked. Each id is written as its own tag-3 entry followed by a
		/// varint, so a list of three ids gives three tagged entries. A reader appends them in wire
		/// order.
		/// </summary>
		[ProtoMember(3, Name = @"needDeletePets", DataFormat = DataFormat.TwosComplement)]
		public List<long> needDeletePets
		{
			get { return this._needDeletePets; }
		}

		/// <summary>
		/// Same encoding as needDeletePets, under tag 4.
		/// </summary>
		[ProtoMember(4, Name = @"needDeleteItems", DataFormat = DataFormat.TwosComplement)]
		public List<long> needDeleteItems
		{
			get { return this._needDeleteItems; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Save reply: isOk, accountGUID and uniqueID are required, followed by four repeated lists.
	/// pets holds IdPair entries, and the other three lists hold plain longs.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"D2S_SaveAccount")]
	public class D2S_SaveAccount : global::ProtoBuf.IExtensible
	{
		private bool _isOk;
		private long _accountGUID;
		private long _uniqueID;
		/// <summary>
		/// Each IdPair is written as a length-prefixed nested message under tag 4, in list order.
		/// </summary>
		private readonly List<IdPair> _pets = new List<IdPair>();
		private readonly List<long> _deletedPets = new List<long>();
		/// <summary>
		/// Like the other long lists here, newItems is unpacked: one tag and varint per id.
		/// </summary>
		private readonly List<long> _newItems = new List<long>();
		private readonly List<long> _deletedItems = new List<long>();

		[ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return this._isOk; }
			set { this._isOk = value; }
		}
		[ProtoMember(2, IsRequired = true, Name = @"accountGUID", DataFormat = DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return this._accountGUID; }
			set { this._accountGUID = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name = @"uniqueID", DataFormat = DataFormat.TwosComplement)]
		public long uniqueID
		{
			get { return this._uniqueID; }
			set { this._uniqueID = value; }
		}
		/// <summary>
		/// No setter. Decoded IdPair entries are appended to the list created in _pets, so callers
		/// add to this list instead of replacing it.
		/// </summary>
		[ProtoMember(4, Name = @"pets", DataFormat = DataFormat.Default)]
		public List<IdPair> pets
		{
			get { return this._pets; }
		}

		/// <summary>
		/// deletedPets, newItems and deletedItems share one encoding: unpacked plain varints with
		/// one tagged entry per element. The tags are 5, 6 and 7.
		/// </summary>
		[ProtoMember(5, Name = @"deletedPets", DataFormat = DataFormat.TwosComplement)]
		public List<long> deletedPets
		{
			get { return this._deletedPets; }
		}

		[ProtoMember(6, Name = @"newItems", DataFormat = DataFormat.TwosComplement)]
		public List<long> newItems
		{
			get { return this._newItems; }
		}

		[ProtoMember(7, Name = @"deletedItems", DataFormat = DataFormat.TwosComplement)]
		public List<long> deletedItems
		{
			get { return this._deletedItems; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
