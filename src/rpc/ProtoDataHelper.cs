/*
 * Defines protobuf-net message contracts for two families of messages, one prefixed WorldBoss and
 * one prefixed CashCow, most of them a C2S class paired with an S2C class of the same suffix. Each
 * class is a plain property bag: protobuf-net maps properties onto the wire by their ProtoMember
 * tag numbers, so the tag fixes the encoding, not the declaration order. Several responses nest
 * other contracts, for example S2C_WorldBossRuleInfo holds a list of S2C_WorldBossRankRewardInfo
 * and S2C_CashCowOpenInfo embeds S2C_CashCowBaseInfo. Every class implements IExtensible through
 * an identical lazily created extension field that keeps fields the contract does not declare.
 */
using System;
using System.Collections.Generic;

namespace rpc
{
	/// <summary>
	/// Has no members of its own, so an instance serializes to an empty payload unless unknown
	/// fields were captured in its extension object. Nothing in the bytes tells it apart from the
	/// other empty requests in this namespace.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossActorShowInfo")]
	[global::System.Serializable]
	public class C2S_WorldBossActorShowInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts null and is created by Extensible.GetExtensionObject only when asked with
		/// createIfMissing true, as happens when the deserializer meets a tag this contract does
		/// not declare. Those unknown bytes are kept here and written back out when the object is
		/// serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through an IExtensible reference.
		/// Passing the field by ref lets the library store a newly created extension in this
		/// instance rather than in a copy.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossActorShowInfo")]
	[global::System.Serializable]
	public class S2C_WorldBossActorShowInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created with the object and never replaced, so showInfos is never null. Because the
		/// property has no setter, protobuf-net fills it by adding elements, and merging into an
		/// already populated instance appends to the existing entries instead of replacing them.
		/// </summary>
		private readonly System.Collections.Generic.List<rpc.WorldBossActorShowInfo> _showInfos = new System.Collections.Generic.List<rpc.WorldBossActorShowInfo>();
		/// <summary>
		/// Repeated field 1 of nested messages, written as one length-delimited entry per element.
		/// An empty list writes no bytes at all, so the receiver cannot tell it from an absent
		/// field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"showInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.WorldBossActorShowInfo> showInfos
		{
			get { return _showInfos; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossRankRewardInfo")]
	[global::System.Serializable]
	public class C2S_WorldBossRankRewardInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backs the only field of this request, so the whole payload is the rank varint plus its
		/// key byte.
		/// </summary>
		private int _rank;
		/// <summary>
		/// TwosComplement is plain varint encoding: rank 5 becomes key byte 0x08 (tag 1, wire type
		/// 0) followed by 0x05. A negative rank takes ten bytes, because the int is sign-extended
		/// to 64 bits before encoding. IsRequired makes protobuf-net write the field even when it
		/// holds the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossRankRewardInfo")]
	[global::System.Serializable]
	public class S2C_WorldBossRankRewardInfo : global::ProtoBuf.IExtensible
	{
		private int _rank;
		/// <summary>
		/// Readonly and initialized inline like the other lists here, so callers add rewards to it
		/// rather than assign a new list.
		/// </summary>
		private readonly System.Collections.Generic.List<rpc.RewardObject> _rewardObjs = new System.Collections.Generic.List<rpc.RewardObject>();
		[global::ProtoBuf.ProtoMember(2, Name = @"rewardObjs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.RewardObject> rewardObjs
		{
			get { return _rewardObjs; }
		}

		/// <summary>
		/// Tag numbers, not source order, decide the layout, and protobuf-net writes members in
		/// ascending tag order. So rank (tag 1) precedes rewardObjs (tag 2) in the bytes, even
		/// though rewardObjs is declared first.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossRuleInfo")]
	[global::System.Serializable]
	public class C2S_WorldBossRuleInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossRuleInfo")]
	[global::System.Serializable]
	public class S2C_WorldBossRuleInfo : global::ProtoBuf.IExtensible
	{
		private readonly System.Collections.Generic.List<int> _bestPeriod = new System.Collections.Generic.List<int>();
		/// <summary>
		/// Holds complete S2C_WorldBossRankRewardInfo messages, so that response type doubles as a
		/// list element under tag 7. Each element carries its own rank and its own reward list.
		/// </summary>
		private readonly System.Collections.Generic.List<rpc.S2C_WorldBossRankRewardInfo> _rankRewards = new System.Collections.Generic.List<rpc.S2C_WorldBossRankRewardInfo>();
		private int _dealRankHour;
		private int _dealTimesHour;
		private float _bestPeriodAttackCoefficient;
		private int _attackTimes;
		private int _attackTimesCd;
		/// <summary>
		/// IsRequired here and on the other scalar fields means a zero hour is still written, so a
		/// value of 0 is sent explicitly rather than left out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dealRankHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dealRankHour
		{
			get { return _dealRankHour; }
			set { _dealRankHour = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"dealTimesHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dealTimesHour
		{
			get { return _dealTimesHour; }
			set { _dealTimesHour = value; }
		}
		/// <summary>
		/// Repeated ints without IsPacked are written as one key-value pair per element. For
		/// example, values 10 and 20 become 0x18 0x0A 0x18 0x14: tag 3 with wire type 0 before each
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = @"bestPeriod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> bestPeriod
		{
			get { return _bestPeriod; }
		}
	
		/// <summary>
		/// Floats use a fixed 32-bit encoding whatever their value. The key is 0x25 (tag 4, wire
		/// type 5), followed by four little-endian bytes, so the field always costs five bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"bestPeriodAttackCoefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float bestPeriodAttackCoefficient
		{
			get { return _bestPeriodAttackCoefficient; }
			set { _bestPeriodAttackCoefficient = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackTimes
		{
			get { return _attackTimes; }
			set { _attackTimes = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"attackTimesCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackTimesCd
		{
			get { return _attackTimesCd; }
			set { _attackTimesCd = value; }
		}
		/// <summary>
		/// Tag 7 is the highest in this class, so the reward entries come last in the serialized
		/// bytes, after every scalar field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name = @"rankRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.S2C_WorldBossRankRewardInfo> rankRewards
		{
			get { return _rankRewards; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossOpenInfo")]
	[global::System.Serializable]
	public class C2S_WorldBossOpenInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossOpenInfo")]
	[global::System.Serializable]
	public class S2C_WorldBossOpenInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Longs in TwosComplement are varints too, so a small positive guid takes few bytes while
		/// any negative value takes ten.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _roleGuid = new System.Collections.Generic.List<long>();
		private int _fightCapacity;
		/// <summary>
		/// Starts null and stays null unless it is assigned or a tag 3 entry is read. When it is
		/// read, protobuf-net creates the object and fills it from the length-prefixed sub-message.
		/// </summary>
		private rpc.S2C_WorldBossBaseInfo _baseInfo;
		/// <summary>
		/// Reuses the S2C_WorldBossActorShowInfo response type as a nested message, so its
		/// showInfos list arrives inside this payload under tag 4.
		/// </summary>
		private rpc.S2C_WorldBossActorShowInfo _showInfo;
		private string _map;
		private string _bgm;
		private int _attackTimes;
		private int _attackTimesCd;
		[global::ProtoBuf.ProtoMember(1, Name = @"roleGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> roleGuid
		{
			get { return _roleGuid; }
		}
	
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightCapacity
		{
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		/// <summary>
		/// If tag 3 appears more than once while reading, protobuf merges the occurrences into one
		/// object: scalars take the later value and lists are concatenated.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public rpc.S2C_WorldBossBaseInfo baseInfo
		{
			get { return _baseInfo; }
			set { _baseInfo = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"showInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public rpc.S2C_WorldBossActorShowInfo showInfo
		{
			get { return _showInfo; }
			set { _showInfo = value; }
		}
		/// <summary>
		/// Strings go out as wire type 2: key 0x2A (tag 5), then a varint byte length and the UTF-8
		/// bytes. The length counts bytes, not characters, so a two-character string of three-byte
		/// characters has length 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"map", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string map
		{
			get { return _map; }
			set { _map = value; }
		}
		/// <summary>
		/// Encoded like map but with key 0x32, since (6 &lt;&lt; 3) | 2 is 50.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"bgm", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string bgm
		{
			get { return _bgm; }
			set { _bgm = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackTimes
		{
			get { return _attackTimes; }
			set { _attackTimes = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"attackTimesCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackTimesCd
		{
			get { return _attackTimesCd; }
			set { _attackTimesCd = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossFight")]
	[global::System.Serializable]
	public class C2S_WorldBossFight : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossPlayFight")]
	[global::System.Serializable]
	public class S2C_WorldBossPlayFight : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// bossGuid and bossMaxHp are independent repeated fields, and nothing in this class keeps
		/// their lengths equal.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _bossGuid = new System.Collections.Generic.List<long>();
		private readonly System.Collections.Generic.List<float> _bossMaxHp = new System.Collections.Generic.List<float>();
		private rpc.s2c_player_dungeon_rewards_info _rewardInfos;
		[global::ProtoBuf.ProtoMember(1, Name = @"bossGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> bossGuid
		{
			get { return _bossGuid; }
		}
	
		/// <summary>
		/// Each unpacked float element costs five bytes: key 0x15 (tag 2, wire type 5) plus four
		/// bytes. Three boss entries therefore take fifteen bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"bossMaxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public System.Collections.Generic.List<float> bossMaxHp
		{
			get { return _bossMaxHp; }
		}
	
		/// <summary>
		/// Tag 3 holds a nested rpc.s2c_player_dungeon_rewards_info message. IsRequired asks
		/// protobuf-net to write it even when it would otherwise be treated as default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"rewardInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public rpc.s2c_player_dungeon_rewards_info rewardInfos
		{
			get { return _rewardInfos; }
			set { _rewardInfos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossShowActor")]
	[global::System.Serializable]
	public class C2S_WorldBossShowActor : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Used as the element type of S2C_WorldBossTimesRewardInfo.rewards. Each cell pairs three int
	/// fields with its own list of RewardObject.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"WorldBossTimesRewardCellInfo")]
	[global::System.Serializable]
	public class WorldBossTimesRewardCellInfo : global::ProtoBuf.IExtensible
	{
		private readonly System.Collections.Generic.List<rpc.RewardObject> _rewardObjs = new System.Collections.Generic.List<rpc.RewardObject>();
		private int _title;
		private int _content;
		private int _condition;
		/// <summary>
		/// Declared first but tagged 4, so the rewards come after title, content and condition on
		/// the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name = @"rewardObjs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.RewardObject> rewardObjs
		{
			get { return _rewardObjs; }
		}

		/// <summary>
		/// title, content and condition are all required varints, so each cell always writes at
		/// least three key-value pairs, even when every value is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int title
		{
			get { return _title; }
			set { _title = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int content
		{
			get { return _content; }
			set { _content = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int condition
		{
			get { return _condition; }
			set { _condition = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossTimesRewardInfo")]
	[global::System.Serializable]
	public class C2S_WorldBossTimesRewardInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossTimesRewardInfo")]
	[global::System.Serializable]
	public class S2C_WorldBossTimesRewardInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Filled by appending like the other get-only lists here, and written under tag 2, after
		/// dealTimesHour.
		/// </summary>
		private readonly System.Collections.Generic.List<rpc.WorldBossTimesRewardCellInfo> _rewards = new System.Collections.Generic.List<rpc.WorldBossTimesRewardCellInfo>();
		private int _dealTimesHour;
		[global::ProtoBuf.ProtoMember(2, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.WorldBossTimesRewardCellInfo> rewards
		{
			get { return _rewards; }
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dealTimesHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dealTimesHour
		{
			get { return _dealTimesHour; }
			set { _dealTimesHour = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossGetTimesReward")]
	[global::System.Serializable]
	public class C2S_WorldBossGetTimesReward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The request's only field. The response class S2C_WorldBossGetTimesReward declares the
		/// same tag 1 and name for its own index.
		/// </summary>
		private int _index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossGetTimesReward")]
	[global::System.Serializable]
	public class S2C_WorldBossGetTimesReward : global::ProtoBuf.IExtensible
	{
		private int _index;
		/// <summary>
		/// Holds RewardObject entries under tag 2. Deserializing into a fresh instance starts this
		/// list empty.
		/// </summary>
		private readonly System.Collections.Generic.List<rpc.RewardObject> _rewardObjs = new System.Collections.Generic.List<rpc.RewardObject>();
		[global::ProtoBuf.ProtoMember(2, Name = @"rewardObjs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.RewardObject> rewardObjs
		{
			get { return _rewardObjs; }
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossRankInfo")]
	[global::System.Serializable]
	public class C2S_WorldBossRankInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossRankInfo")]
	[global::System.Serializable]
	public class S2C_WorldBossRankInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Written after myRank, since myRank holds tag 1 and infos tag 2.
		/// </summary>
		private readonly System.Collections.Generic.List<rpc.WorldBossRankInfo> _infos = new System.Collections.Generic.List<rpc.WorldBossRankInfo>();
		/// <summary>
		/// Required varint, so a myRank of 0 is still written explicitly. Negative values cost ten
		/// bytes.
		/// </summary>
		private int _myRank;
		[global::ProtoBuf.ProtoMember(2, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<rpc.WorldBossRankInfo> infos
		{
			get { return _infos; }
		}
	
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myRank
		{
			get { return _myRank; }
			set { _myRank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossUpdateFormation")]
	[global::System.Serializable]
	public class C2S_WorldBossUpdateFormation : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Populated by adding guids to the existing list. Reusing one instance for a second
		/// request keeps the earlier guids unless the list is cleared first.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _guids = new System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name = @"guids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> guids
		{
			get { return _guids; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossUpdateFormation")]
	[global::System.Serializable]
	public class S2C_WorldBossUpdateFormation : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This class and S2C_WorldBossFightCapacity encode identically: a single required varint
		/// under tag 1. The same bytes therefore deserialize into either type.
		/// </summary>
		private int _fightCapacity;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightCapacity
		{
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossFightCapacity")]
	[global::System.Serializable]
	public class C2S_WorldBossFightCapacity : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossFightCapacity")]
	[global::System.Serializable]
	public class S2C_WorldBossFightCapacity : global::ProtoBuf.IExtensible
	{
		private int _fightCapacity;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightCapacity
		{
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_WorldBossCheckData")]
	[global::System.Serializable]
	public class C2S_WorldBossCheckData : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Like its request counterpart, this response declares no fields, so its payload is empty
	/// apart from any captured extension data.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"S2C_WorldBossCheckData")]
	[global::System.Serializable]
	public class S2C_WorldBossCheckData : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_CashCowCantAccess")]
	[global::System.Serializable]
	public class S2C_CashCowCantAccess : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The enum is written as the varint of its underlying integer value under tag 1.
		/// IsRequired keeps the zero-valued member on the wire as well.
		/// </summary>
		private rpc.CashCowCantAccessReason _reason;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public rpc.CashCowCantAccessReason reason
		{
			get { return _reason; }
			set { _reason = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_CashCowRuleInfo")]
	[global::System.Serializable]
	public class C2S_CashCowRuleInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_CashCowRuleInfo")]
	[global::System.Serializable]
	public class S2C_CashCowRuleInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both fields are required varints at tags 1 and 2, so this message always serializes to
		/// at least four bytes.
		/// </summary>
		private int _dealAttackTimesHour;
		private int _attackTimes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dealAttackTimesHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dealAttackTimesHour
		{
			get { return _dealAttackTimesHour; }
			set { _dealAttackTimesHour = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackTimes
		{
			get { return _attackTimes; }
			set { _attackTimes = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_CashCowBaseInfo")]
	[global::System.Serializable]
	public class C2S_CashCowBaseInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_CashCowBaseInfo")]
	[global::System.Serializable]
	public class S2C_CashCowBaseInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Although the name reads like a yes/no value, the field is a float sent as a fixed 32
		/// bits under key 0x0D, so any float value can arrive, not only 0 or 1.
		/// </summary>
		private float _nowIsBestPeriod;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nowIsBestPeriod", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float nowIsBestPeriod
		{
			get { return _nowIsBestPeriod; }
			set { _nowIsBestPeriod = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"C2S_CashCowOpenInfo")]
	[global::System.Serializable]
	public class C2S_CashCowOpenInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[ProtoBuf.ProtoContract(Name = @"S2C_CashCowOpenInfo")]
	[global::System.Serializable]
	public class S2C_CashCowOpenInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Get-only and readonly like the other lists, so roleGuid and treeIds are filled by
		/// appending and never come back null.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _roleGuid = new System.Collections.Generic.List<long>();
		/// <summary>
		/// Repeated ints under tag 2, written one key-value pair per element because IsPacked is
		/// not set.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _treeIds = new System.Collections.Generic.List<int>();
		private int _fightCapacity;
		private string _map;
		private string _bgm;
		private int _attackTimes;
		/// <summary>
		/// Nested S2C_CashCowBaseInfo under tag 7. It is written last and, like the other nested
		/// fields, stays null until it is assigned or read.
		/// </summary>
		private rpc.S2C_CashCowBaseInfo _baseInfo;
		
		[global::ProtoBuf.ProtoMember(1, Name = @"roleGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> roleGuid
		{
			get { return _roleGuid; }
		}
	
		[global::ProtoBuf.ProtoMember(2, Name = @"treeIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> treeIds
		{
			get { return _treeIds; }
		}
	
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fightCapacity
		{
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"map", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string map
		{
			get { return _map; }
			set { _map = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"bgm", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string bgm
		{
			get { return _bgm; }
			set { _bgm = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackTimes
		{
			get { return _attackTimes; }
			set { _attackTimes = value; }
		}
		/// <summary>
		/// When reading, a tag 7 that appears more than once is merged into the same object. The
		/// float inside then takes the value from the later occurrence.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public rpc.S2C_CashCowBaseInfo baseInfo
		{
			get { return _baseInfo; }
			set { _baseInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
