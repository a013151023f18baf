/*
 * Defines protobuf-net message contracts: a role record, a mail record, two aggregate records that
 * bundle roles, items, mails and shop goods, a small three-field request, and a player summary.
 * The types hold data only, with each public property backed by a private field and no logic
 * beyond get and set. Wire layout comes entirely from the ProtoMember tag numbers and DataFormat
 * settings, so field order in the class does not matter. The aggregates hold RoleData and MailData
 * in lists or single references, so changing the layout of one of those types also changes every
 * aggregate that contains it. Each type keeps an extension slot so fields it does not declare
 * survive a read-then-write round trip.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleData")]
  public partial class RoleData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create an instance before filling it
    /// during deserialization. Every member of RoleData is marked IsRequired, so each value is
    /// written even when it is zero, and a freshly built instance serializes all of its numeric
    /// fields. Reference members (strings, c_info, pythonData) stay null until assigned.
    /// </summary>
    public RoleData() {}
    
    /// <summary>
    /// Tag 1 with wire type varint gives the one-byte key (1&lt;&lt;3)|0 = 0x08. TwosComplement
    /// writes the long as a plain varint: 5 costs one byte, 300 costs two (0xAC 0x02), and any
    /// negative value costs ten.
    /// </summary>
    private long _uniqueid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uniqueid
    {
      get { return _uniqueid; }
      set { _uniqueid = value; }
    }
    /// <summary>
    /// Tag 2 uses the same plain varint encoding as uniqueid, so a negative value here also takes
    /// ten bytes.
    /// </summary>
    private long _accountGuid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accountGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long accountGuid
    {
      get { return _accountGuid; }
      set { _accountGuid = value; }
    }
    /// <summary>
    /// Tags 3 and 4 are not declared on this type, so incoming fields with those numbers go into
    /// the extension object instead of a property. The string is written as UTF-8 with a length
    /// prefix.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _guid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Declared as int rather than bool, so any integer round-trips unchanged, not only 0 and 1.
    /// </summary>
    private int _IsInTeam;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"IsInTeam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsInTeam
    {
      get { return _IsInTeam; }
      set { _IsInTeam = value; }
    }
    private int _RoleID;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleID
    {
      get { return _RoleID; }
      set { _RoleID = value; }
    }
    private int _RoleJob;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RoleJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleJob
    {
      get { return _RoleJob; }
      set { _RoleJob = value; }
    }
    private int _Duty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Duty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Duty
    {
      get { return _Duty; }
      set { _Duty = value; }
    }
    private int _RoleType;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RoleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleType
    {
      get { return _RoleType; }
      set { _RoleType = value; }
    }
    private int _Level;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private int _Experience;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Experience
    {
      get { return _Experience; }
      set { _Experience = value; }
    }
    private int _Quality;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Quality
    {
      get { return _Quality; }
      set { _Quality = value; }
    }
    private int _StrengthenTime;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"StrengthenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StrengthenTime
    {
      get { return _StrengthenTime; }
      set { _StrengthenTime = value; }
    }
    /// <summary>
    /// Tag 16 is the first member here whose key needs two bytes: (16&lt;&lt;3)|0 = 128 encodes as
    /// 0x80 0x01. Tags 1 to 15 fit in a single key byte.
    /// </summary>
    private int _Intimacy;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Intimacy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Intimacy
    {
      get { return _Intimacy; }
      set { _Intimacy = value; }
    }
    /// <summary>
    /// A float always uses protobuf's fixed 32-bit wire type 5. The key is (17&lt;&lt;3)|5 = 141,
    /// encoded as 0x8D 0x01, so each of the four float members costs six bytes whatever its value.
    /// </summary>
    private float _Strength;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Strength", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Strength
    {
      get { return _Strength; }
      set { _Strength = value; }
    }
    private float _Agility;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Agility", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Agility
    {
      get { return _Agility; }
      set { _Agility = value; }
    }
    private float _Wit;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Wit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Wit
    {
      get { return _Wit; }
      set { _Wit = value; }
    }
    private float _Vit;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Vit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Vit
    {
      get { return _Vit; }
      set { _Vit = value; }
    }
    /// <summary>
    /// The setters store any value as given, and no ordering between MinAttack and MaxAttack is
    /// enforced in this type.
    /// </summary>
    private int _MinAttack;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"MinAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MinAttack
    {
      get { return _MinAttack; }
      set { _MinAttack = value; }
    }
    private int _MaxAttack;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"MaxAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxAttack
    {
      get { return _MaxAttack; }
      set { _MaxAttack = value; }
    }
    private int _Defense;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"Defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Defense
    {
      get { return _Defense; }
      set { _Defense = value; }
    }
    private int _AttackSpeed;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"AttackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttackSpeed
    {
      get { return _AttackSpeed; }
      set { _AttackSpeed = value; }
    }
    private int _MaxLife;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"MaxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxLife
    {
      get { return _MaxLife; }
      set { _MaxLife = value; }
    }
    private int _SkillEnergy;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"SkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillEnergy
    {
      get { return _SkillEnergy; }
      set { _SkillEnergy = value; }
    }
    private int _Critical;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Critical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Critical
    {
      get { return _Critical; }
      set { _Critical = value; }
    }
    private int _CriticalRate;
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"CriticalRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CriticalRate
    {
      get { return _CriticalRate; }
      set { _CriticalRate = value; }
    }
    private int _DefenseRate;
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"DefenseRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DefenseRate
    {
      get { return _DefenseRate; }
      set { _DefenseRate = value; }
    }
    private int _DodgeRate;
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"DodgeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DodgeRate
    {
      get { return _DodgeRate; }
      set { _DodgeRate = value; }
    }
    /// <summary>
    /// Tags 31 to 35 hold five resistance ints with identical varint encoding. Renumbering any of
    /// them changes how existing bytes are read.
    /// </summary>
    private int _AntiFire;
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"AntiFire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AntiFire
    {
      get { return _AntiFire; }
      set { _AntiFire = value; }
    }
    private int _AntiIce;
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"AntiIce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AntiIce
    {
      get { return _AntiIce; }
      set { _AntiIce = value; }
    }
    private int _AntiLightning;
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"AntiLightning", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AntiLightning
    {
      get { return _AntiLightning; }
      set { _AntiLightning = value; }
    }
    private int _AntiDarkness;
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"AntiDarkness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AntiDarkness
    {
      get { return _AntiDarkness; }
      set { _AntiDarkness = value; }
    }
    private int _AntiBright;
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"AntiBright", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AntiBright
    {
      get { return _AntiBright; }
      set { _AntiBright = value; }
    }
    /// <summary>
    /// A nested message under tag 36 is written length-delimited. The key is (36&lt;&lt;3)|2 = 290,
    /// encoded as 0xA2 0x02, followed by the byte length of the serialized ClothingInfo.
    /// </summary>
    private ClothingInfo _c_info;
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ClothingInfo c_info
    {
      get { return _c_info; }
      set { _c_info = value; }
    }
    private long _SocietyGuid;
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"SocietyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long SocietyGuid
    {
      get { return _SocietyGuid; }
      set { _SocietyGuid = value; }
    }
    /// <summary>
    /// A separate long from accountGuid (tag 2). The two are stored and written independently, and
    /// nothing here keeps them equal.
    /// </summary>
    private long _OwnAccountGuid;
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"OwnAccountGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long OwnAccountGuid
    {
      get { return _OwnAccountGuid; }
      set { _OwnAccountGuid = value; }
    }
    /// <summary>
    /// The skill lists are carried as opaque strings. This type neither parses nor validates their
    /// content.
    /// </summary>
    private string _ActiveSkills;
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"ActiveSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ActiveSkills
    {
      get { return _ActiveSkills; }
      set { _ActiveSkills = value; }
    }
    private string _PassiveSkills;
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"PassiveSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PassiveSkills
    {
      get { return _PassiveSkills; }
      set { _PassiveSkills = value; }
    }
    /// <summary>
    /// Written as a length-prefixed byte field under tag 41. The setter stores the array reference
    /// itself, so later changes to the caller's array are visible through this property.
    /// </summary>
    private byte[] _pythonData;
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"pythonData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] pythonData
    {
      get { return _pythonData; }
      set { _pythonData = value; }
    }
    /// <summary>
    /// Holds fields read with tag numbers this type does not declare, such as 3, 4 or anything
    /// above 41, so they are written back out on reserialization. It stays null until protobuf-net
    /// needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by ref so Extensible can create and store the extension lazily when
    /// createIfMissing is true. When it is false and nothing has been stored yet, no extension is
    /// returned.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailData")]
  public partial class MailData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One mail record: an id, sender and text fields, a send time, four attachment slots, two
    /// flags, and type and reason codes. As with RoleData, every member is IsRequired and always
    /// written.
    /// </summary>
    public MailData() {}
    
    /// <summary>
    /// Tag 1 as a plain varint; a negative id would cost ten bytes.
    /// </summary>
    private long _mGuid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mGuid
    {
      get { return _mGuid; }
      set { _mGuid = value; }
    }
    /// <summary>
    /// Two separate sender strings under tags 2 and 3. Each is written with a UTF-8 length prefix.
    /// </summary>
    private string _mSenderAccount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mSenderAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mSenderAccount
    {
      get { return _mSenderAccount; }
      set { _mSenderAccount = value; }
    }
    private string _mSenderName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mSenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mSenderName
    {
      get { return _mSenderName; }
      set { _mSenderName = value; }
    }
    private string _mTitle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mTitle
    {
      get { return _mTitle; }
      set { _mTitle = value; }
    }
    private string _mContent;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mContent
    {
      get { return _mContent; }
      set { _mContent = value; }
    }
    /// <summary>
    /// Stored as a 32-bit int and written as a varint. This type does not interpret the value.
    /// </summary>
    private int _mSendTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"mSendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mSendTime
    {
      get { return _mSendTime; }
      set { _mSendTime = value; }
    }
    /// <summary>
    /// Each attachment slot is a Type/Id/Num triple, and slot n uses tags 3n+4, 3n+5 and 3n+6. Slot
    /// 1 takes 7 to 9 and slot 4 takes 16 to 18, and from slot 4 onward the keys need two bytes.
    /// There are exactly four slots, and all twelve ints are written even when a slot is empty.
    /// </summary>
    private int _mAttachmentType1;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"mAttachmentType1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentType1
    {
      get { return _mAttachmentType1; }
      set { _mAttachmentType1 = value; }
    }
    private int _mAttachmentId1;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"mAttachmentId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentId1
    {
      get { return _mAttachmentId1; }
      set { _mAttachmentId1 = value; }
    }
    private int _mAttachmentNum1;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"mAttachmentNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentNum1
    {
      get { return _mAttachmentNum1; }
      set { _mAttachmentNum1 = value; }
    }
    private int _mAttachmentType2;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"mAttachmentType2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentType2
    {
      get { return _mAttachmentType2; }
      set { _mAttachmentType2 = value; }
    }
    private int _mAttachmentId2;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"mAttachmentId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentId2
    {
      get { return _mAttachmentId2; }
      set { _mAttachmentId2 = value; }
    }
    private int _mAttachmentNum2;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"mAttachmentNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentNum2
    {
      get { return _mAttachmentNum2; }
      set { _mAttachmentNum2 = value; }
    }
    private int _mAttachmentType3;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"mAttachmentType3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentType3
    {
      get { return _mAttachmentType3; }
      set { _mAttachmentType3 = value; }
    }
    private int _mAttachmentId3;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"mAttachmentId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentId3
    {
      get { return _mAttachmentId3; }
      set { _mAttachmentId3 = value; }
    }
    private int _mAttachmentNum3;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"mAttachmentNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentNum3
    {
      get { return _mAttachmentNum3; }
      set { _mAttachmentNum3 = value; }
    }
    private int _mAttachmentType4;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"mAttachmentType4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentType4
    {
      get { return _mAttachmentType4; }
      set { _mAttachmentType4 = value; }
    }
    private int _mAttachmentId4;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"mAttachmentId4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentId4
    {
      get { return _mAttachmentId4; }
      set { _mAttachmentId4 = value; }
    }
    private int _mAttachmentNum4;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"mAttachmentNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mAttachmentNum4
    {
      get { return _mAttachmentNum4; }
      set { _mAttachmentNum4 = value; }
    }
    /// <summary>
    /// A bool is written as varint 0 or 1. The key (19&lt;&lt;3)|0 = 152 encodes as 0x98 0x01, so
    /// true costs three bytes in total.
    /// </summary>
    private bool _mIsRead;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"mIsRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool mIsRead
    {
      get { return _mIsRead; }
      set { _mIsRead = value; }
    }
    /// <summary>
    /// Tag 20 uses the same varint 0 or 1 encoding as mIsRead and is set independently of it.
    /// </summary>
    private bool _mIsnew;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"mIsnew", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool mIsnew
    {
      get { return _mIsnew; }
      set { _mIsnew = value; }
    }
    /// <summary>
    /// Tag 21, an int code that this type does not interpret.
    /// </summary>
    private int _nType;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    /// <summary>
    /// mReason and mReasonParam under tags 22 and 23 are independent ints. Nothing here links their
    /// values.
    /// </summary>
    private int _mReason;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"mReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mReason
    {
      get { return _mReason; }
      set { _mReason = value; }
    }
    private int _mReasonParam;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"mReasonParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mReasonParam
    {
      get { return _mReasonParam; }
      set { _mReasonParam = value; }
    }
    /// <summary>
    /// Holds unknown mail fields so they survive a round trip, in the same way as RoleData.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerAllData")]
  public partial class PlayerAllData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Bundles account, player, main role, pets, three item groups, mails and shop goods into one
    /// message. Single members are optional and default to null, while list members are created
    /// empty here and are never null.
    /// </summary>
    public PlayerAllData() {}
    
    /// <summary>
    /// IsRequired false together with DefaultValue(null) means the field is left out when null.
    /// After deserialization it remains null if the sender did not include it, so readers must
    /// check for null before using it.
    /// </summary>
    private AccountData _accountData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(AccountData))]
    public AccountData accountData
    {
      get { return _accountData; }
      set { _accountData = value; }
    }
    /// <summary>
    /// The list is created with the object and exposed only through a getter, so protobuf-net fills
    /// this existing instance when reading. Deserializing into an object that already holds items
    /// adds to them rather than replacing them. Each element is written as its own tag-2 field, and
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleData> _petData = new global::System.Collections.Generic.List<RoleData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"petData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleData> petData
    {
      get { return _petData; }
    }
  
    /// <summary>
    /// An optional message under tag 3, left out when null.
    /// </summary>
    private PlayerData _playerData = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PlayerData))]
    public PlayerData playerData
    {
      get { return _playerData; }
      set { _playerData = value; }
    }
    /// <summary>
    /// The main role is kept apart from petData and written under its own tag 4. A RoleData placed
    /// here does not appear in the petData list unless it is also added there.
    /// </summary>
    private RoleData _mainRoleData = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mainRoleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(RoleData))]
    public RoleData mainRoleData
    {
      get { return _mainRoleData; }
      set { _mainRoleData = value; }
    }
    /// <summary>
    /// Three ItemData lists are told apart only by their tags 5, 6 and 7. An item added to one list
    /// is written only under that list's tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemData> _accountItemData = new global::System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"accountItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemData> accountItemData
    {
      get { return _accountItemData; }
    }
  
    private readonly global::System.Collections.Generic.List<ItemData> _playerItemData = new global::System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(6, Name=@"playerItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemData> playerItemData
    {
      get { return _playerItemData; }
    }
  
    private readonly global::System.Collections.Generic.List<ItemData> _roleItemData = new global::System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(7, Name=@"roleItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemData> roleItemData
    {
      get { return _roleItemData; }
    }
  
    /// <summary>
    /// Each MailData is written as one length-delimited tag-8 field. The list is never null but can
    /// be empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MailData> _mailData = new global::System.Collections.Generic.List<MailData>();
    [global::ProtoBuf.ProtoMember(8, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailData> mailData
    {
      get { return _mailData; }
    }
  
    /// <summary>
    /// Repeated under tag 9, filled into the existing list in the same way as the other
    /// collections.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShopGoodsInfo> _shopGoodsInfo = new global::System.Collections.Generic.List<ShopGoodsInfo>();
    [global::ProtoBuf.ProtoMember(9, Name=@"shopGoodsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopGoodsInfo> shopGoodsInfo
    {
      get { return _shopGoodsInfo; }
    }
  
    /// <summary>
    /// Holds fields this aggregate does not declare, such as tags above 9.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountShareData")]
  public partial class AccountShareData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds account, pets, items, role items, mails and shop goods, with no player or main-role
    /// field. Its tag numbers differ from PlayerAllData after tag 2: tag 3 here is the itemData
    /// list, while in PlayerAllData it is the playerData message. For that reason, bytes written as
    /// one type cannot be read as the other.
    /// </summary>
    public AccountShareData() {}
    
    /// <summary>
    /// Optional and left out when null, as in PlayerAllData. Callers must check for null after
    /// reading.
    /// </summary>
    private AccountData _accountData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(AccountData))]
    public AccountData accountData
    {
      get { return _accountData; }
      set { _accountData = value; }
    }
    /// <summary>
    /// Tag 2 matches PlayerAllData.petData, but the same id leads to different fields from tag 3
    /// onward.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleData> _petData = new global::System.Collections.Generic.List<RoleData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"petData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleData> petData
    {
      get { return _petData; }
    }
  
    /// <summary>
    /// A single item list under tag 3. PlayerAllData splits items into account, player and role
    /// lists under tags 5 to 7 instead.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemData> _itemData = new global::System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemData> itemData
    {
      get { return _itemData; }
    }
  
    /// <summary>
    /// Tag 4 here, where PlayerAllData uses tag 7 for its list of the same name.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemData> _roleItemData = new global::System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"roleItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemData> roleItemData
    {
      get { return _roleItemData; }
    }
  
    /// <summary>
    /// Tag 5 here, versus tag 8 in PlayerAllData.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MailData> _mailData = new global::System.Collections.Generic.List<MailData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailData> mailData
    {
      get { return _mailData; }
    }
  
    /// <summary>
    /// Tag 6 here, versus tag 9 in PlayerAllData.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShopGoodsInfo> _shopGoodsInfo = new global::System.Collections.Generic.List<ShopGoodsInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"shopGoodsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopGoodsInfo> shopGoodsInfo
    {
      get { return _shopGoodsInfo; }
    }
  
    /// <summary>
    /// Holds any field this type does not declare, including tags that PlayerAllData uses beyond 6.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2D_LoadAccountPlayerInfo")]
  public partial class S2D_LoadAccountPlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries three required values: an int client id, an int server account id and an account
    /// string. All three are written even when the ints are zero.
    /// </summary>
    public S2D_LoadAccountPlayerInfo() {}
    
    /// <summary>
    /// Tag 1, a 32-bit int written as a plain varint.
    /// </summary>
    private int _clientID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"clientID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clientID
    {
      get { return _clientID; }
      set { _clientID = value; }
    }
    /// <summary>
    /// Tag 2, a 32-bit int. The serverAccountID and the account string under tag 3 are separate
    /// fields, and nothing here checks that they agree.
    /// </summary>
    private int _serverAccountID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"serverAccountID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int serverAccountID
    {
      get { return _serverAccountID; }
      set { _serverAccountID = value; }
    }
    /// <summary>
    /// Written as a UTF-8 length-prefixed string under tag 3.
    /// </summary>
    private string _account;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string account
    {
      get { return _account; }
      set { _account = value; }
    }
    /// <summary>
    /// Holds request fields that this type does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerBase")]
  public partial class PlayerBase : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A compact player record: name, GUID, job, level, appearance and last login time, all
    /// required and always written.
    /// </summary>
    public PlayerBase() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// The property is spelled GUID here, while RoleData uses guid. The two are separate properties
    /// on different types.
    /// </summary>
    private long _GUID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long GUID
    {
      get { return _GUID; }
      set { _GUID = value; }
    }
    /// <summary>
    /// The enum is written as a varint of its underlying numeric value, so a negative member would
    /// cost ten bytes. RoleData.RoleJob is a plain int, so moving a value between the two needs an
    /// explicit cast.
    /// </summary>
    private ERoleJob _job;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ERoleJob job
    {
      get { return _job; }
      set { _job = value; }
    }
    /// <summary>
    /// A 32-bit level written as a varint. Values from 0 to 127 take one byte after the key.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// A nested ClothingInfo under tag 5, written length-delimited with the one-byte key
    /// (5&lt;&lt;3)|2 = 0x2A.
    /// </summary>
    private ClothingInfo _c_info;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ClothingInfo c_info
    {
      get { return _c_info; }
      set { _c_info = value; }
    }
    /// <summary>
    /// A 32-bit int under tag 6. This type does not interpret its value.
    /// </summary>
    private int _lastLoginTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastLoginTime
    {
      get { return _lastLoginTime; }
      set { _lastLoginTime = value; }
    }
    /// <summary>
    /// Holds fields outside tags 1 to 6 so they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
