/*
 * protobuf-net contracts for creating, selecting, deleting and unlocking player slots, plus the
 * PlayerInfo record. Every declared field here is IsRequired, so protobuf-net writes it on each
 * serialize even when it holds 0 or a default enum value. C2S_SelectPlayer and C2S_DeletePlayer
 * have the same shape, a single long in field 1, so their bytes are identical for the same GUID
 * and only the type the receiver decodes into tells them apart. C2S_UnlockCreatePlayer declares no
 * fields, so a fresh instance serializes to an empty buffer.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_CreatePlayer")]
  public partial class S2C_CreatePlayer : global::ProtoBuf.IExtensible
  {
    public S2C_CreatePlayer() {}
    
    private rpc.ECreatePlayerResult _result;
    /// <summary>
    /// The result enum is written as the varint of its underlying integer. A receiver whose enum
    /// lacks that number cannot map it to a named member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ECreatePlayerResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private rpc.ERoleJob _playerJob;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ERoleJob playerJob
    {
      get { return _playerJob; }
      set { _playerJob = value; }
    }
    private string _playerName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// GUID is a long written as a plain varint. Example: 300 becomes key byte 0x20 (field 4, wire
    /// type 0) followed by 0xAC 0x02. Any negative value always takes the full 10 bytes because no
    /// zigzag encoding is used.
    /// </summary>
    private long _GUID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="GUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long GUID
    {
      get { return _GUID; }
      set { _GUID = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this with createIfMissing true when a read meets a tag this class does
    /// not declare, so the raw field can be kept. With false and nothing stored, it gets null and
    /// writes no extras.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_SelectPlayer")]
  public partial class C2S_SelectPlayer : global::ProtoBuf.IExtensible
  {
    public C2S_SelectPlayer() {}
    
    private long _playerGUID;
    /// <summary>
    /// Same tag and type as C2S_DeletePlayer.playerGUID. Changing one without the other breaks the
    /// shared layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="playerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerGUID
    {
      get { return _playerGUID; }
      set { _playerGUID = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_DeletePlayer")]
  public partial class C2S_DeletePlayer : global::ProtoBuf.IExtensible
  {
    public C2S_DeletePlayer() {}
    
    private long _playerGUID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="playerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerGUID
    {
      get { return _playerGUID; }
      set { _playerGUID = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_UnlockCreatePlayer")]
  public partial class C2S_UnlockCreatePlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No fields are declared. Unless unknown fields were captured in the extension object below,
    /// this message has no wire content.
    /// </summary>
    public C2S_UnlockCreatePlayer() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_UnlockCreatePlayer")]
  public partial class S2C_UnlockCreatePlayer : global::ProtoBuf.IExtensible
  {
    public S2C_UnlockCreatePlayer() {}
    
    private rpc.EUnlockCreatePlayerResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.EUnlockCreatePlayerResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Plain int varint under field 2. Because the field is required, a count of 0 is still
    /// written: key 0x10, value 0x00.
    /// </summary>
    private int _createPlayerNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="createPlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int createPlayerNum
    {
      get { return _createPlayerNum; }
      set { _createPlayerNum = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PlayerInfo")]
  public partial class PlayerInfo : global::ProtoBuf.IExtensible
  {
    public PlayerInfo() {}
    
    /// <summary>
    /// account and name have no initializer, so they start as null rather than empty. A message
    /// that lacks either field leaves that null in place after deserializing.
    /// </summary>
    private string _account;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string account
    {
      get { return _account; }
      set { _account = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _guid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Uses the same enum type as S2C_CreatePlayer.playerJob, so both messages decode job numbers
    /// the same way.
    /// </summary>
    private rpc.ERoleJob _job;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ERoleJob job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// 32-bit int varint under field 6. Example: 100 encodes as key 0x30 then 0x64. Values outside
    /// the int range cannot be carried.
    /// </summary>
    private int _lastlogintime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="lastlogintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastlogintime
    {
      get { return _lastlogintime; }
      set { _lastlogintime = value; }
    }
    /// <summary>
    /// The nested ClothingInfo is written as a length-prefixed sub-message under field 7, so its
    /// own field tags are independent of this class's tags.
    /// </summary>
    private rpc.ClothingInfo _c_info;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public rpc.ClothingInfo c_info
    {
      get { return _c_info; }
      set { _c_info = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
