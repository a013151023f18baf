/*
 * Declares the protobuf-net message contracts for the friend feature. These are plain data classes
 * with no logic. PlayerFriendInfo is the one shared record, and the replies carry lists of it in
 * their fields 1, 2 or 5. The other classes hold only a few scalar fields: a guid, a name, a count
 * or a result code. Every class keeps unknown wire fields in its own extensionObject through the
 * same IExtensible hook. Only the numbers in the ProtoMember attributes reach the wire, so a
 * message's type must travel outside its bytes.
 */
using System.Collections.Generic;
 using rpc;

namespace rpc {
 /// <summary>
/// 玩家之间信息交互
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"PlayerFriendInfo")]
public class PlayerFriendInfo : ProtoBuf.IExtensible {
	/// <summary>
	/// These are the backing fields for PlayerFriendInfo. Fields 1 to 9 and 20 are marked required
	/// and 10 to 19 optional. Fields without an initializer start as null for strings and 0 for
	/// numbers and the enum.
	/// </summary>
	private string _myaccount;
	private string _friendaccount;
	private long _myGuid;
	private long _mFriendGuid;
	private string _mFriendName;
	private ERoleJob _mFriendJob;
	private int _mFriendLevel;
	private int _mIsOnline;
	private int _mLoginTime;
	/// <summary>
	/// Each initializer matches the DefaultValue attribute on its property. When a value is omitted
	/// on the wire, the receiver therefore sees the same value a fresh object holds.
	/// </summary>
	private bool _mIsNew = false;
	private int _mHelpTime = 0;
	private int _mHelpNum = 0;
	private int _mHelpAidTime = 0;
	private int _mHelpCd = 0;
	private int _mCurTime = 0;
	private int _mAssistTime = 0;
	private int _mAssistCd = 0;
	/// <summary>
	/// Null here means field 18 is not written at all, and the receiver's c_info also stays null.
	/// Readers must check for null before using it.
	/// </summary>
	private ClothingInfo _c_info = null;
	private int _quality = 0;
	private int _mFriendVipLevel;
	/// <summary>
	/// This stays null until protobuf-net requests it with createIfMissing set. That happens when
	/// it reads a field number this class does not declare.
	/// </summary>
	private ProtoBuf.IExtension extensionObject;
	
	/// <summary>
	/// protobuf-net calls this explicit interface member to get the store for unknown fields. Those
	/// fields are written back out on the next serialization, so data from a peer with a newer
	/// schema survives a round trip.
	/// </summary>
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

