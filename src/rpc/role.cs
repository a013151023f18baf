/*
 * Declares protobuf-net message contracts for dungeon formation changes and sweeps, for pet
 * strengthening, combining, selling and smelting, and for a society ad hall with rooms and open
 * times. Each class only holds data: the sender sets properties, protobuf-net writes each member
 * under its ProtoMember tag, and the peer reads the bytes back by tag. Some contracts nest others,
 * as SocietyAdRoomInfo, ActivityTime and SocAdTypeTimes do inside the ad-hall replies. Every class
 * keeps its own extensionObject so fields with undeclared tags survive a read and re-write, and no
 * code here enforces ranges or an order of calls.
 */
namespace rpc
{
  // Messages

  [ProtoBuf.ProtoContract(Name=@"S2C_DungeonChangeFormation")]
  [global::System.Serializable]
  public class S2C_DungeonChangeFormation : global::ProtoBuf.IExtensible
  {
    private EDungeonChangeFormation _result;
    private EDungeonChangeFormationReason _reason;
    /// <summary>
    /// The list is created once and exposed by a get-only property, so it is never null and callers
    /// fill it with Add. When protobuf-net reads tag 3 it appends to this same list, so merging a
    /// second payload into one object adds its roles after the existing ones instead of replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleAndPosition> _roles = new global::System.Collections.Generic.List<RoleAndPosition>();
    public S2C_DungeonChangeFormation() {
    }
    /// <summary>
    /// Both result and reason are IsRequired, so protobuf-net writes them even when they hold the
    /// enum value 0. With TwosComplement each is a plain varint of its underlying integer, and a
    /// negative enum value would take ten bytes.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EDungeonChangeFormation result
    {
      get { return _result; }
      set { _result = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EDungeonChangeFormationReason reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    /// <summary>
    /// Each RoleAndPosition is written as its own length-delimited nested message under tag 3, in
    /// list order. An empty list writes nothing, and the reader ends up with an empty list rather
    /// than null.
    /// </summary>
    [ProtoBuf.ProtoMember(3, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleAndPosition> roles
    {
      get { return _roles; }
    }
    /// <summary>
    /// Holds data for tags this contract does not declare. It stays null until
    /// Extensible.GetExtensionObject is called with createIfMissing true, so messages without
    /// unknown fields carry no extra object. Unknown fields read from a peer are kept and written
    /// out again on re-serialization.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference. Passing
    /// the field by ref lets the library allocate the store in place the first time it is needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Holds one enum and one int, both required, so both are written on every serialization; nothing
  /// here relates the int to the enum.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"S2C_DungeonChangeFormationTime")]
  [global::System.Serializable]
  public class S2C_DungeonChangeFormationTime : global::ProtoBuf.IExtensible
  {
    private EDungeonChangeFormationTime _timeType;
    private int _timeValue;
    public S2C_DungeonChangeFormationTime() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"timeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EDungeonChangeFormationTime timeType
    {
      get { return _timeType; }
      set { _timeType = value; }
    }
    /// <summary>
    /// timeValue is written as a standard varint: 0 takes one byte, 300 takes two, and a negative
    /// value takes ten because TwosComplement sign-extends it to 64 bits.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"timeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timeValue
    {
      get { return _timeValue; }
      set { _timeValue = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Two required identifiers plus two optional 64-bit GUIDs whose unset value is -1 rather than 0.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"C2S_SweepDungeon")]
  [global::System.Serializable]
  public class C2S_SweepDungeon : global::ProtoBuf.IExtensible
  {
    private int _chapterID;
    private int _dungeonID;
    /// <summary>
    /// The initializer and DefaultValue both use -1, which makes an omitted field read back as -1.
    /// protobuf-net skips writing tag 3 when the value equals -1, and a reader that sees no tag 3
    /// keeps this initializer. Setting it to 0 writes tag 3 with value 0, while leaving it at -1
    /// writes nothing. Changing one of the two -1s without the other would make an unset value
    /// arrive as something else.
    /// </summary>
    private long _friendAccountGUID = (long)-1;
    /// <summary>
    /// Same scheme under tag 4, independent of the friend GUID, so a request may carry either, both
    /// or neither. Negative values other than -1 cost ten bytes on the wire.
    /// </summary>
    private long _societyPetGUID = (long)-1;
    public C2S_SweepDungeon() {
    }
    /// <summary>
    /// chapterID and dungeonID are both required, so a zero ID is still written rather than left
    /// for the reader to infer.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonID
    {
      get { return _dungeonID; }
      set { _dungeonID = value; }
    }
    [global::System.ComponentModel.DefaultValue((long)-1)]
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"friendAccountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long friendAccountGUID
    {
      get { return _friendAccountGUID; }
      set { _friendAccountGUID = value; }
    }
    [global::System.ComponentModel.DefaultValue((long)-1)]
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"societyPetGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long societyPetGUID
    {
      get { return _societyPetGUID; }
      set { _societyPetGUID = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [ProtoBuf.ProtoContract(Name=@"S2C_SweepDungeon")]
  [global::System.Serializable]
  public class S2C_SweepDungeon : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// result is the only scalar. The two reward lists sit under separate tags 2 and 3, and nothing
    /// in this class ties their contents to the result value, so readers see empty lists when the
    /// sender adds nothing.
    /// </summary>
    private ESweepDungeonResult _result;
    private readonly global::System.Collections.Generic.List<RewardObject> _playerRewards = new global::System.Collections.Generic.List<RewardObject>();
    /// <summary>
    /// Both reward lists are readonly, so reusing one instance for a second reply requires clearing
    /// them first, or the old rewards are sent again.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleRewards> _roleRewards = new global::System.Collections.Generic.List<RoleRewards>();
    public S2C_SweepDungeon() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ESweepDungeonResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    [ProtoBuf.ProtoMember(2, Name=@"playerRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RewardObject> playerRewards
    {
      get { return _playerRewards; }
    }
    [ProtoBuf.ProtoMember(3, Name=@"roleRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleRewards> roleRewards
    {
      get { return _roleRewards; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // 强化宠物请求
  [ProtoBuf.ProtoContract(Name=@"C2S_StrengthenPet")]
  [global::System.Serializable]
  public class C2S_StrengthenPet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// destPetIdx is a single required index, while the consumed indices are a separate list.
    /// Nothing here stops the target index from also appearing in that list, or an index from
    /// appearing twice.
    /// </summary>
    private int _destPetIdx;
    /// <summary>
    /// Not marked IsPacked, so each consumed index goes out as its own tag-2 varint entry, in list
    /// order and with duplicates kept. Three indices cost three tag bytes plus their values, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _consumePetIdx = new global::System.Collections.Generic.List<int>();
    public C2S_StrengthenPet() {
    }
	// 目标宠物idx
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"destPetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int destPetIdx
    {
      get { return _destPetIdx; }
      set { _destPetIdx = value; }
    }
	// 被吞噬的宠物idx
    [ProtoBuf.ProtoMember(2, Name=@"consumePetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> consumePetIdx
    {
      get { return _consumePetIdx; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // 强化宠物返回
  [ProtoBuf.ProtoContract(Name=@"S2C_StrengthenPetEx")]
  [global::System.Serializable]
  public class S2C_StrengthenPetEx : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// result and destPetIdx are required. The three counters after them are optional with
    /// DefaultValue 0, so a zero counter is not written and a reader cannot tell a zero from an
    /// omitted field.
    /// </summary>
    private EStrenthenPetResult _result;
    private int _destPetIdx;
    /// <summary>
    /// Declared third but carried under tag 6: the tag, not the position in the class, identifies
    /// the field on the wire. Renumbering it, or reusing 6 for another member, would break exchange
    /// with peers built from this contract.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _consumePetIdx = new global::System.Collections.Generic.List<int>();
    private int _strengthenPoint;
    /// <summary>
    /// strengthenUpPoint sits beside strengthenPoint under its own tag 4. No code here derives one
    /// from the other, so each is whatever the sender set.
    /// </summary>
    private int _strengthenUpPoint;
    private int _strengthenTimeDelta;
    public S2C_StrengthenPetEx() {
    }
	// 强化结果
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EStrenthenPetResult result
    {
      get { return _result; }
      set { _result = value; }
    }
	// 目标宠物idx
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"destPetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int destPetIdx
    {
      get { return _destPetIdx; }
      set { _destPetIdx = value; }
    }
	// 被吞噬的宠物idx
    [ProtoBuf.ProtoMember(6, Name=@"consumePetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> consumePetIdx
    {
      get { return _consumePetIdx; }
    }
	// 道行
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strengthenPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int strengthenPoint
    {
      get { return _strengthenPoint; }
      set { _strengthenPoint = value; }
    }
	// 增加的道行
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"strengthenUpPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int strengthenUpPoint
    {
      get { return _strengthenUpPoint; }
      set { _strengthenUpPoint = value; }
    }
	// 购买时间变化量
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"strengthenTimeDelta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int strengthenTimeDelta
    {
      get { return _strengthenTimeDelta; }
      set { _strengthenTimeDelta = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // 查询宠物强化信息
  [ProtoBuf.ProtoContract(Name=@"C2S_GetStrengthenPetInfo")]
  [global::System.Serializable]
  public class C2S_GetStrengthenPetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has the same tags, types and required flags as C2S_StrengthenPet, so the two payloads are
    /// byte-for-byte interchangeable; only the type the receiver deserializes into tells them
    /// apart.
    /// </summary>
    private int _destPetIdx;
    private readonly global::System.Collections.Generic.List<int> _consumePetIdx = new global::System.Collections.Generic.List<int>();
    public C2S_GetStrengthenPetInfo() {
    }
	// 目标宠物idx
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"destPetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int destPetIdx
    {
      get { return _destPetIdx; }
      set { _destPetIdx = value; }
    }
	// 被吞噬的宠物idx列表
    [ProtoBuf.ProtoMember(2, Name=@"consumePetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> consumePetIdx
    {
      get { return _consumePetIdx; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // 强化宠物返回
  [ProtoBuf.ProtoContract(Name=@"S2C_GetStrengthenPetInfoEx")]
  [global::System.Serializable]
  public class S2C_GetStrengthenPetInfoEx : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tags 1 and 2 are required, while tags 3 to 12 are optional ints or a list. A reply that sets
    /// only result and destPetIdx therefore reads back with every other member at 0 or an empty
    /// list.
    /// </summary>
    private EStrenthenPetResult _result;
    private int _destPetIdx;
    private int _needMoney;
    private int _totalPoints;
    private int _strengthenTimeAdd;
    /// <summary>
    /// Tag 12 is the highest here although the field is declared fifth, and S2C_StrengthenPetEx
    /// uses tag 6 for its list of the same name. Here tag 6 is the int strengthenPoint, so an Ex
    /// payload's tag-6 indices parsed as this type would land in strengthenPoint, with the last one
    /// winning.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _consumePetIdx = new global::System.Collections.Generic.List<int>();
    private int _strengthenPoint;
    private int _upPoint;
    /// <summary>
    /// The four stat gains use tags 8 to 11 with default 0, so only non-zero gains are sent. For
    /// example, addStrength 3 with the other three at 0 writes just tag 8, and the reader leaves
    /// the rest at their zero initial values.
    /// </summary>
    private int _addStrength;
    private int _addAgility;
    private int _addWit;
    private int _addVit;
    public S2C_GetStrengthenPetInfoEx() {
    }
	// 强化结果
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EStrenthenPetResult result
    {
      get { return _result; }
      set { _result = value; }
    }
	// 目标宠物idx
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"destPetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int destPetIdx
    {
      get { return _destPetIdx; }
      set { _destPetIdx = value; }
    }
	// 强化需要金币数
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"needMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needMoney
    {
      get { return _needMoney; }
      set { _needMoney = value; }
    }
	// 强化总点数
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalPoints
    {
      get { return _totalPoints; }
      set { _totalPoints = value; }
    }
	// 购买时间增量
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"strengthenTimeAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int strengthenTimeAdd
    {
      get { return _strengthenTimeAdd; }
      set { _strengthenTimeAdd = value; }
    }
	// 吞噬的宠物idx列表
    [ProtoBuf.ProtoMember(12, Name=@"consumePetIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> consumePetIdx
    {
      get { return _consumePetIdx; }
    }
	// 道行
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"strengthenPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int strengthenPoint
    {
      get { return _strengthenPoint; }
      set { _strengthenPoint = value; }
    }
	// 增加的道行
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"upPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upPoint
    {
      get { return _upPoint; }
      set { _upPoint = value; }
    }
	// 增加的力量
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"addStrength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addStrength
    {
      get { return _addStrength; }
      set { _addStrength = value; }
    }
	// 增加的敏捷
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"addAgility", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addAgility
    {
      get { return _addAgility; }
      set { _addAgility = value; }
    }
	// 增加的智力
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"addWit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addWit
    {
      get { return _addWit; }
      set { _addWit = value; }
    }
	// 增加的体力
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"addVit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addVit
    {
      get { return _addVit; }
      set { _addVit = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // 查看是否可以召唤兽合体
  [ProtoBuf.ProtoContract(Name=@"C2S_GetCombinePetInfo")]
  [global::System.Serializable]
  public class C2S_GetCombinePetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Two required indices under tags 1 and 2. The class does not check that they differ or are in
    /// range, and C2S_CombinePet below uses the identical layout.
    /// </summary>
    private int _RoleIdx1;
    private int _RoleIdx2;
    public C2S_GetCombinePetInfo() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx1
    {
      get { return _RoleIdx1; }
      set { _RoleIdx1 = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoleIdx2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx2
    {
      get { return _RoleIdx2; }
      set { _RoleIdx2 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"C2S_CombinePet")]
  [global::System.Serializable]
  public class C2S_CombinePet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same wire layout as C2S_GetCombinePetInfo, so the payload bytes of the two are identical for
    /// the same indices and only the message type separates them.
    /// </summary>
    private int _RoleIdx1;
    private int _RoleIdx2;
    public C2S_CombinePet() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx1
    {
      get { return _RoleIdx1; }
      set { _RoleIdx1 = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoleIdx2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx2
    {
      get { return _RoleIdx2; }
      set { _RoleIdx2 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"C2S_SellPet")]
  [global::System.Serializable]
  public class C2S_SellPet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A single required index. Because it is required, index 0 is still written as tag 1 with
    /// value 0 instead of being dropped as a default.
    /// </summary>
    private int _RoleIdx;
    public C2S_SellPet() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
      get { return _RoleIdx; }
      set { _RoleIdx = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"C2S_SmeltPet")]
  [global::System.Serializable]
  public class C2S_SmeltPet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Identical layout to C2S_SellPet: one required int under tag 1.
    /// </summary>
    private int _RoleIdx;
    public C2S_SmeltPet() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
      get { return _RoleIdx; }
      set { _RoleIdx = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"S2C_SmeltPet")]
  [global::System.Serializable]
  public class S2C_SmeltPet : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Returns the index under tag 2 beside result, both required, so a reader gets both values
    /// even when they are 0.
    /// </summary>
    private ESmeltPetResult _result;
    private int _RoleIdx;
    public S2C_SmeltPet() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ESmeltPetResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
      get { return _RoleIdx; }
      set { _RoleIdx = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Describes one room for a list, and all six members are required. memberNum and maxMemberNum
  /// are independent ints, so no member-count limit is enforced by this class.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"SocietyAdRoomInfo")]
  [global::System.Serializable]
  public class SocietyAdRoomInfo : global::ProtoBuf.IExtensible
  {
    private int _roomIdx;
    /// <summary>
    /// Strings use DataFormat.Default, which protobuf encodes as UTF-8 bytes with a length prefix.
    /// The field starts null until the sender assigns it.
    /// </summary>
    private string _createrName;
    private int _dungeonID;
    private string _dungeonName;
    private int _memberNum;
    private int _maxMemberNum;
    public SocietyAdRoomInfo() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roomIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomIdx
    {
      get { return _roomIdx; }
      set { _roomIdx = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"createrName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string createrName
    {
      get { return _createrName; }
      set { _createrName = value; }
    }
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonID
    {
      get { return _dungeonID; }
      set { _dungeonID = value; }
    }
    [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dungeonName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dungeonName
    {
      get { return _dungeonName; }
      set { _dungeonName = value; }
    }
    [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberNum
    {
      get { return _memberNum; }
      set { _memberNum = value; }
    }
    [ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxMemberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxMemberNum
    {
      get { return _maxMemberNum; }
      set { _maxMemberNum = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"ActivityTime")]
  [global::System.Serializable]
  public class ActivityTime : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Two required ints. This class does not require beginMinutes to be less than endMinutes, or
    /// either to lie in any range.
    /// </summary>
    private int _beginMinutes;
    private int _endMinutes;
    public ActivityTime() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"beginMinutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginMinutes
    {
      get { return _beginMinutes; }
      set { _beginMinutes = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endMinutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endMinutes
    {
      get { return _endMinutes; }
      set { _endMinutes = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"SocAdTypeTimes")]
  [global::System.Serializable]
  public class SocAdTypeTimes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// usedTimes and maxTimes are required and unrelated by any check here. consume is optional
    /// with default 0, so a zero consume is omitted and reads back as 0.
    /// </summary>
    private ESocAdType _adType;
    private int _usedTimes;
    private int _maxTimes;
    private int _consume;
    public SocAdTypeTimes() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"adType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ESocAdType adType
    {
      get { return _adType; }
      set { _adType = value; }
    }
    [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"usedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int usedTimes
    {
      get { return _usedTimes; }
      set { _usedTimes = value; }
    }
    [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxTimes
    {
      get { return _maxTimes; }
      set { _maxTimes = value; }
    }
    [global::System.ComponentModel.DefaultValue(0)]
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int consume
    {
      get { return _consume; }
      set { _consume = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"S2C_SocAdOpenTime")]
  [global::System.Serializable]
  public class S2C_SocAdOpenTime : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// haveOpenTime is a required bool sent as varint 0 or 1, and the list under tag 2 is separate.
    /// Nothing derives the flag from the list, so a reader may see true with an empty list if that
    /// is what the sender set.
    /// </summary>
    private bool _haveOpenTime;
    private readonly global::System.Collections.Generic.List<ActivityTime> _openTime = new global::System.Collections.Generic.List<ActivityTime>();
    public S2C_SocAdOpenTime() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"haveOpenTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool haveOpenTime
    {
      get { return _haveOpenTime; }
      set { _haveOpenTime = value; }
    }
    [ProtoBuf.ProtoMember(2, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityTime> openTime
    {
      get { return _openTime; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"C2S_EnterSocietyAdHall")]
  [global::System.Serializable]
  public class C2S_EnterSocietyAdHall : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no members, so with no extension data attached it serializes to an empty payload;
    /// its meaning comes only from which type it is.
    /// </summary>
    public C2S_EnterSocietyAdHall() {
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"S2C_EnterSocietyAdHall")]
  [global::System.Serializable]
  public class S2C_EnterSocietyAdHall : global::ProtoBuf.IExtensible
  {
    private EEnterSocietyAdHall _result;
    /// <summary>
    /// A single nested message rather than a list. Null matches its DefaultValue, so tag 2 is not
    /// written when it is null, and a reader that gets no tag 2 keeps null. Callers must check for
    /// null before reading usedTimes or maxTimes.
    /// </summary>
    private SocAdTypeTimes _typeTimes = null;
    /// <summary>
    /// Room entries arrive under tag 3 in the order the sender added them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SocietyAdRoomInfo> _adRooms = new global::System.Collections.Generic.List<SocietyAdRoomInfo>();
    public S2C_EnterSocietyAdHall() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EEnterSocietyAdHall result
    {
      get { return _result; }
      set { _result = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"typeTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SocAdTypeTimes typeTimes
    {
      get { return _typeTimes; }
      set { _typeTimes = value; }
    }
    [ProtoBuf.ProtoMember(3, Name=@"adRooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SocietyAdRoomInfo> adRooms
    {
      get { return _adRooms; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"S2C_SocietyAdUpdate")]
  [global::System.Serializable]
  public class S2C_SocietyAdUpdate : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries only rooms, under tag 1 rather than the tag 3 used by S2C_EnterSocietyAdHall, so the
    /// two messages do not decode into each other's room list. An update with no rooms is an empty
    /// payload.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SocietyAdRoomInfo> _adRooms = new global::System.Collections.Generic.List<SocietyAdRoomInfo>();
    public S2C_SocietyAdUpdate() {
    }
    [ProtoBuf.ProtoMember(1, Name=@"adRooms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SocietyAdRoomInfo> adRooms
    {
      get { return _adRooms; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"C2S_LeaveSocietyAdHall")]
  [global::System.Serializable]
  public class C2S_LeaveSocietyAdHall : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Also memberless, so its bytes match C2S_EnterSocietyAdHall exactly; a receiver can tell the
    /// two apart only from information outside the payload.
    /// </summary>
    public C2S_LeaveSocietyAdHall() {
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoBuf.ProtoContract(Name=@"C2S_SocietyCreateAdRoom")]
  [global::System.Serializable]
  public class C2S_SocietyCreateAdRoom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The only member is a required dungeon ID, written even when 0.
    /// </summary>
    private int _dungeonID;
    public C2S_SocietyCreateAdRoom() {
    }
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonID
    {
      get { return _dungeonID; }
      set { _dungeonID = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
