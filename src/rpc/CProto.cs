/*
 * Defines the protobuf-net message classes for a shop and a mail system. These include client
 * requests (C2S), server replies and pushes (S2C), and messages that pair a ServerId with MailData
 * (S2D). Each class only holds data. Its wire form is fixed by the ProtoMember tag numbers, while
 * the Name strings only label the schema. Each S2C reply whose C2S request appears here repeats
 * the request's key fields beside a result. Every class keeps its own extension object, so unknown
 * fields survive a read-then-write; no state is shared between classes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	/// <summary>
	/// Buy request naming a shop entry by shopid and an activity kind. Both members are IsRequired,
	/// so both are written even when zero. TwosComplement writes an int as a plain varint: 5 takes
	/// one byte, but -1 takes ten, because the value is sign-extended to 64 bits first.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_BuyItem")]
	public class C2S_BuyItem : IExtensible
	{
		/// <summary>
		/// protobuf-net builds an instance through this parameterless constructor, then fills
		/// members from the stream.
		/// </summary>
		public C2S_BuyItem() {}

		private int _shopid;
		[ProtoMember(1, IsRequired = true, Name=@"shopid", DataFormat = DataFormat.TwosComplement)]
		public int shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}

		/// <summary>
		/// Written as its integer value in a varint, like the int above; the tag 2 position is what
		/// identifies it on the wire.
		/// </summary>
		private EShopActiveType _eActiveType;
		[ProtoMember(2, IsRequired = true, Name=@"eActiveType", DataFormat = DataFormat.TwosComplement)]
		public EShopActiveType eActiveType
		{
			get { return _eActiveType; }
			set { _eActiveType = value; }
		}

		/// <summary>
		/// Holds any fields whose tags this class does not declare. Extensible.GetExtensionObject
		/// creates it only when createIfMissing is true, so a message without unknown fields keeps
		/// it null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One currency amount: an item id, a currency kind and a count, all required. It travels
	/// nested inside S2C_BuyItem.currencyinfo as a length-delimited sub-message.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ShopCurrencyInfo")]
	public class ShopCurrencyInfo : IExtensible
	{
		public ShopCurrencyInfo() {}

		private int _ItemID;
		[ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
		public int ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}

		private CurrencyType _eType;
		[ProtoMember(2, IsRequired = true, Name=@"eType", DataFormat = DataFormat.TwosComplement)]
		public CurrencyType eType
		{
			get { return _eType; }
			set { _eType = value; }
		}

		/// <summary>
		/// No sign or range check is made here, so a negative count is carried as-is and costs ten
		/// bytes.
		/// </summary>
		private int _nNum;
		[ProtoMember(3, IsRequired = true, Name=@"nNum", DataFormat = DataFormat.TwosComplement)]
		public int nNum
		{
			get { return _nNum; }
			set { _nNum = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to C2S_BuyItem: tags 1 and 2 repeat the request's shopid and eActiveType, and tag 3
	/// adds the error code. Tags 4 to 6 are repeated fields that may be empty.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_BuyItem")]
	public class S2C_BuyItem : IExtensible
	{
		public S2C_BuyItem() {}

		private int _shopid;
		[ProtoMember(1, IsRequired = true, Name=@"shopid", DataFormat = DataFormat.TwosComplement)]
		public int shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}

		private EShopActiveType _eActiveType;
		[ProtoMember(2, IsRequired = true, Name=@"eActiveType", DataFormat = DataFormat.TwosComplement)]
		public EShopActiveType eActiveType
		{
			get { return _eActiveType; }
			set { _eActiveType = value; }
		}

		private EShopError _err;
		[ProtoMember(3, IsRequired = true, Name=@"err", DataFormat = DataFormat.TwosComplement)]
		public EShopError err
		{
			get { return _err; }
			set { _err = value; }
		}
		/// <summary>
		/// Getter-only and created with the object, so this list is never null. Deserialization
		/// appends into it, and an absent field leaves it empty. It is not packed, so each element
		/// carries its own tag: values 1, 2, 3 cost six bytes, against five if packed.
		/// </summary>
		private readonly List<int> _items = new List<int>();
		[ProtoMember(4, Name=@"items", DataFormat = DataFormat.TwosComplement)]
		public List<int> items
		{
			get { return _items; }
		}

		/// <summary>
		/// Follows the same list rules as items; nothing in this class ties the lengths of items
		/// and roleinfo together.
		/// </summary>
		private readonly List<int> _roleinfo = new List<int>();
		[ProtoMember(5, Name=@"roleinfo", DataFormat = DataFormat.TwosComplement)]
		public List<int> roleinfo
		{
			get { return _roleinfo; }
		}

		/// <summary>
		/// DataFormat.Default makes each element a nested ShopCurrencyInfo message, written as tag
		/// 6 followed by its byte length.
		/// </summary>
		private readonly List<ShopCurrencyInfo> _currencyinfo = new List<ShopCurrencyInfo>();
		[ProtoMember(6, Name=@"currencyinfo", DataFormat = DataFormat.Default)]
		public List<ShopCurrencyInfo> currencyinfo
		{
			get { return _currencyinfo; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Push carrying the state of several shop entries at once. An empty list puts no bytes on the
	/// wire, so a reader cannot tell an empty list from an absent one.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_SyncShopGoodsInfo")]
	public class S2C_SyncShopGoodsInfo : IExtensible
	{
		public S2C_SyncShopGoodsInfo() {}

		private readonly List<ShopGoodsInfo> _shopGoodsInfo = new List<ShopGoodsInfo>();
		[ProtoMember(1, Name=@"shopGoodsInfo", DataFormat = DataFormat.Default)]
		public List<ShopGoodsInfo> shopGoodsInfo
		{
			get { return _shopGoodsInfo; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Per-shop counters and times keyed by mShopId. All seven members are required, so a zero
	/// counter is still written and read back as zero rather than left unset.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ShopGoodsInfo")]
	public class ShopGoodsInfo : IExtensible
	{
		public ShopGoodsInfo() {}

		/// <summary>
		/// A bool is written as a one-byte varint, 0 or 1.
		/// </summary>
		private bool _mIsNew;
		[ProtoMember(1, IsRequired = true, Name=@"mIsNew", DataFormat = DataFormat.Default)]
		public bool mIsNew
		{
			get { return _mIsNew; }
			set { _mIsNew = value; }
		}

		private int _mShopId;
		[ProtoMember(2, IsRequired = true, Name=@"mShopId", DataFormat = DataFormat.TwosComplement)]
		public int mShopId
		{
			get { return _mShopId; }
			set { _mShopId = value; }
		}

		private int _mShopBuyCount;
		[ProtoMember(3, IsRequired = true, Name=@"mShopBuyCount", DataFormat = DataFormat.TwosComplement)]
		public int mShopBuyCount
		{
			get { return _mShopBuyCount; }
			set { _mShopBuyCount = value; }
		}

		/// <summary>
		/// The time members are plain ints with no conversion here, so their unit and origin are
		/// set wholly by the code that fills them.
		/// </summary>
		private int _mShopBuyLastTime;
		[ProtoMember(4, IsRequired = true, Name=@"mShopBuyLastTime", DataFormat = DataFormat.TwosComplement)]
		public int mShopBuyLastTime
		{
			get { return _mShopBuyLastTime; }
			set { _mShopBuyLastTime = value; }
		}

		private int _mShopFreeCount;
		[ProtoMember(5, IsRequired = true, Name=@"mShopFreeCount", DataFormat = DataFormat.TwosComplement)]
		public int mShopFreeCount
		{
			get { return _mShopFreeCount; }
			set { _mShopFreeCount = value; }
		}

		private int _mShopFreeLastTime;
		[ProtoMember(6, IsRequired = true, Name=@"mShopFreeLastTime", DataFormat = DataFormat.TwosComplement)]
		public int mShopFreeLastTime
		{
			get { return _mShopFreeLastTime; }
			set { _mShopFreeLastTime = value; }
		}

		/// <summary>
		/// Kept apart from mShopBuyCount; this class does nothing to keep the two consistent.
		/// </summary>
		private int _mShopBuyCountTotal;
		[ProtoMember(7, IsRequired = true, Name=@"mShopBuyCountTotal", DataFormat = DataFormat.TwosComplement)]
		public int mShopBuyCountTotal
		{
			get { return _mShopBuyCountTotal; }
			set { _mShopBuyCountTotal = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A type, id and count triple with all three members required. No other class in this file
	/// refers to it.
	/// </summary>
	[Serializable, ProtoContract(Name=@"AttachmentData")]
	public class AttachmentData : IExtensible
	{
		public AttachmentData() {}

		private int _mType;
		[ProtoMember(1, IsRequired = true, Name=@"mType", DataFormat = DataFormat.TwosComplement)]
		public int mType
		{
			get { return _mType; }
			set { _mType = value; }
		}

		private int _mId;
		[ProtoMember(2, IsRequired = true, Name=@"mId", DataFormat = DataFormat.TwosComplement)]
		public int mId
		{
			get { return _mId; }
			set { _mId = value; }
		}

		private int _mNum;
		[ProtoMember(3, IsRequired = true, Name=@"mNum", DataFormat = DataFormat.TwosComplement)]
		public int mNum
		{
			get { return _mNum; }
			set { _mNum = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Mail page request made of a per-page count and an index. Neither value is checked here, so
	/// zero or negative values pass straight through.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_GetInBoxMail")]
	public class C2S_GetInBoxMail : IExtensible
	{
		public C2S_GetInBoxMail() {}

		private int _mPerNum;
		[ProtoMember(1, IsRequired = true, Name=@"mPerNum", DataFormat = DataFormat.TwosComplement)]
		public int mPerNum
		{
			get { return _mPerNum; }
			set { _mPerNum = value; }
		}

		private int _mIndex;
		[ProtoMember(2, IsRequired = true, Name=@"mIndex", DataFormat = DataFormat.TwosComplement)]
		public int mIndex
		{
			get { return _mIndex; }
			set { _mIndex = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Page reply that repeats the request's mPerNum and mIndex under the same tags. It adds a
	/// total mail count, a current time and the mails themselves.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_GetInBoxMail")]
	public class S2C_GetInBoxMail : IExtensible
	{
		public S2C_GetInBoxMail() {}

		private int _mPerNum;
		[ProtoMember(1, IsRequired = true, Name=@"mPerNum", DataFormat = DataFormat.TwosComplement)]
		public int mPerNum
		{
			get { return _mPerNum; }
			set { _mPerNum = value; }
		}

		private int _mIndex;
		[ProtoMember(2, IsRequired = true, Name=@"mIndex", DataFormat = DataFormat.TwosComplement)]
		public int mIndex
		{
			get { return _mIndex; }
			set { _mIndex = value; }
		}

		private int _mTotalMailNum;
		[ProtoMember(3, IsRequired = true, Name=@"mTotalMailNum", DataFormat = DataFormat.TwosComplement)]
		public int mTotalMailNum
		{
			get { return _mTotalMailNum; }
			set { _mTotalMailNum = value; }
		}

		private int _mCurTime;
		[ProtoMember(4, IsRequired = true, Name=@"mCurTime", DataFormat = DataFormat.TwosComplement)]
		public int mCurTime
		{
			get { return _mCurTime; }
			set { _mCurTime = value; }
		}
		/// <summary>
		/// Mails for this page as nested MailData messages. The list is never null and is empty
		/// when no mail is sent.
		/// </summary>
		private readonly List<MailData> _mailItem = new List<MailData>();
		[ProtoMember(5, Name=@"mailItem", DataFormat = DataFormat.Default)]
		public List<MailData> mailItem
		{
			get { return _mailItem; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request to send a mail to the account named by accountGuid, with a title and a body. Strings
	/// go on the wire as length-prefixed UTF-8 bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_SendMailToAccount")]
	public class C2S_SendMailToAccount : IExtensible
	{
		public C2S_SendMailToAccount() {}

		/// <summary>
		/// A long under TwosComplement is a 64-bit varint: small positive ids take a few bytes, and
		/// any negative id takes ten.
		/// </summary>
		private long _accountGuid;
		[ProtoMember(1, IsRequired = true, Name=@"accountGuid", DataFormat = DataFormat.TwosComplement)]
		public long accountGuid
		{
			get { return _accountGuid; }
			set { _accountGuid = value; }
		}

		private string _sTitle;
		[ProtoMember(2, IsRequired = true, Name=@"sTitle", DataFormat = DataFormat.Default)]
		public string sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}

		private string _sContent;
		[ProtoMember(3, IsRequired = true, Name=@"sContent", DataFormat = DataFormat.Default)]
		public string sContent
		{
			get { return _sContent; }
			set { _sContent = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply repeating the target accountGuid beside the mail operation result.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_SendMailToAccount")]
	public class S2C_SendMailToAccount : IExtensible
	{
		public S2C_SendMailToAccount() {}

		private long _accountGuid;
		[ProtoMember(1, IsRequired = true, Name=@"accountGuid", DataFormat = DataFormat.TwosComplement)]
		public long accountGuid
		{
			get { return _accountGuid; }
			set { _accountGuid = value; }
		}

		private MailOptResult _mResult;
		[ProtoMember(2, IsRequired = true, Name=@"mResult", DataFormat = DataFormat.TwosComplement)]
		public MailOptResult mResult
		{
			get { return _mResult; }
			set { _mResult = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Delete request for the single mail whose id is mGuid.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_DeleteInBoxMail")]
	public class C2S_DeleteInBoxMail : IExtensible
	{
		public C2S_DeleteInBoxMail() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Delete reply repeating mGuid, with an extra int mOperator at tag 2 and the result at tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_DeleteInBoxMail")]
	public class S2C_DeleteInBoxMail : IExtensible
	{
		public S2C_DeleteInBoxMail() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		/// <summary>
		/// Only its int wire form is defined here; no meaning is attached to it in this class.
		/// </summary>
		private int _mOperator;
		[ProtoMember(2, IsRequired = true, Name=@"mOperator", DataFormat = DataFormat.TwosComplement)]
		public int mOperator
		{
			get { return _mOperator; }
			set { _mOperator = value; }
		}

		private MailOptResult _mResult;
		[ProtoMember(3, IsRequired = true, Name=@"mResult", DataFormat = DataFormat.TwosComplement)]
		public MailOptResult mResult
		{
			get { return _mResult; }
			set { _mResult = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Read request for the single mail whose id is mGuid.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_ReadMail")]
	public class C2S_ReadMail : IExtensible
	{
		public C2S_ReadMail() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Read reply repeating mGuid beside the result.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_ReadMail")]
	public class S2C_ReadMail : IExtensible
	{
		public S2C_ReadMail() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		private MailOptResult _mResult;
		[ProtoMember(2, IsRequired = true, Name=@"mResult", DataFormat = DataFormat.TwosComplement)]
		public MailOptResult mResult
		{
			get { return _mResult; }
			set { _mResult = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request naming a mail by mGuid plus an int index. The index is not bounded here, so range
	/// checks must happen where it is used.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_GetOneReward")]
	public class C2S_GetOneReward : IExtensible
	{
		public C2S_GetOneReward() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		private int _index;
		[ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply repeating both mGuid and index, so the result can be tied to the exact entry asked
	/// for.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_GetOneReward")]
	public class S2C_GetOneReward : IExtensible
	{
		public S2C_GetOneReward() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		private int _index;
		[ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private MailOptResult _mResult;
		[ProtoMember(3, IsRequired = true, Name=@"mResult", DataFormat = DataFormat.TwosComplement)]
		public MailOptResult mResult
		{
			get { return _mResult; }
			set { _mResult = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reward request for the whole mail named by mGuid.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_GetMailReward")]
	public class C2S_GetMailReward : IExtensible
	{
		public C2S_GetMailReward() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply repeating mGuid with a result. It may also carry the mail itself at tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_GetMailReward")]
	public class S2C_GetMailReward : IExtensible
	{
		public S2C_GetMailReward() {}

		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}

		private MailOptResult _mResult;
		[ProtoMember(2, IsRequired = true, Name=@"mResult", DataFormat = DataFormat.TwosComplement)]
		public MailOptResult mResult
		{
			get { return _mResult; }
			set { _mResult = value; }
		}
		/// <summary>
		/// Optional, with a default of null: it is written only when set, and a reply without tag 3
		/// leaves it null, so readers must check it before use.
		/// </summary>
		private MailData _mailItem = null;
		[System.ComponentModel.DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"mailItem", DataFormat = DataFormat.Default)]
		public MailData mailItem
		{
			get { return _mailItem; }
			set { _mailItem = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Result-only reply carrying a single int code; no enum constrains its values.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_Mail_SendMailBuyAccountName")]
	public class S2C_Mail_SendMailBuyAccountName : IExtensible
	{
		public S2C_Mail_SendMailBuyAccountName() {}

		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same shape as S2C_Mail_SendMailBuyAccountName, a single int result at tag 1, but it is a
	/// distinct contract.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_Mail_SendMailBuyPlayerName")]
	public class S2C_Mail_SendMailBuyPlayerName : IExtensible
	{
		public S2C_Mail_SendMailBuyPlayerName() {}

		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Result code plus the names that failed. A full success can send an empty mErrorName, which
	/// arrives as an empty list.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_Mail_SendMailBuyAccountNames")]
	public class S2C_Mail_SendMailBuyAccountNames : IExtensible
	{
		public S2C_Mail_SendMailBuyAccountNames() {}

		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		/// <summary>
		/// Each name is its own tag 2 entry. Order is kept, and duplicates are not removed.
		/// </summary>
		private readonly List<string> _mErrorName = new List<string>();
		[ProtoMember(2, Name=@"mErrorName", DataFormat = DataFormat.Default)]
		public List<string> mErrorName
		{
			get { return _mErrorName; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries one required MailData for the server given by ServerId. No recipient list appears in
	/// the message.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2D_Mail_AddMailToAll")]
	public class S2D_Mail_AddMailToAll : IExtensible
	{
		public S2D_Mail_AddMailToAll() {}

		private int _ServerId;
		[ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = DataFormat.TwosComplement)]
		public int ServerId
		{
			get { return _ServerId; }
			set { _ServerId = value; }
		}

		/// <summary>
		/// Required reference member: a reader that finds it present gets a fully nested MailData.
		/// </summary>
		private MailData _mailData;
		[ProtoMember(2, IsRequired = true, Name=@"mailData", DataFormat = DataFormat.Default)]
		public MailData mailData
		{
			get { return _mailData; }
			set { _mailData = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same ServerId and MailData pair, plus a list of guids in mOnlineGuids. The list is never
	/// null and is empty when none are given.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2D_Mail_AddMailToOffLine")]
	public class S2D_Mail_AddMailToOffLine : IExtensible
	{
		public S2D_Mail_AddMailToOffLine() {}

		private int _ServerId;
		[ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = DataFormat.TwosComplement)]
		public int ServerId
		{
			get { return _ServerId; }
			set { _ServerId = value; }
		}

		private MailData _mailData;
		[ProtoMember(2, IsRequired = true, Name=@"mailData", DataFormat = DataFormat.Default)]
		public MailData mailData
		{
			get { return _mailData; }
			set { _mailData = value; }
		}
		/// <summary>
		/// Each guid is its own 64-bit varint entry, not packed. Three guids cost three tags plus
		/// their value bytes.
		/// </summary>
		private readonly List<long> _mOnlineGuids = new List<long>();
		[ProtoMember(3, Name=@"mOnlineGuids", DataFormat = DataFormat.TwosComplement)]
		public List<long> mOnlineGuids
		{
			get { return _mOnlineGuids; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a ServerId, an int clientId, a target name and a required MailData. All four members
	/// are written on every send.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2D_Mail_AddMailByAccountName")]
	public class S2D_Mail_AddMailByAccountName : IExtensible
	{
		public S2D_Mail_AddMailByAccountName() {}

		private int _ServerId;
		[ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = DataFormat.TwosComplement)]
		public int ServerId
		{
			get { return _ServerId; }
			set { _ServerId = value; }
		}

		private int _clientId;
		[ProtoMember(2, IsRequired = true, Name=@"clientId", DataFormat = DataFormat.TwosComplement)]
		public int clientId
		{
			get { return _clientId; }
			set { _clientId = value; }
		}

		private string _name;
		[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private MailData _mailData;
		[ProtoMember(4, IsRequired = true, Name=@"mailData", DataFormat = DataFormat.Default)]
		public MailData mailData
		{
			get { return _mailData; }
			set { _mailData = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