	/// <summary>
	/// The number 1, not the property or Name string, identifies this value in the bytes. Renaming
	/// the property is harmless, but renumbering breaks compatibility with existing peers. Strings
	/// go out as length-prefixed UTF-8.
	/// </summary>
	[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"myaccount", DataFormat = ProtoBuf.DataFormat.Default)]
	public string myaccount
	{
		get { return _myaccount; }
		set { _myaccount = value; }
	}
	[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"friendaccount", DataFormat = ProtoBuf.DataFormat.Default)]
	public string friendaccount
	{
		get { return _friendaccount; }
		set { _friendaccount = value; }
	}
	/// <summary>
	/// TwosComplement means a plain varint. For example, 300 is written as the two bytes 0xAC 0x02.
	/// A negative guid always takes ten bytes, because the sign is not zigzag-encoded.
	/// </summary>
	[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"myGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public long myGuid
	{
		get { return _myGuid; }
		set { _myGuid = value; }
	}
	[ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public long mFriendGuid
	{
		get { return _mFriendGuid; }
		set { _mFriendGuid = value; }
	}
	[ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"mFriendName", DataFormat = ProtoBuf.DataFormat.Default)]
	public string mFriendName
	{
		get { return _mFriendName; }
		set { _mFriendName = value; }
	}
	/// <summary>
	/// The enum is written as its underlying integer value in a varint. An integer the receiver's
	/// ERoleJob does not name still arrives as that number.
	/// </summary>
	[ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"mFriendJob", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public ERoleJob mFriendJob
	{
		get { return _mFriendJob; }
		set { _mFriendJob = value; }
	}
	[ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"mFriendLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mFriendLevel
	{
		get { return _mFriendLevel; }
		set { _mFriendLevel = value; }
	}
	/// <summary>
	/// This is an int rather than a bool, so it can carry any integer, and receivers get whatever
	/// number the sender put there.
	/// </summary>
	[ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"mIsOnline", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mIsOnline
	{
		get { return _mIsOnline; }
		set { _mIsOnline = value; }
	}
	[ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"mLoginTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mLoginTime
	{
		get { return _mLoginTime; }
		set { _mLoginTime = value; }
	}
	/// <summary>
	/// A bool is written as a varint 0 or 1. Because false is the declared default and the field is
	/// optional, false is not written at all.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(false)]
	[ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mIsNew", DataFormat = ProtoBuf.DataFormat.Default)]
	public bool mIsNew
	{
		get { return _mIsNew; }
		set { _mIsNew = value; }
	}
	/// <summary>
	/// The tag byte is field number times eight plus wire type, so field 11 with varint type is 88
	/// (0x58). A value of 5 costs two bytes (0x58 0x05), and 0 costs nothing.
	/// </summary>
	[ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"mHelpTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int mHelpTime
	{
		get { return _mHelpTime; }
		set { _mHelpTime = value; }
	}
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"mHelpNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mHelpNum
	{
		get { return _mHelpNum; }
		set { _mHelpNum = value; }
	}
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"mHelpAidTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mHelpAidTime
	{
		get { return _mHelpAidTime; }
		set { _mHelpAidTime = value; }
	}
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"mHelpCd", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mHelpCd
	{
		get { return _mHelpCd; }
		set { _mHelpCd = value; }
	}
	/// <summary>
	/// Optional int fields 11 to 17 and 19 all drop zero the same way. Zero and "not sent" cannot
	/// be told apart on the receiving side.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"mCurTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mCurTime
	{
		get { return _mCurTime; }
		set { _mCurTime = value; }
	}
	/// <summary>
	/// From field 16 upward, the tag needs two bytes. Here 16×8 = 128 is written as 0x80 0x01, so a
	/// nonzero mAssistTime takes at least three bytes.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"mAssistTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mAssistTime
	{
		get { return _mAssistTime; }
		set { _mAssistTime = value; }
	}
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"mAssistCd", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mAssistCd
	{
		get { return _mAssistCd; }
		set { _mAssistCd = value; }
	}
	/// <summary>
	/// The nested ClothingInfo is written as a length-prefixed embedded message under field 18. Its
	/// own fields are encoded by its own contract.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"c_info", DataFormat = ProtoBuf.DataFormat.Default)]
	public ClothingInfo c_info
	{
		get { return _c_info; }
		set { _c_info = value; }
	}
	/// <summary>
	/// This is optional with a default of 0, so a quality of 0 is not written.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(default(int))]
	[ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"quality", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int quality
	{
		get { return _quality; }
		set { _quality = value; }
	}
	/// <summary>
	/// Field 20 is required even though it follows the optional fields. Required-ness and numbering
	/// are independent, and the tag for 20 is 160, written as 0xA0 0x01.
	/// </summary>
	[ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"mFriendVipLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
	public int mFriendVipLevel
	{
		get { return _mFriendVipLevel; }
		set { _mFriendVipLevel = value; }
	}
}

//客户端获取好友信息列表
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_GetFriendList")]
public class C2S_GetFriendList : ProtoBuf.IExtensible {
  /// <summary>
  /// The class declares no members, so its serialized form is empty unless extension data is
  /// attached. The receiver must know the message type from outside the payload.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;

  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

//服务器返回玩家和限制
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_GetFriendList")]
public class S2C_GetFriendList : ProtoBuf.IExtensible {
  /// <summary>
  /// The three counts and mNowTime are set separately from mFriendList. Nothing in this class
  /// derives them from the list's Count, so a sender must fill them itself.
  /// </summary>
  private int _mMaxFriendNum;
  private int _mOnlineFriendNum;
  private int _mFriendNum;
  private int _mNowTime;
  /// <summary>
  /// The list is created once and exposed without a setter. Senders Add entries to it, and
  /// protobuf-net appends decoded entries into this same instance. Deserializing into an object
  /// that already holds entries therefore adds to them.
  /// </summary>
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mFriendList = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mMaxFriendNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public int mMaxFriendNum
  {
    get { return _mMaxFriendNum; }
    set { _mMaxFriendNum = value; }
  }
  [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"mOnlineFriendNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public int mOnlineFriendNum
  {
    get { return _mOnlineFriendNum; }
    set { _mOnlineFriendNum = value; }
  }
  [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mFriendNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public int mFriendNum
  {
    get { return _mFriendNum; }
    set { _mFriendNum = value; }
  }
  [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"mNowTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public int mNowTime
  {
    get { return _mNowTime; }
    set { _mNowTime = value; }
  }
  /// <summary>
  /// Field 5 is repeated, and each PlayerFriendInfo goes out as its own length-prefixed field-5
  /// entry. An empty list writes nothing, and the receiver ends up with an empty list, not null.
  /// </summary>
  [ProtoBuf.ProtoMember(5, Name = @"mFriendList", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mFriendList
  {
    get { return _mFriendList; }
  }
}

//获取申请中数据请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_GetApplyFriendList")]
public class C2S_GetApplyFriendList : ProtoBuf.IExtensible {
  /// <summary>
  /// This request has no fields, like C2S_GetFriendList, so the two encode to identical empty
  /// payloads.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;

  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

//返回获取申请中数据
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_GetApplyFriendList")]
public class S2C_GetApplyFriendList : ProtoBuf.IExtensible {
  /// <summary>
  /// mApplyFriendNum is independent of the list. For example, a sender may set 3 while adding only
  /// two entries, and both values reach the receiver as sent.
  /// </summary>
  private int _mApplyFriendNum;
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mApplyFriendList = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mApplyFriendNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public int mApplyFriendNum
  {
    get { return _mApplyFriendNum; }
    set { _mApplyFriendNum = value; }
  }
  /// <summary>
  /// Entries are repeated under field 2, each as a separate length-prefixed PlayerFriendInfo, in
  /// list order.
  /// </summary>
  [ProtoBuf.ProtoMember(2, Name = @"mApplyFriendList", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mApplyFriendList
  {
    get { return _mApplyFriendList; }
  }
}

//推荐好友请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_RecommendFriend")]
public class C2S_RecommendFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// This request is another empty contract, and its bytes are indistinguishable from the other
  /// empty requests.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;

  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

//返回推荐好友请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_RecommendFriend")]
public class S2C_RecommendFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// This is the reply's only member, a repeated PlayerFriendInfo under field 1. An empty list
  /// produces an empty payload.
  /// </summary>
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mRecommendFriendList = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, Name = @"mRecommendFriendList", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mRecommendFriendList
  {
    get { return _mRecommendFriendList; }
  }
}

//通知新请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_NoticeNewRequest")]
public class S2C_NoticeNewRequest : ProtoBuf.IExtensible {
  /// <summary>
  /// The shape matches S2C_RecommendFriend and S2C_NoticeNewFriend, each with a PlayerFriendInfo
  /// list at field 1. All three produce identical bytes for identical lists.
  /// </summary>
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mRecommendFriendList = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, Name = @"mRecommendFriendList", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mRecommendFriendList
  {
    get { return _mRecommendFriendList; }
  }
}

//通知新好友
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_NoticeNewFriend")]
public class S2C_NoticeNewFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// This list uses the same field number and name as the two classes above. Only the out-of-band
  /// message type tells the receiver which one arrived.
  /// </summary>
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mRecommendFriendList = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, Name = @"mRecommendFriendList", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mRecommendFriendList
  {
    get { return _mRecommendFriendList; }
  }
}

//添加好友请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_AddFriend")]
public class C2S_AddFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// A single required long at field 1 is shared by six request classes here. They encode
  /// identically whether the property is called mFriendGuid or mGuid.
  /// </summary>
  private long _mFriendGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mFriendGuid
  {
    get { return _mFriendGuid; }
    set { _mFriendGuid = value; }
  }
}

//添加好友返回
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_AddFriend")]
public class S2C_AddFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// The result enum is a varint under field 1. Because the field is required, it is written even
  /// when it holds the zero value.
  /// </summary>
  private AddFriendResult _mResult;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mResult", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public AddFriendResult mResult
  {
    get { return _mResult; }
    set { _mResult = value; }
  }
}

//删除好友请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_RemoveFriend")]
public class C2S_RemoveFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// This has the same layout as C2S_AddFriend, so a payload built for one decodes cleanly as the
  /// other.
  /// </summary>
  private long _mFriendGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mFriendGuid
  {
    get { return _mFriendGuid; }
    set { _mFriendGuid = value; }
  }
}

//删除好友返回
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_RemoveFriend")]
public class S2C_RemoveFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// Both fields are required, so they are written even when zero. With mRst = 0 and mGuid = 0, the
  /// payload is four bytes: two tags and two zero varints.
  /// </summary>
  private int _mRst;
  private long _mGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mRst", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public int mRst
  {
    get { return _mRst; }
    set { _mRst = value; }
  }
  [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"mGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mGuid
  {
    get { return _mGuid; }
    set { _mGuid = value; }
  }
}

//名字请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_SearchAccountByName")]
public class C2S_SearchAccountByName : ProtoBuf.IExtensible {
  /// <summary>
  /// Names are encoded as UTF-8, so the byte length can exceed the character count. A two-character
  /// Chinese name, for example, takes six bytes plus the length prefix.
  /// </summary>
  private string _mName;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mName", DataFormat = ProtoBuf.DataFormat.Default)]
  public string mName
  {
    get { return _mName; }
    set { _mName = value; }
  }
}

//名字请求返回
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_SearchAccountByName")]
public class S2C_SearchAccountByName : ProtoBuf.IExtensible {
  /// <summary>
  /// The result code and the list are separate fields. Nothing here ties the list's contents to a
  /// particular mResult value, so readers must handle any combination.
  /// </summary>
  private AddFriendResult _mResult;
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mPlayerInfo = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mResult", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public AddFriendResult mResult
  {
    get { return _mResult; }
    set { _mResult = value; }
  }
  /// <summary>
  /// Matches are repeated under field 2. Zero matches writes no field-2 entries at all.
  /// </summary>
  [ProtoBuf.ProtoMember(2, Name = @"mPlayerInfo", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mPlayerInfo
  {
    get { return _mPlayerInfo; }
  }
}

//玩家guid搜索请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_SearchAccountByGuid")]
public class C2S_SearchAccountByGuid : ProtoBuf.IExtensible {
  /// <summary>
  /// This is a required long guid at field 1, encoded like the other single-guid requests.
  /// </summary>
  private long _mGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mGuid
  {
    get { return _mGuid; }
    set { _mGuid = value; }
  }
}

//玩家GUID搜索返回
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_SearchAccountByGuid")]
public class S2C_SearchAccountByGuid : ProtoBuf.IExtensible {
  /// <summary>
  /// This has the same layout as S2C_SearchAccountByName, an enum at field 1 and a list at field 2.
  /// Only the message type separates the two on the wire.
  /// </summary>
  private AddFriendResult _mResult;
  private readonly System.Collections.Generic.List<PlayerFriendInfo> _mPlayerInfo = new System.Collections.Generic.List<PlayerFriendInfo>();
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mResult", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public AddFriendResult mResult
  {
    get { return _mResult; }
    set { _mResult = value; }
  }
  [ProtoBuf.ProtoMember(2, Name = @"mPlayerInfo", DataFormat = ProtoBuf.DataFormat.Default)]
  public System.Collections.Generic.List<PlayerFriendInfo> mPlayerInfo
  {
    get { return _mPlayerInfo; }
  }
}

//申请好友请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_ApplyFriend")]
public class C2S_ApplyFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// This is another single-long request at field 1. Its bytes match C2S_AddFriend and
  /// C2S_RemoveFriend for the same guid.
  /// </summary>
  private long _mFriendGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mFriendGuid
  {
    get { return _mFriendGuid; }
    set { _mFriendGuid = value; }
  }
}

//按照玩家Guid申请好友
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_ApplyFriendByPlayerGuid")]
public class C2S_ApplyFriendByPlayerGuid : ProtoBuf.IExtensible {
  /// <summary>
  /// The property is named mGuid instead of mFriendGuid, but names never reach the wire. This class
  /// still encodes exactly like C2S_ApplyFriend.
  /// </summary>
  private long _mGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mGuid
  {
    get { return _mGuid; }
    set { _mGuid = value; }
  }
}

//按照玩家名称申请好友
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_ApplyFriendByPlayerName")]
public class C2S_ApplyFriendByPlayerName : ProtoBuf.IExtensible {
  /// <summary>
  /// This carries a player name as required string field 1. Its bytes match C2S_SearchAccountByName
  /// for the same name.
  /// </summary>
  private string _mPlayerName;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mPlayerName", DataFormat = ProtoBuf.DataFormat.Default)]
  public string mPlayerName
  {
    get { return _mPlayerName; }
    set { _mPlayerName = value; }
  }
}

//申请好友返回
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_ApplyFriend")]
public class S2C_ApplyFriend : ProtoBuf.IExtensible {
  /// <summary>
  /// This reply reuses the AddFriendResult enum, so its bytes match S2C_AddFriend for the same
  /// value.
  /// </summary>
  private AddFriendResult _mResult;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mResult", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public AddFriendResult mResult
  {
    get { return _mResult; }
    set { _mResult = value; }
  }
}

//删除申请消息（拒绝）
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_DeleteApply")]
public class C2S_DeleteApply : ProtoBuf.IExtensible {
  /// <summary>
  /// This request carries a single guid, field 1, as a plain varint. A negative value would take
  /// ten bytes.
  /// </summary>
  private long _mFriendGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mFriendGuid
  {
    get { return _mFriendGuid; }
    set { _mFriendGuid = value; }
  }
}

//删除申请返回
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_DeleteApply")]
public class S2C_DeleteApply : ProtoBuf.IExtensible {
  /// <summary>
  /// This reply carries back a single required guid at field 1. Zero is still written, because the
  /// field is required.
  /// </summary>
  private long _mGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mGuid
  {
    get { return _mGuid; }
    set { _mGuid = value; }
  }
}

//好友通知
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"S2C_FriendNotice")]
public class S2C_FriendNotice : ProtoBuf.IExtensible {
  /// <summary>
  /// The only member is a required name string under field 1. The text is carried as
  /// length-prefixed UTF-8.
  /// </summary>
  private string _mName;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mName", DataFormat = ProtoBuf.DataFormat.Default)]
  public string mName
  {
    get { return _mName; }
    set { _mName = value; }
  }
}

//帮助请求
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_FriendHelp")]
public class C2S_FriendHelp : ProtoBuf.IExtensible {
  /// <summary>
  /// This request carries one required guid at field 1. Its byte layout matches the other
  /// single-guid requests.
  /// </summary>
  private long _mFriendGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mFriendGuid
  {
    get { return _mFriendGuid; }
    set { _mFriendGuid = value; }
  }
}

//查看好友信息
[System.Serializable]
[ProtoBuf.ProtoContract(Name = @"C2S_GetFriendShip")]
public class C2S_GetFriendShip : ProtoBuf.IExtensible {
  /// <summary>
  /// This is the last single-guid request, with the same field-1 long layout as C2S_FriendHelp.
  /// </summary>
  private long _mFriendGuid;
  private ProtoBuf.IExtension extensionObject;
  
  ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
  public long mFriendGuid
  {
    get { return _mFriendGuid; }
    set { _mFriendGuid = value; }
  }
}

}
