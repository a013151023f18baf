/*
 * Declares the protobuf-net message contracts for society data: member and message-board records,
 * join requests, partner publish and receive records, and the partner entry, plus the request and
 * reply pair for fetching the society list and an empty info request. Each class keeps plain
 * backing fields behind properties. protobuf-net finds the properties through their ProtoMember
 * attributes and writes or reads them by tag number. Nested classes travel as length-delimited
 * submessages inside their parents. Every class implements IExtensible, so fields this contract
 * does not know are kept and written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace rpc
{
	/// <summary>
	/// Member record. Tags 1–9 and 13–15 are required, so protobuf-net writes them even when they
	/// hold 0, false or an empty value. Tag 10 is an optional repeated list. Tags 11 and 12 are not
	/// used, and data arriving under them lands in the extension object rather than in a property.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Society_Member")]
	public class Society_Member : IExtensible
	{
		private long _MemGuid;
		private string _MemAccount;
		private string _MemName;
		private int _EnterTime;
		private int _Profession;
		private int _Job;
		private int _mLevel;
		private bool _IsOnline;
		private int _LogOutTime;
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net fills it by adding to this
		/// instance. Merging into an object that already holds messages appends to them instead of
		/// replacing them. The list is never null.
		/// </summary>
		private readonly List<SocietyMemberMsg> _msg = new List<SocietyMemberMsg>();
		private ClothingInfo _c_Info = null;
		private int _quality = 0;
		private int _VipLevel = 0;
	
		/// <summary>
		/// Holds any fields read from the wire whose tags have no ProtoMember here, so they can be
		/// written back out when the object is serialized again. It stays null until protobuf-net
		/// asks for it with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
	
		public Society_Member() {}
		/// <summary>
		/// Hands the lazily created extension store to protobuf-net through the shared Extensible
		/// helper. The reference is passed by ref so the helper can assign the new store into this
		/// field the first time createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// TwosComplement writes the value as a plain varint, with key byte (1&lt;&lt;3)|0 = 0x08.
		/// A value of 300 takes two bytes (0xAC 0x02), and any negative number takes ten, because
		/// the sign bits fill the whole 64-bit varint.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"MemGuid", DataFormat = DataFormat.TwosComplement)]
		public long MemGuid
		{
			get { return _MemGuid; }
			set { _MemGuid = value; }
		}

		/// <summary>
		/// DataFormat.Default on a string gives a length-prefixed UTF-8 field. Renaming the
		/// property or its Name text does not change the bytes, because only the tag number 2 goes
		/// on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"MemAccount", DataFormat = DataFormat.Default)]
		public string MemAccount
		{
			get { return _MemAccount; }
			set { _MemAccount = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"MemName", DataFormat = DataFormat.Default)]
		public string MemName
		{
			get { return _MemName; }
			set { _MemName = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"EnterTime", DataFormat = DataFormat.TwosComplement)]
		public int EnterTime
		{
			get { return _EnterTime; }
			set { _EnterTime = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"Profession", DataFormat = DataFormat.TwosComplement)]
		public int Profession
		{
			get { return _Profession; }
			set { _Profession = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"Job", DataFormat = DataFormat.TwosComplement)]
		public int Job
		{
			get { return _Job; }
			set { _Job = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"mLevel", DataFormat = DataFormat.TwosComplement)]
		public int mLevel
		{
			get { return _mLevel; }
			set { _mLevel = value; }
		}

		/// <summary>
		/// A bool with the default format goes out as a varint of 0 or 1. Being required, false is
		/// still written explicitly.
		/// </summary>
		[ProtoMember(8, IsRequired = true, Name = @"IsOnline", DataFormat = DataFormat.Default)]
		public bool IsOnline
		{
			get { return _IsOnline; }
			set { _IsOnline = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"LogOutTime", DataFormat = DataFormat.TwosComplement)]
		public int LogOutTime
		{
			get { return _LogOutTime; }
			set { _LogOutTime = value; }
		}

		/// <summary>
		/// Each SocietyMemberMsg item is written as its own tag-10 length-delimited entry with key
		/// (10&lt;&lt;3)|2 = 0x52. An empty list writes nothing at all.
		/// </summary>
		[ProtoMember(10, Name = @"msg", DataFormat = DataFormat.Default)]
		public List<SocietyMemberMsg> msg
		{
			get { return _msg; }
		}

		/// <summary>
		/// The tag number jumps from 10 to 13 here. Key (13&lt;&lt;3)|2 = 0x6A still fits in one
		/// byte, since tags up to 15 encode in a single key byte.
		/// </summary>
		[ProtoMember(13, IsRequired = true, Name = @"c_Info", DataFormat = DataFormat.Default)]
		public ClothingInfo c_Info
		{
			get { return _c_Info; }
			set { _c_Info = value; }
		}

		/// <summary>
		/// The initializer 0 only sets the starting value. Because the field is required, quality
		/// and VipLevel are written even when they remain 0.
		/// </summary>
		[ProtoMember(14, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}

		[ProtoMember(15, IsRequired = true, Name = @"VipLevel", DataFormat = DataFormat.TwosComplement)]
		public int VipLevel
		{
			get { return _VipLevel; }
			set { _VipLevel = value; }
		}
	}

	/// <summary>
	/// Message-board entry with four required fields: sender id, sender name, content and an int
	/// time. No initializers, so an unset name or content is null, and an unset id or time is 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Society_MsgBoard")]
	public class Society_MsgBoard : IExtensible
	{
		private long _SendGuid;
		private string _SendName;
		private string _SendContent;
		private int _SendTime;
	
		private IExtension extensionObject;
	
		public Society_MsgBoard() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[ProtoMember(1, IsRequired = true, Name = @"SendGuid", DataFormat = DataFormat.TwosComplement)]
		public long SendGuid
		{
			get { return _SendGuid; }
			set { _SendGuid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"SendName", DataFormat = DataFormat.Default)]
		public string SendName
		{
			get { return _SendName; }
			set { _SendName = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"SendContent", DataFormat = DataFormat.Default)]
		public string SendContent
		{
			get { return _SendContent; }
			set { _SendContent = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"SendTime", DataFormat = DataFormat.TwosComplement)]
		public int SendTime
		{
			get { return _SendTime; }
			set { _SendTime = value; }
		}
	}

	/// <summary>
	/// Request record. Its tags 1–10 run without gaps, and all of them are required. The property
	/// layout shares several names with Society_Member, but the tag numbers differ: mLevel is 6
	/// here and 7 there, so the bytes of one type cannot be read as the other.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Society_Request")]
	public class Society_Request : IExtensible
	{
		private long _mGuid;
		private string _mAccount;
		private int _mJob;
		private string _mName;
		private int _mTime;
		private int _mLevel;
		private bool _IsOnline;
		private int _LogOutTime;
		/// <summary>
		/// Starts as null and is only set by callers or by deserialization, where the tag-9
		/// submessage is decoded into a ClothingInfo.
		/// </summary>
		private ClothingInfo _c_Info = null;
		private int _quality = 0;
	
		private IExtension extensionObject;
	
		public Society_Request() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[ProtoMember(1, IsRequired = true, Name = @"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"mAccount", DataFormat = DataFormat.Default)]
		public string mAccount
		{
			get { return _mAccount; }
			set { _mAccount = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"mJob", DataFormat = DataFormat.TwosComplement)]
		public int mJob
		{
			get { return _mJob; }
			set { _mJob = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"mName", DataFormat = DataFormat.Default)]
		public string mName
		{
			get { return _mName; }
			set { _mName = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"mTime", DataFormat = DataFormat.TwosComplement)]
		public int mTime
		{
			get { return _mTime; }
			set { _mTime = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"mLevel", DataFormat = DataFormat.TwosComplement)]
		public int mLevel
		{
			get { return _mLevel; }
			set { _mLevel = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"IsOnline", DataFormat = DataFormat.Default)]
		public bool IsOnline
		{
			get { return _IsOnline; }
			set { _IsOnline = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"LogOutTime", DataFormat = DataFormat.TwosComplement)]
		public int LogOutTime
		{
			get { return _LogOutTime; }
			set { _LogOutTime = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"c_Info", DataFormat = DataFormat.Default)]
		public ClothingInfo c_Info
		{
			get { return _c_Info; }
			set { _c_Info = value; }
		}

		[ProtoMember(10, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
	}

	/// <summary>
	/// Partner publish record. Tags 1–3 are required. Tags 4–15 are optional with DefaultValue
	/// attributes, so protobuf-net leaves out any optional field equal to its default. Example: a
	/// PartnerName of "" and a BattleMax of 0 add no bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Society_PartnerPublish")]
	public class Society_PartnerPublish : IExtensible
	{
		private long _mGuid;
		private int _CoolTime;
		private long _PartnerGuid;
		/// <summary>
		/// Each initializer equals the DefaultValue on its property. This is what makes an omitted
		/// field read back as the same value. If the two ever differed, a value equal to
		/// DefaultValue would be skipped on write and come back as the initializer instead.
		/// </summary>
		private string _PartnerName = string.Empty;
		private int _PartnerJob = (int)0;
		private int _PublishTime = (int)0;
		private int _BackTime = (int)0;
		private long _ReceiveGuid = (long)0;
		private string _ReceiveName = string.Empty;
		private int _BattleCur = (int)0;
		private int _BattleMax = (int)0;
		private int _RoleID = (int)0;
		private int _Quality = (int)0;
		private int _Level = (int)0;
		private int _StrengthenTime = (int)0;
		private IExtension extensionObject;
	
		public Society_PartnerPublish() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[ProtoMember(1, IsRequired = true, Name = @"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"CoolTime", DataFormat = DataFormat.TwosComplement)]
		public int CoolTime
		{
			get { return _CoolTime; }
			set { _CoolTime = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get { return _PartnerGuid; }
			set { _PartnerGuid = value; }
		}

		/// <summary>
		/// Optional string: an empty name is not sent, and on read a missing tag 4 leaves the
		/// string.Empty from the initializer in place.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"PartnerName", DataFormat = DataFormat.Default)]
		public string PartnerName
		{
			get { return _PartnerName; }
			set { _PartnerName = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name = @"PartnerJob", DataFormat = DataFormat.TwosComplement)]
		public int PartnerJob
		{
			get { return _PartnerJob; }
			set { _PartnerJob = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name = @"PublishTime", DataFormat = DataFormat.TwosComplement)]
		public int PublishTime
		{
			get { return _PublishTime; }
			set { _PublishTime = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name = @"BackTime", DataFormat = DataFormat.TwosComplement)]
		public int BackTime
		{
			get { return _BackTime; }
			set { _BackTime = value; }
		}

		/// <summary>
		/// Stays 0 unless set, and 0 is then not written. A reader cannot tell an explicit 0 from
		/// an absent field.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoMember(8, IsRequired = false, Name = @"ReceiveGuid", DataFormat = DataFormat.TwosComplement)]
		public long ReceiveGuid
		{
			get { return _ReceiveGuid; }
			set { _ReceiveGuid = value; }
		}

		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(9, IsRequired = false, Name = @"ReceiveName", DataFormat = DataFormat.Default)]
		public string ReceiveName
		{
			get { return _ReceiveName; }
			set { _ReceiveName = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name = @"BattleCur", DataFormat = DataFormat.TwosComplement)]
		public int BattleCur
		{
			get { return _BattleCur; }
			set { _BattleCur = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name = @"BattleMax", DataFormat = DataFormat.TwosComplement)]
		public int BattleMax
		{
			get { return _BattleMax; }
			set { _BattleMax = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(12, IsRequired = false, Name = @"RoleID", DataFormat = DataFormat.TwosComplement)]
		public int RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(13, IsRequired = false, Name = @"Quality", DataFormat = DataFormat.TwosComplement)]
		public int Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(14, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(15, IsRequired = false, Name = @"StrengthenTime", DataFormat = DataFormat.TwosComplement)]
		public int StrengthenTime
		{
			get { return _StrengthenTime; }
			set { _StrengthenTime = value; }
		}
	}

	/// <summary>
	/// Same tag layout and wire types as Society_PartnerPublish. The only difference is that tags 8
	/// and 9 are named PublishGuid and PublishName instead of ReceiveGuid and ReceiveName. The
	/// bytes of one can therefore be decoded as the other, with those two fields swapping meaning.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Society_PartnerReceive")]
	public class Society_PartnerReceive : IExtensible
	{
		private long _mGuid;
		private int _CoolTime;
		private long _PartnerGuid;
		private string _PartnerName = string.Empty;
		private int _PartnerJob = (int)0;
		private int _PublishTime = (int)0;
		private int _BackTime = (int)0;
		/// <summary>
		/// Initialized to 0 to match DefaultValue(default(long)) below, so a missing tag 8 and a
		/// written 0 decode the same way.
		/// </summary>
		private long _PublishGuid = (long)0;
		private string _PublishName = string.Empty;
		private int _BattleCur = (int)0;
		private int _BattleMax = (int)0;
		private int _RoleID = (int)0;
		private int _Quality = (int)0;
		private int _Level = (int)0;
		private int _StrengthenTime = (int)0;
		private IExtension extensionObject;
	
		public Society_PartnerReceive() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[ProtoMember(1, IsRequired = true, Name = @"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"CoolTime", DataFormat = DataFormat.TwosComplement)]
		public int CoolTime
		{
			get { return _CoolTime; }
			set { _CoolTime = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get { return _PartnerGuid; }
			set { _PartnerGuid = value; }
		}

		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"PartnerName", DataFormat = DataFormat.Default)]
		public string PartnerName
		{
			get { return _PartnerName; }
			set { _PartnerName = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name = @"PartnerJob", DataFormat = DataFormat.TwosComplement)]
		public int PartnerJob
		{
			get { return _PartnerJob; }
			set { _PartnerJob = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name = @"PublishTime", DataFormat = DataFormat.TwosComplement)]
		public int PublishTime
		{
			get { return _PublishTime; }
			set { _PublishTime = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name = @"BackTime", DataFormat = DataFormat.TwosComplement)]
		public int BackTime
		{
			get { return _BackTime; }
			set { _BackTime = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoMember(8, IsRequired = false, Name = @"PublishGuid", DataFormat = DataFormat.TwosComplement)]
		public long PublishGuid
		{
			get { return _PublishGuid; }
			set { _PublishGuid = value; }
		}

		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(9, IsRequired = false, Name = @"PublishName", DataFormat = DataFormat.Default)]
		public string PublishName
		{
			get { return _PublishName; }
			set { _PublishName = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name = @"BattleCur", DataFormat = DataFormat.TwosComplement)]
		public int BattleCur
		{
			get { return _BattleCur; }
			set { _BattleCur = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name = @"BattleMax", DataFormat = DataFormat.TwosComplement)]
		public int BattleMax
		{
			get { return _BattleMax; }
			set { _BattleMax = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(12, IsRequired = false, Name = @"RoleID", DataFormat = DataFormat.TwosComplement)]
		public int RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(13, IsRequired = false, Name = @"Quality", DataFormat = DataFormat.TwosComplement)]
		public int Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(14, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(15, IsRequired = false, Name = @"StrengthenTime", DataFormat = DataFormat.TwosComplement)]
		public int StrengthenTime
		{
			get { return _StrengthenTime; }
			set { _StrengthenTime = value; }
		}
	}

	/// <summary>
	/// Partner entry. Tags 1–7 are required and tags 8–19 are optional. The optional fields have no
	/// initializers, but C# zero-fills them, which matches each default(int) or default(bool)
	/// DefaultValue. As a result, omitted fields still read back as 0 or false.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Society_Partner")]
	public class Society_Partner : IExtensible
	{
		private long _PartnerGuid;
		private string _PartnerName;
		private int _PartnerJob;
		private int _PublishTime;
		private string _PublishName;
		private int _Intimacy;
		private int _IntimacyMax;
		private int _RoleID;
		private int _Quality;
		private int _Level;
		private int _StrengthenTime;
		private bool _bSelf;
		private int _FightPower;
		private int _index;
		private int _ReceiveTimes;
		private int _ReceiveTimesMax;
		private int _nTime;
		private int _GetMoney;
		private int _AssistTimes;
		private IExtension extensionObject;
	
		public Society_Partner() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[ProtoMember(1, IsRequired = true, Name = @"PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get { return _PartnerGuid; }
			set { _PartnerGuid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"PartnerName", DataFormat = DataFormat.Default)]
		public string PartnerName
		{
			get { return _PartnerName; }
			set { _PartnerName = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"PartnerJob", DataFormat = DataFormat.TwosComplement)]
		public int PartnerJob
		{
			get { return _PartnerJob; }
			set { _PartnerJob = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"PublishTime", DataFormat = DataFormat.TwosComplement)]
		public int PublishTime
		{
			get { return _PublishTime; }
			set { _PublishTime = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"PublishName", DataFormat = DataFormat.Default)]
		public string PublishName
		{
			get { return _PublishName; }
			set { _PublishName = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"Intimacy", DataFormat = DataFormat.TwosComplement)]
		public int Intimacy
		{
			get { return _Intimacy; }
			set { _Intimacy = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"IntimacyMax", DataFormat = DataFormat.TwosComplement)]
		public int IntimacyMax
		{
			get { return _IntimacyMax; }
			set { _IntimacyMax = value; }
		}

		/// <summary>
		/// Optional from here on: any of these int fields left at 0 is not written, which keeps a
		/// mostly-default entry small.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name = @"RoleID", DataFormat = DataFormat.TwosComplement)]
		public int RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name = @"Quality", DataFormat = DataFormat.TwosComplement)]
		public int Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name = @"StrengthenTime", DataFormat = DataFormat.TwosComplement)]
		public int StrengthenTime
		{
			get { return _StrengthenTime; }
			set { _StrengthenTime = value; }
		}

		/// <summary>
		/// False is the default, so only a true bSelf adds bytes: key 0x60 then 0x01.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[ProtoMember(12, IsRequired = false, Name = @"bSelf", DataFormat = DataFormat.Default)]
		public bool bSelf
		{
			get { return _bSelf; }
			set { _bSelf = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(13, IsRequired = false, Name = @"FightPower", DataFormat = DataFormat.TwosComplement)]
		public int FightPower
		{
			get { return _FightPower; }
			set { _FightPower = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(14, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(15, IsRequired = false, Name = @"ReceiveTimes", DataFormat = DataFormat.TwosComplement)]
		public int ReceiveTimes
		{
			get { return _ReceiveTimes; }
			set { _ReceiveTimes = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(16, IsRequired = false, Name = @"ReceiveTimesMax", DataFormat = DataFormat.TwosComplement)]
		public int ReceiveTimesMax
		{
			get { return _ReceiveTimesMax; }
			set { _ReceiveTimesMax = value; }
		}

		/// <summary>
		/// Tags 16 and above need a two-byte key. Example: (16&lt;&lt;3)|0 = 128 encodes as 0x80
		/// 0x01, so each of the last four fields costs one extra byte when present.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(17, IsRequired = false, Name = @"nTime", DataFormat = DataFormat.TwosComplement)]
		public int nTime
		{
			get { return _nTime; }
			set { _nTime = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(18, IsRequired = false, Name = @"GetMoney", DataFormat = DataFormat.TwosComplement)]
		public int GetMoney
		{
			get { return _GetMoney; }
			set { _GetMoney = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(19, IsRequired = false, Name = @"AssistTimes", DataFormat = DataFormat.TwosComplement)]
		public int AssistTimes
		{
			get { return _AssistTimes; }
			set { _AssistTimes = value; }
		}
	}

	/// <summary>
	/// Request with no fields. With no extension data it serializes to zero bytes, so the message
	/// type alone carries the meaning.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_SocietyGetList")]
	public class C2S_SocietyGetList : IExtensible
	{
	
		private IExtension extensionObject;
	
		public C2S_SocietyGetList() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply carrying a required int time and a repeated list of Society_BaseInfo entries.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_SocietyGetList")]
	public class S2C_SocietyGetList : IExtensible
	{
		private int _mCurTime;
		/// <summary>
		/// Filled by protobuf-net adding decoded entries to this one readonly instance. An empty
		/// list is sent as no tag-2 entries at all, and a reader then sees an empty list, never a
		/// null.
		/// </summary>
		private readonly List<Society_BaseInfo> _mSocietyItem = new List<Society_BaseInfo>();
	
		private IExtension extensionObject;
	
		public S2C_SocietyGetList() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Required, so it is written even when 0. Its unit is not fixed by this contract.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"mCurTime", DataFormat = DataFormat.TwosComplement)]
		public int mCurTime
		{
			get { return _mCurTime; }
			set { _mCurTime = value; }
		}

		/// <summary>
		/// Each element is written as a separate tag-2 length-delimited submessage, and the order
		/// in the list is the order on the wire.
		/// </summary>
		[ProtoMember(2, Name = @"mSocietyItem", DataFormat = DataFormat.Default)]
		public List<Society_BaseInfo> mSocietyItem
		{
			get { return _mSocietyItem; }
		}
	}

	/// <summary>
	/// Another field-less request. Like C2S_SocietyGetList, it serializes to an empty payload
	/// unless extension data has been attached.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_SocietyGetInfo")]
	public class C2S_SocietyGetInfo : IExtensible
	{
	
		private IExtension extensionObject;
	
		public C2S_SocietyGetInfo() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
