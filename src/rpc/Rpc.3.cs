/*
 * Defines protobuf-net message contracts for several areas: mail add, delete and update requests,
 * a recharge-state notice, mall shop listings and purchases, in-app order serials, and role
 * formation changes. Each class only holds data. protobuf-net maps every property to the wire by
 * the field number in its ProtoMember attribute, so the numbers are the contract and the property
 * names are not. Each class also implements GetExtensionObject, which gives the serializer a
 * lazily created slot for fields it does not recognise, so those fields survive a decode and
 * re-encode. Several messages nest shared types such as MailData, MallSysGoodsData and
 * RoleAndPosition, so a change to one of those contracts changes the wire form of every message
 * that embeds it. Nothing in these classes checks values; ranges and meaning are left to the code
 * that builds or reads the messages.
 */
namespace rpc {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_AddMailByAccountNames")]
  public partial class S2D_Mail_AddMailByAccountNames : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries one MailData for a list of recipient names, plus a server id and a client id.
    /// protobuf-net calls this parameterless constructor and then fills properties from the stream,
    /// so the field initialisers below are the values a field keeps when the stream omits it.
    /// </summary>
    public S2D_Mail_AddMailByAccountNames() {}
    
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it holds the default 0, so a
    /// receiver always finds ServerId on the wire. With TwosComplement the int is a plain varint:
    /// 300 takes two bytes, but any negative value, such as -1, is sign-extended and takes ten
    /// bytes.
    /// </summary>
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    /// <summary>
    /// Field number 2, not the property name, identifies this value on the wire. Renaming the
    /// property is harmless to peers, but renumbering it breaks every peer built against the
    /// current numbers.
    /// </summary>
    private int _clientId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clientId {
      get { return _clientId; }
      set { _clientId = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net appends decoded names into this
    /// same instance. Because the field is repeated and not packed, each string is written under
    /// its own tag 3. An empty list writes nothing, so an empty list and an absent field decode the
    /// same way, and duplicate names stay as separate entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _name = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> name {
      get { return _name; }
    }
  
    /// <summary>
    /// Starts null and stays null until a caller assigns it or the stream supplies field 4. The
    /// nested MailData is written as a length-prefixed sub-message, so its own field numbers are
    /// independent of this class's numbers.
    /// </summary>
    private MailData _mailData = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailData mailData {
      get { return _mailData; }
      set { _mailData = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose numbers match no ProtoMember here.
    /// Extensible.GetExtensionObject creates the object only when createIfMissing is true, so a
    /// message with no unknown fields never allocates it. Every class in this file ends with this
    /// same pair of members.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so the method is reachable only through an IExtensible reference and
    /// is not part of the message's public surface.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_AddMailByPlayerName")]
  public partial class S2D_Mail_AddMailByPlayerName : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Same server id, client id and MailData as S2D_Mail_AddMailByAccountNames, but with a single
    /// recipient name. Field 3 here is one required string rather than a repeated list.
    /// </summary>
    public S2D_Mail_AddMailByPlayerName() {}
    
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    private int _clientId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clientId {
      get { return _clientId; }
      set { _clientId = value; }
    }
    /// <summary>
    /// No initialiser, so the name is null until it is assigned or decoded.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
  
    /// <summary>
    /// Required sub-message under field 4, matching the numbering of the account-names variant so
    /// the two share a layout for their first, second and fourth fields.
    /// </summary>
    private MailData _mailData = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailData mailData {
      get { return _mailData; }
      set { _mailData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_AddMailByAccountGuid")]
  public partial class S2D_Mail_AddMailByAccountGuid : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Targets a recipient by a 64-bit id in field 2 instead of a name, and carries no client id.
    /// </summary>
    public S2D_Mail_AddMailByAccountGuid() {}
    
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    /// <summary>
    /// A long with TwosComplement is an int64 varint. Ids up to 127 take one byte, the largest
    /// positive values take nine, and any negative value takes ten.
    /// </summary>
    private long _mGUid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mGUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mGUid {
      get { return _mGUid; }
      set { _mGUid = value; }
    }
  
    private MailData _mailData = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailData mailData {
      get { return _mailData; }
      set { _mailData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_AddMailByPlayerGuid")]
  public partial class S2D_Mail_AddMailByPlayerGuid : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Field for field, this has the same layout as S2D_Mail_AddMailByAccountGuid: ServerId is 1,
    /// mGUid is 2 and mailData is 3. The bytes of one therefore decode as the other. Only the
    /// contract name tells them apart, and protobuf-net does not write that name into the payload.
    /// </summary>
    public S2D_Mail_AddMailByPlayerGuid() {}
    
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    private long _mGUid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mGUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mGUid {
      get { return _mGUid; }
      set { _mGUid = value; }
    }
  
    private MailData _mailData = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailData mailData {
      get { return _mailData; }
      set { _mailData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_DeleMail")]
  public partial class S2D_Mail_DeleMail : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Names mail to remove by a list of 64-bit ids, alongside a server id.
    /// </summary>
    public S2D_Mail_DeleMail() {}
    
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    /// <summary>
    /// Not packed, so each id is written as its own tag-2 varint; three ids cost three tags plus
    /// three values. With no setter, decoding appends to the existing list. Merging into a reused
    /// instance therefore adds to the ids it already holds instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _mGuid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"mGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> mGuid {
      get { return _mGuid; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_UpdateMail")]
  public partial class S2D_Mail_UpdateMail : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries a server id and a whole MailData. No mail id field exists outside MailData.
    /// </summary>
    public S2D_Mail_UpdateMail() {}
    
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private MailData _mailData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailData mailData {
      get { return _mailData; }
      set { _mailData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_Mail_DeleAllMail")]
  public partial class S2D_Mail_DeleAllMail : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Identifies the target by one 64-bit account id rather than by a list of mail ids.
    /// </summary>
    public S2D_Mail_DeleAllMail() {}
    
    private int _ServerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    /// <summary>
    /// Required, so an account id of 0 is still written and the receiver sees 0 rather than a
    /// missing field.
    /// </summary>
    private long _mAccountGuid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mAccountGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mAccountGuid {
      get { return _mAccountGuid; }
      set { _mAccountGuid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"D2S_Mail_AddMail")]
  public partial class D2S_Mail_AddMail : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds an account id, the MailData, and a second 64-bit id in field 3. All three are
    /// required, so delMailGuid is written even when it is 0.
    /// </summary>
    public D2S_Mail_AddMail() {}
    
    private long _mAccountGuid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mAccountGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mAccountGuid {
      get { return _mAccountGuid; }
      set { _mAccountGuid = value; }
    }
  
    private MailData _mailData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailData mailData {
      get { return _mailData; }
      set { _mailData = value; }
    }
    private long _delMailGuid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"delMailGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long delMailGuid {
      get { return _delMailGuid; }
      set { _delMailGuid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"D2S_ClearRechargeState")]
  public partial class D2S_ClearRechargeState : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries only a required level value. Because IsRequired writes it regardless of value, a
    /// level of 0 still produces a non-empty message.
    /// </summary>
    public D2S_ClearRechargeState() {}
    
    private int _m_Level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_Level {
      get { return _m_Level; }
      set { _m_Level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MallSysGoodsData")]
  public partial class MallSysGoodsData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Describes one shop entry. All nine fields are required, so each entry writes all nine even
    /// when they are zero, and S2C_MallSysEnterShop repeats that cost for every entry in its list.
    /// </summary>
    public MallSysGoodsData() {}
    
    private int _mGoodsId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mGoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mGoodsId {
      get { return _mGoodsId; }
      set { _mGoodsId = value; }
    }
    private int _mweight = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mweight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mweight {
      get { return _mweight; }
      set { _mweight = value; }
    }
    private int _mItemId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mItemId {
      get { return _mItemId; }
      set { _mItemId = value; }
    }
    private int _mItemNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mItemNum {
      get { return _mItemNum; }
      set { _mItemNum = value; }
    }
    /// <summary>
    /// The enum travels as its underlying integer in varint form. default(CurrencyType) is the
    /// member whose value is 0, or an unnamed 0 if the enum defines none.
    /// </summary>
    private CurrencyType _mCurrencyType = default(CurrencyType);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mCurrencyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CurrencyType mCurrencyType {
      get { return _mCurrencyType; }
      set { _mCurrencyType = value; }
    }
    private int _mCurrencyNum = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"mCurrencyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mCurrencyNum {
      get { return _mCurrencyNum; }
      set { _mCurrencyNum = value; }
    }
    /// <summary>
    /// The two limit counts are separate required ints. Nothing here relates them to each other or
    /// to mVipDiscount.
    /// </summary>
    private int _mLimitTimesGene = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"mLimitTimesGene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mLimitTimesGene {
      get { return _mLimitTimesGene; }
      set { _mLimitTimesGene = value; }
    }
    private int _mLimitTimesVip = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"mLimitTimesVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mLimitTimesVip {
      get { return _mLimitTimesVip; }
      set { _mLimitTimesVip = value; }
    }
    private int _mVipDiscount = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"mVipDiscount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mVipDiscount {
      get { return _mVipDiscount; }
      set { _mVipDiscount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_MallSysEnterShop")]
  public partial class C2S_MallSysEnterShop : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Asks for one shop by EShopType, which is its only field.
    /// </summary>
    public C2S_MallSysEnterShop() {}
    
    private EShopType _mShopType = default(EShopType);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EShopType mShopType {
      get { return _mShopType; }
      set { _mShopType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_MallSysEnterShop")]
  public partial class S2C_MallSysEnterShop : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Replies with the shop type and zero or more goods entries. Each MallSysGoodsData is written
    /// as its own length-prefixed sub-message under tag 2.
    /// </summary>
    public S2C_MallSysEnterShop() {}
    
    private EShopType _mShopType = default(EShopType);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mShopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EShopType mShopType {
      get { return _mShopType; }
      set { _mShopType = value; }
    }
    /// <summary>
    /// An empty shop writes no tag 2 at all, so a receiver cannot tell an empty shop from an
    /// omitted list. Entries decode in the order they were written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MallSysGoodsData> _mGoodsData = new global::System.Collections.Generic.List<MallSysGoodsData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"mGoodsData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MallSysGoodsData> mGoodsData {
      get { return _mGoodsData; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_MallSysBuyItem")]
  public partial class C2S_MallSysBuyItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Names one item to buy by an int shop id and an int goods id. The reply type below carries
    /// the same two ids in fields 2 and 3, after its result in field 1.
    /// </summary>
    public C2S_MallSysBuyItem() {}
    
    private int _mShopId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mShopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mShopId {
      get { return _mShopId; }
      set { _mShopId = value; }
    }
    private int _mGoodsId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mGoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mGoodsId {
      get { return _mGoodsId; }
      set { _mGoodsId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_MallSysBuyItem")]
  public partial class S2C_MallSysBuyItem : global::ProtoBuf.IExtensible {
    public S2C_MallSysBuyItem() {}
    
    /// <summary>
    /// mResult is a bare int; no enum in this file gives its values a meaning.
    /// </summary>
    private int _mResult = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mResult {
      get { return _mResult; }
      set { _mResult = value; }
    }
    private int _mShopId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mShopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mShopId {
      get { return _mShopId; }
      set { _mShopId = value; }
    }
    private int _mGoodsId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mGoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mGoodsId {
      get { return _mGoodsId; }
      set { _mGoodsId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_IapGetOrderSerial")]
  public partial class C2S_IapGetOrderSerial : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Requests an order serial for one product on one payment system. The type enum comes from the
    /// payrpc namespace, so its integer values must match between sender and receiver.
    /// </summary>
    public C2S_IapGetOrderSerial() {}
    
    private payrpc.IAPSystemType _iapType = default(payrpc.IAPSystemType);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public payrpc.IAPSystemType iapType {
      get { return _iapType; }
      set { _iapType = value; }
    }
    /// <summary>
    /// Required string with no initialiser, so it is null until assigned.
    /// </summary>
    private string _productID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string productID {
      get { return _productID; }
      set { _productID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_IapGetOrderSerial")]
  public partial class S2C_IapGetOrderSerial : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Answers with the system type, the serial, the product id and a repeated list of metaData
    /// strings. The field numbers differ from the request: productID is 3 here but 2 in
    /// C2S_IapGetOrderSerial, so the two types cannot share a decoder.
    /// </summary>
    public S2C_IapGetOrderSerial() {}
    
    private payrpc.IAPSystemType _iapType = default(payrpc.IAPSystemType);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public payrpc.IAPSystemType iapType {
      get { return _iapType; }
      set { _iapType = value; }
    }
    private string _orderSerial;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"orderSerial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderSerial {
      get { return _orderSerial; }
      set { _orderSerial = value; }
    }
    private string _productID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string productID {
      get { return _productID; }
      set { _productID = value; }
    }
    /// <summary>
    /// Optional repeated strings. Their order is kept on the wire, decoding appends to this list,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _metaData = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"metaData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> metaData {
      get { return _metaData; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_IapPurchaseProduct")]
  public partial class S2C_IapPurchaseProduct : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries only a success flag. A bool with DataFormat.Default is a one-byte varint, and
    /// IsRequired keeps false on the wire instead of dropping it as a default.
    /// </summary>
    public S2C_IapPurchaseProduct() {}
    
    private bool _isOk = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOk {
      get { return _isOk; }
      set { _isOk = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_RoleLeaveFormation")]
  public partial class C2S_RoleLeaveFormation : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Sends one role index to take out of the formation.
    /// </summary>
    public C2S_RoleLeaveFormation() {}
    
    private int _roleIdx = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx {
      get { return _roleIdx; }
      set { _roleIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_RoleLeaveFormation")]
  public partial class S2C_RoleLeaveFormation : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The reply pairs an ERemoveRoleFromFormationResult in field 1 with the role index in field 2.
    /// </summary>
    public S2C_RoleLeaveFormation() {}
    
    private ERemoveRoleFromFormationResult _result = default(ERemoveRoleFromFormationResult);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ERemoveRoleFromFormationResult result {
      get { return _result; }
      set { _result = value; }
    }
    private int _roleIdx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx {
      get { return _roleIdx; }
      set { _roleIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_AddRoleFormation")]
  public partial class C2S_AddRoleFormation : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries a role index and a target formation index, both required ints, so 0 is written for
    /// either.
    /// </summary>
    public C2S_AddRoleFormation() {}
    
    private int _roleIdx = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx {
      get { return _roleIdx; }
      set { _roleIdx = value; }
    }
    private int _formationIdx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"formationIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int formationIdx {
      get { return _formationIdx; }
      set { _formationIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_AddRoleFormation")]
  public partial class S2C_AddRoleFormation : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The reply carries the EAddRoleToFormationResult in field 1 and then both indexes in fields 2
    /// and 3. The indexes therefore sit one number higher than in the request.
    /// </summary>
    public S2C_AddRoleFormation() {}
    
    private EAddRoleToFormationResult _result = default(EAddRoleToFormationResult);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EAddRoleToFormationResult result {
      get { return _result; }
      set { _result = value; }
    }
    private int _roleIdx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx {
      get { return _roleIdx; }
      set { _roleIdx = value; }
    }
    private int _formationIdx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"formationIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int formationIdx {
      get { return _formationIdx; }
      set { _formationIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_RoleFormationPos")]
  public partial class C2S_RoleFormationPos : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Same two-field layout as C2S_AddRoleFormation, so for equal values the two payloads are
    /// byte-identical; only the message name distinguishes them.
    /// </summary>
    public C2S_RoleFormationPos() {}
    
    private int _roleIdx = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx {
      get { return _roleIdx; }
      set { _roleIdx = value; }
    }
    private int _formationIdx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"formationIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int formationIdx {
      get { return _formationIdx; }
      set { _formationIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleAndPosition")]
  public partial class RoleAndPosition : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Pairs one role index with its position, and serves as the repeated element of
    /// S2C_RoleFormationPos.
    /// </summary>
    public RoleAndPosition() {}
    
    private int _roleIdx = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx {
      get { return _roleIdx; }
      set { _roleIdx = value; }
    }
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_RoleFormationPos")]
  public partial class S2C_RoleFormationPos : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Reuses EAddRoleToFormationResult for its status and returns a list of RoleAndPosition
    /// entries.
    /// </summary>
    public S2C_RoleFormationPos() {}
    
    private EAddRoleToFormationResult _result = default(EAddRoleToFormationResult);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EAddRoleToFormationResult result {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Each entry is a sub-message under tag 2. This class does not reject duplicate role indexes
    /// or positions.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleAndPosition> _roles = new global::System.Collections.Generic.List<RoleAndPosition>();
    [global::ProtoBuf.ProtoMember(2, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleAndPosition> roles {
      get { return _roles; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_DungeonChangeFormation")]
  public partial class C2S_DungeonChangeFormation : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Declares no fields, so a fresh instance serialises to zero bytes. Any fields present in a
    /// received payload go into the extension object below.
    /// </summary>
    public C2S_DungeonChangeFormation() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
