/*
 * Defines the protobuf-net message contracts for team play: invitations and replies, team rosters,
 * kicking, leaving, auto-matching and cancelling it, per-role reward index choice, team boss drops
 * and extra rewards, recruiting, and joining a team by index. Each class is a property bag with no
 * logic. The serializer identifies members only by their ProtoMember tag numbers and formats, so
 * the Name strings and C# property names can change, but tags and encodings must match on both
 * ends. Every class implements IExtensible with its own extensionObject, so unknown fields read
 * from a peer are kept and written back out when the instance is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace rpc
{
	/// <summary>
	/// Invite payload with seven required fields tagged 1 to 7. Because each is IsRequired,
	/// protobuf-net writes it even when it holds its default, so zero ids or a zero currencyNum
	/// still appear on the wire.
	/// </summary>
	[Serializable, ProtoContract(Name=@"s2c_player_invite_team")]
	public class s2c_player_invite_team : IExtensible
	{
		private int _messageID;
		/// <summary>
		/// Tag 1 with the varint wire type gives the key byte (1 &lt;&lt; 3) | 0 = 0x08. A value of
		/// 300 then takes two bytes, 0xAC 0x02. Any negative value takes ten bytes, because
		/// TwosComplement sign-extends an int to 64 bits before encoding.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int messageID
		{
			get { return _messageID; }
			set { _messageID = value; }
		}
		
		private int _playerIdx;
		[ProtoMember(2, IsRequired = true, Name=@"playerIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int playerIdx
		{
			get { return _playerIdx; }
			set { _playerIdx = value; }
		}
		
		private string _playerName;
		/// <summary>
		/// Strings use the length-delimited wire type 2. The key is (3 &lt;&lt; 3) | 2 = 0x1A,
		/// followed by the UTF-8 byte count and then the bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		
		private int _chapterID;
		[ProtoMember(4, IsRequired = true, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int chapterID
		{
			get { return _chapterID; }
			set { _chapterID = value; }
		}
		
		private int _dungeonID;
		[ProtoMember(5, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dungeonID
		{
			get { return _dungeonID; }
			set { _dungeonID = value; }
		}
		
        private CurrencyType _currencyType;
        /// <summary>
        /// The enum is written as its numeric value under tag 6. Renumbering CurrencyType members
        /// changes what a peer decodes, even if the names stay the same.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"currencyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CurrencyType currencyType
		{
			get { return _currencyType; }
			set { _currencyType = value; }
		}
		
		private int _currencyNum;
		[ProtoMember(7, IsRequired = true, Name=@"currencyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int currencyNum
		{
			get { return _currencyNum; }
			set { _currencyNum = value; }
		}
		
		/// <summary>
		/// Stores fields read for this instance that match no ProtoMember tag here.
		/// GetExtensionObject creates the store lazily, only when createIfMissing is true, so it
		/// stays null for messages that carried nothing extra.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to an invite: the id at tag 1 and a yes/no at tag 2. A false accept is still sent,
	/// because the field is required.
	/// </summary>
	[Serializable, ProtoContract(Name=@"c2s_player_invite_team")]
	public class c2s_player_invite_team : IExtensible
	{
		private int _messageID;
		[ProtoMember(1, IsRequired = true, Name=@"messageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int messageID
		{
			get { return _messageID; }
			set { _messageID = value; }
		}
		
		private bool _accept;
		/// <summary>
		/// A bool is written as a one-byte varint, 0 or 1, after the key byte (2 &lt;&lt; 3) | 0 =
		/// 0x10. An accepted reply with messageID 5 therefore encodes as 0x08 0x05 0x10 0x01.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"accept", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool accept
		{
			get { return _accept; }
			set { _accept = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_player_reply_invite_team")]
	public class s2c_player_reply_invite_team : IExtensible
	{
		private int _MessageID;
		/// <summary>
		/// This property and Name differ in case from messageID in the other invite contracts. Only
		/// tag 1 and its varint format reach the wire, so the encodings are the same.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"MessageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MessageID
		{
			get { return _MessageID; }
			set { _MessageID = value; }
		}
		
		private bool _isOk;
		[ProtoMember(2, IsRequired = true, Name=@"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Roster entry used as the element type of s2c_team_member.members. All eight fields are
	/// required, so each entry writes every tag even for a zero level or quality.
	/// </summary>
	[Serializable, ProtoContract(Name=@"team_member")]
	public class team_member : IExtensible
	{
		private int _roleNo;
		[ProtoMember(1, IsRequired = true, Name=@"roleNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleNo
		{
			get { return _roleNo; }
			set { _roleNo = value; }
		}
		
		private int _roleIdx;
		[ProtoMember(2, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		
		private string _roleName;
		[ProtoMember(3, IsRequired = true, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		private ERoleJob _roleJob;
		/// <summary>
		/// ERoleJob goes out as its numeric value. Changing the enum's numbering changes how peers
		/// read every roster entry.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"roleJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ERoleJob roleJob
		{
			get { return _roleJob; }
			set { _roleJob = value; }
		}
		
		private int _level;
		[ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		private int _quality;
		[ProtoMember(6, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		
		private int _strengthenTime;
		[ProtoMember(7, IsRequired = true, Name=@"strengthenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int strengthenTime
		{
			get { return _strengthenTime; }
			set { _strengthenTime = value; }
		}
		
		private ClothingInfo _c_info;
		/// <summary>
		/// ClothingInfo is embedded as a length-delimited sub-message under key (8 &lt;&lt; 3) | 2
		/// = 0x42, prefixed by its encoded length. Its own tags form a separate numbering,
		/// independent of this class.
		/// </summary>
		[ProtoMember(8, IsRequired = true, Name=@"c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ClothingInfo c_info
		{
			get { return _c_info; }
			set { _c_info = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Team snapshot made of a team index, a leader role index and the roster. Nothing in this
	/// class ties headerRoleIdx to the roleIdx of any entry in members.
	/// </summary>
	[Serializable, ProtoContract(Name=@"s2c_team_member")]
	public class s2c_team_member : IExtensible
	{
		private int _teamIdx;
		[ProtoMember(1, IsRequired = true, Name=@"teamIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamIdx
		{
			get { return _teamIdx; }
			set { _teamIdx = value; }
		}
		
		private int _headerRoleIdx;
		[ProtoMember(2, IsRequired = true, Name=@"headerRoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int headerRoleIdx
		{
			get { return _headerRoleIdx; }
			set { _headerRoleIdx = value; }
		}
		
		/// <summary>
		/// Repeated field with no IsRequired. The list is readonly and getter-only, so protobuf-net
		/// adds decoded entries to this existing list. Deserializing into a reused instance appends
		/// to old members rather than replacing them. An empty list writes nothing and reads back
		/// as an empty, non-null list.
		/// </summary>
		private readonly List<team_member> _members = new List<team_member>();
		[ProtoMember(3, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<team_member> members
		{
			get { return _members; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A single required int at tag 1. With roleIdx 0 the whole message is the two bytes 0x08 0x00.
	/// </summary>
	[Serializable, ProtoContract(Name=@"c2s_kick_team_member")]
	public class c2s_kick_team_member : IExtensible
	{
		private int _roleIdx;
		[ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_kick_team_member")]
	public class s2c_kick_team_member : IExtensible
	{
		private EKickTeamMemberResult _result;
        /// <summary>
        /// The result enum and roleIdx are both required, so roleIdx is sent whatever the result
        /// value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EKickTeamMemberResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private int _roleIdx;
		[ProtoMember(2, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only a required string, so an empty headerName still costs two bytes: key 0x0A and
	/// length 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"s2c_role_by_kick")]
	public class s2c_role_by_kick : IExtensible
	{
		private string _headerName;
		[ProtoMember(1, IsRequired = true, Name=@"headerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string headerName
		{
			get { return _headerName; }
			set { _headerName = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, ProtoContract(Name=@"c2s_cancel_invite_player")]
	public class c2s_cancel_invite_player : IExtensible
	{
		private long _accountGUID;
		/// <summary>
		/// A long is encoded as a 64-bit varint, so an id at or above 2^63 as unsigned or any
		/// negative id takes ten bytes. It is never narrowed to int.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return _accountGUID; }
			set { _accountGUID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tags are numbered per message. Here accountGUID sits at tag 2, after isOk, while the request
	/// puts it at tag 1. Each class's numbering must be kept on its own.
	/// </summary>
	[Serializable, ProtoContract(Name=@"s2c_cancel_invite_player")]
	public class s2c_cancel_invite_player : IExtensible
	{
		private bool _isOk;
		[ProtoMember(1, IsRequired=true, Name=@"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		
		private long _accountGUID;
		[ProtoMember(2, IsRequired=true, Name=@"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long accountGUID
		{
			get { return _accountGUID; }
			set { _accountGUID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// No fields, so an instance serializes to zero bytes unless it holds extension data carried
	/// over from an earlier read.
	/// </summary>
	[Serializable, ProtoContract(Name=@"c2s_leave_team")]
	public class c2s_leave_team : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_leave_team")]
	public class s2c_leave_team : IExtensible
	{
		private bool _isOk;
		/// <summary>
		/// Required bool at tag 1, so a false result is still sent as 0x08 0x00 rather than
		/// omitted.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 组队自动匹配
	[Serializable, ProtoContract(Name=@"c2s_team_automatch")]
	public class c2s_team_automatch : IExtensible
	{
		/// <summary>
		/// chapterID and dungeonID are tags 1 and 2 here, not the tags 4 and 5 they use in
		/// s2c_player_invite_team. Tags are not shared across messages.
		/// </summary>
		private int _chapterID;
		[ProtoMember(1, IsRequired=true, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int chapterID
		{
			get { return _chapterID; }
			set { _chapterID = value; }
		}
		
		private int _dungeonID;
		[ProtoMember(2, IsRequired=true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dungeonID
		{
			get { return _dungeonID; }
			set { _dungeonID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_team_automatch")]
	public class s2c_team_automatch : IExtensible
	{
		private EAutoMatchTeamResult _result;
		/// <summary>
		/// The automatch outcome is required, while the dungeon-entry result beside it is optional.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EAutoMatchTeamResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private EEnterDungeonResult _canEnterDungeonResult;
		/// <summary>
		/// With IsRequired=false and a DefaultValue, protobuf-net skips tag 2 whenever the value
		/// equals EEDR_Unknown. A reply that sets only result encodes as the two bytes for tag 1.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"canEnterDungeonResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(EEnterDungeonResult.EEDR_Unknown)]
		public EEnterDungeonResult canEnterDungeonResult
		{
			get { return _canEnterDungeonResult; }
			set { _canEnterDungeonResult = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"C2S_TeamCancelAutomatch")]
	public class C2S_TeamCancelAutomatch : IExtensible
	{
		private int _dungeonID;
		/// <summary>
		/// Names only the dungeon. The tag-1 varint holds any int, so this class places no limit on
		/// the id.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dungeonID
		{
			get { return _dungeonID; }
			set { _dungeonID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_TeamCancelAutomatch")]
	public class S2C_TeamCancelAutomatch : IExtensible
	{
		private ECancelAutoMatchTeamResult _result;
		/// <summary>
		/// The cancel outcome enum is the sole required field, written as its numeric value under
		/// key 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ECancelAutoMatchTeamResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

// 选择奖励Idx

	[Serializable, ProtoContract(Name=@"c2s_select_reward_idx")]
	public class c2s_select_reward_idx : IExtensible
	{
		private int _rewardIdx;
		/// <summary>
		/// Required index at tag 1. Nothing here bounds it, so a negative index is encoded as a
		/// ten-byte varint rather than rejected.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"rewardIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardIdx
		{
			get { return _rewardIdx; }
			set { _rewardIdx = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_select_reward_idx")]
	public class s2c_select_reward_idx : IExtensible
	{
		private ESelectRewardIdxResult _result;
		/// <summary>
		/// The result at tag 1 and rewardIdx at tag 2 are both always written, so the index travels
		/// even when the result is not a success.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ESelectRewardIdxResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private int _rewardIdx;
		[ProtoMember(2, IsRequired=true, Name=@"rewardIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardIdx
		{
			get { return _rewardIdx; }
			set { _rewardIdx = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    // s2c_team_reward_idx里的每个component
	[Serializable, ProtoContract(Name=@"role_reward_idx")]
	public class role_reward_idx : IExtensible
	{
		private int _roleIdx;
		/// <summary>
		/// roleIdx at tag 1 and rewardIdx at tag 2 form one pair per element. Both are required, so
		/// a zero index is still written explicitly.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		
		private int _rewardIdx;
		[ProtoMember(2, IsRequired=true, Name=@"rewardIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardIdx
		{
			get { return _rewardIdx; }
			set { _rewardIdx = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_team_reward_idx")]
	public class s2c_team_reward_idx : IExtensible
	{
		/// <summary>
		/// Each element is written as its own length-delimited entry under key 0x0A. Reading
		/// appends to this readonly list, as with s2c_team_member.members. Nothing here stops two
		/// entries from carrying the same roleIdx.
		/// </summary>
		private readonly List<role_reward_idx> _members = new List<role_reward_idx>();
		[ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<role_reward_idx> members
		{
			get { return _members; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 组队boss掉落

	[Serializable, ProtoContract(Name=@"reward_idx_item")]
	public class reward_idx_item : IExtensible
	{
		private int _rewardIdx;
		/// <summary>
		/// Pairs a reward index with an item id. Both are required varints, so an entry for index 0
		/// and item 0 still encodes as four bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"rewardIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardIdx
		{
			get { return _rewardIdx; }
			set { _rewardIdx = value; }
		}
		
		private int _itemID;
		[ProtoMember(2, IsRequired=true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"s2c_team_boss_reward")]
	public class s2c_team_boss_reward : IExtensible
	{
		/// <summary>
		/// Repeated drop list under tag 1. An empty list writes no bytes, and each decoded entry is
		/// appended to this same instance.
		/// </summary>
		private readonly List<reward_idx_item> _items = new List<reward_idx_item>();
		[ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<reward_idx_item> items
		{
			get { return _items; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// boss额外掉落

	[Serializable, ProtoContract(Name=@"c2s_get_team_boss_extra_reward")]
	public class c2s_get_team_boss_extra_reward : IExtensible
	{
		/// <summary>
		/// No fields, so the message body is empty unless extension data was stored when an earlier
		/// instance was read.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"s2c_get_team_boss_extra_reward")]
	public class s2c_get_team_boss_extra_reward : IExtensible
	{
		private EBossExtraRewardResult _result;
		/// <summary>
		/// The result enum at tag 1 and itemID at tag 2 are both required, so itemID is sent even
		/// when the result carries no item.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EBossExtraRewardResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private int _itemID;
		[ProtoMember(2, IsRequired=true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"role_extra_reward")]
	public class role_extra_reward : IExtensible
	{
		/// <summary>
		/// One role and the item assigned to it. Both fields are required ints at tags 1 and 2.
		/// </summary>
		private int _roleIdx;
		[ProtoMember(1, IsRequired=true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		
		private int _itemID;
		[ProtoMember(2, IsRequired=true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"s2c_team_boss_extra_reward")]
	public class s2c_team_boss_extra_reward : IExtensible
	{
		/// <summary>
		/// Repeated entries under tag 1 with the same append-on-read behaviour as the other lists
		/// here. The order of entries on the wire follows the list order.
		/// </summary>
		private readonly List<role_extra_reward> _rewards = new List<role_extra_reward>();
		[ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<role_extra_reward> rewards
		{
			get { return _rewards; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"C2S_TeamBossRecruit")]
	public class C2S_TeamBossRecruit : IExtensible
	{
		private int _dungeonID;
		/// <summary>
		/// The only field, a required dungeon id at tag 1. With value 0 the message is 0x08 0x00.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dungeonID
		{
			get { return _dungeonID; }
			set { _dungeonID = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"S2C_RecruitResult")]
	public class S2C_RecruitResult : IExtensible
	{
		private ERecruitResult _result;
		/// <summary>
		/// The recruit outcome is written as its enum number under tag 1 and is always present.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ERecruitResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


    // 组队协议部分
	[Serializable, ProtoContract(Name=@"C2S_EnterTeam")]
	public class C2S_EnterTeam : IExtensible
	{
		private int _teamIdx;
		/// <summary>
		/// Required team index at tag 1. Nothing in this class ties it to the teamIdx sent in
		/// s2c_team_member.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"teamIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int teamIdx
		{
			get { return _teamIdx; }
			set { _teamIdx = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
