/*
 * Defines the protobuf-net wire contracts for friend-system messages. Each class is a plain set of
 * properties whose ProtoMember tags fix the binary layout, with no logic beyond get and set. The
 * S2D_ and D2S_ types share suffixes for AddFriend, RemoveFriend, SearchAccount, ApplyFriend,
 * DeleApply, FriendHelp and GetFriendShip. ClearData, ApplyFriendByPlayerGuid,
 * ApplyFriendByPlayerName, AssistFight and ClearNewFlag appear only as S2D_ types. Every S2D_ type
 * except ClearNewFlag puts m_clientId at tag 1 and m_Guid at tag 2, and each class keeps
 * unrecognised fields in an extension object so they survive a decode and re-encode.
 */
namespace rpc
{
  /// <summary>
  /// Only tag numbers are written to the binary wire; the Name strings and property names are not.
  /// Renaming a property therefore leaves existing bytes readable. Renumbering or reusing a tag
  /// breaks decoding of data written with the old layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_AddFriend")]
  public class S2D_FriendSys_AddFriend : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing fields start at zero, so a freshly constructed message encodes zeros for every
    /// required number until the caller sets them.
    /// </summary>
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    /// <summary>
    /// FriendMax defaults to zero, and nothing in this class rejects a zero or negative limit. Any
    /// bounds on it are applied by whatever builds or reads the message.
    /// </summary>
    private int _FriendMax;
    /// <summary>
    /// Holder for fields whose tags this contract does not know. It stays null until protobuf-net
    /// asks for it with createIfMissing set, which happens when decoding meets an unknown tag.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is zero. TwosComplement selects
    /// plain varint encoding: a value of 300 takes two bytes after the key byte 0x08, while any
    /// negative value takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FriendMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FriendMax
    {
      get { return _FriendMax; }
      set { _FriendMax = value; }
    }
    /// <summary>
    /// protobuf-net calls this explicit interface member. Extensible.GetExtensionObject returns the
    /// existing holder; if none exists, it creates one into the field through the ref when
    /// createIfMissing is true, and returns null when it is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identifies a player by m_clientId and m_Guid with no further payload. Both are required, so
  /// even a zero m_Guid is written out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_ClearData")]
  public class S2D_FriendSys_ClearData : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tag 2 here holds m_result, whereas in S2D_FriendSys_AddFriend tag 2 is m_Guid. Bytes produced
  /// by one of these types must not be decoded as the other, or the numbers land in the wrong
  /// properties.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_AddFriend")]
  public class D2S_FriendSys_AddFriend : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    /// <summary>
    /// m_result is a plain int with no enum attached in this file, so the values it can hold are
    /// defined by the code that sets and reads it.
    /// </summary>
    private int _m_result;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_result
    {
      get { return _m_result; }
      set { _m_result = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same three-field layout as S2D_FriendSys_DeleApply and S2D_FriendSys_GetFriendShip.
  /// The contract name is not part of the encoded bytes, so the receiver must already know which of
  /// these types to decode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_RemoveFriend")]
  public class S2D_FriendSys_RemoveFriend : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Unlike the D2S_ replies that carry m_result, this one has neither m_clientId nor m_result. Tag
  /// 1 is the addDelTimes flag, followed by both Guids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_RemoveFriend")]
  public class D2S_FriendSys_RemoveFriend : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Defaults to false, so unless it is set the reply encodes addDelTimes as false.
    /// </summary>
    private bool _addDelTimes;
    private long _m_Guid;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A bool under DataFormat.Default is written as a varint 0 or 1. Because the field is
    /// required, a false value is still sent, as key 0x08 followed by 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"addDelTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool addDelTimes
    {
      get { return _addDelTimes; }
      set { _addDelTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_SearchAccount")]
  public class S2D_FriendSys_SearchAccount : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    /// <summary>
    /// The string has no initializer, so a new instance holds null until m_account is assigned.
    /// </summary>
    private string _m_account;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"m_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string m_account
    {
      get { return _m_account; }
      set { _m_account = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Echoes m_account next to m_result and returns matching Guids in a repeated field, so one
  /// search can yield zero, one or many entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_SearchAccount")]
  public class D2S_FriendSys_SearchAccount : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private int _m_result;
    private string _m_account;
    /// <summary>
    /// Created once per instance and never replaced. Because the property has no setter,
    /// protobuf-net adds decoded elements to this same list, and callers fill it with Add before
    /// encoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _m_accountGuid = new global::System.Collections.Generic.List<long>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_result
    {
      get { return _m_result; }
      set { _m_result = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"m_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string m_account
    {
      get { return _m_account; }
      set { _m_account = value; }
    }
    /// <summary>
    /// Repeated field without IsRequired or IsPacked, so each element is written with its own key
    /// byte 0x20 (tag 4, varint). An empty list writes nothing. For example, Guids 5 and 7 encode
    /// as 20 05 20 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"m_accountGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> m_accountGuid
    {
      // Returns the live list rather than a copy, so whatever a caller adds or removes through it
      // is exactly what gets encoded.
      get { return _m_accountGuid; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape as S2D_FriendSys_AddFriend except that tag 4 is ApplyMax instead of FriendMax. Both
  /// are plain ints, so nothing on the wire tells the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_ApplyFriend")]
  public class S2D_FriendSys_ApplyFriend : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    private int _ApplyMax;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ApplyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ApplyMax
    {
      get { return _ApplyMax; }
      set { _ApplyMax = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Targets a player by playerGuid rather than FriendGuid and sends both FriendMax (tag 4) and
  /// ApplyMax (tag 5), so both limits travel in one message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_ApplyFriendByPlayerGuid")]
  public class S2D_FriendSys_ApplyFriendByPlayerGuid : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _playerGuid;
    private int _FriendMax;
    private int _ApplyMax;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerGuid
    {
      get { return _playerGuid; }
      set { _playerGuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FriendMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FriendMax
    {
      get { return _FriendMax; }
      set { _FriendMax = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ApplyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ApplyMax
    {
      get { return _ApplyMax; }
      set { _ApplyMax = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Matches S2D_FriendSys_ApplyFriendByPlayerGuid except that tag 3 is the string playerName
  /// instead of the long playerGuid. Tags 4 and 5 hold the same properties in both types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_ApplyFriendByPlayerName")]
  public class S2D_FriendSys_ApplyFriendByPlayerName : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private string _playerName;
    private int _FriendMax;
    private int _ApplyMax;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    /// <summary>
    /// As a length-delimited field, tag 3 is keyed 0x1A and followed by its UTF-8 byte length. A
    /// five-letter ASCII name therefore costs seven bytes in total, and a null name stays null
    /// until it is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FriendMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FriendMax
    {
      get { return _FriendMax; }
      set { _FriendMax = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ApplyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ApplyMax
    {
      get { return _ApplyMax; }
      set { _ApplyMax = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Besides m_result and FriendGuid, this reply can carry a list of Guids in DeleAply, built and
  /// read the same way as m_accountGuid in D2S_FriendSys_SearchAccount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_ApplyFriend")]
  public class D2S_FriendSys_ApplyFriend : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private int _m_result;
    private long _FriendGuid;
    /// <summary>
    /// The list cannot be replaced, so a caller reusing an instance for another reply has to Clear
    /// it first or the earlier Guids are sent again.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _DeleAply = new global::System.Collections.Generic.List<long>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_result
    {
      get { return _m_result; }
      set { _m_result = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    /// <summary>
    /// Not required and not packed: an empty list adds no bytes, and each Guid adds a 0x20 key
    /// followed by its varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"DeleAply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> DeleAply
    {
      get { return _DeleAply; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_DeleApply")]
  public class S2D_FriendSys_DeleApply : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the two Guids, with m_Guid at tag 1 rather than tag 2 as in
  /// S2D_FriendSys_DeleApply. Neither type decodes the other's bytes correctly.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_DeleApply")]
  public class D2S_FriendSys_DeleApply : global::ProtoBuf.IExtensible
  {
    private long _m_Guid;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// m_SpaceTime is a long at tag 4. No unit is stated in this contract, so the code that writes it
  /// and the code that reads it must use the same one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_FriendHelp")]
  public class S2D_FriendSys_FriendHelp : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    private long _m_SpaceTime;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"m_SpaceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_SpaceTime
    {
      get { return _m_SpaceTime; }
      set { _m_SpaceTime = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// All eight fields are required, so every encoded message carries all eight keys even when the
  /// counters are zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_FriendHelp")]
  public class D2S_FriendSys_FriendHelp : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private int _m_result;
    private long _FriendGuid;
    /// <summary>
    /// m_SpaceTime is an int here, while S2D_FriendSys_FriendHelp declares a long with the same
    /// name and tag. Copying the value from that request into this reply needs an explicit cast in
    /// C#.
    /// </summary>
    private int _m_SpaceTime;
    /// <summary>
    /// Tags 5 to 8 hold a time and a count for friend help and a time and a count for aid. All four
    /// are plain ints with no range enforced by this class.
    /// </summary>
    private int _m_FriendHelpTime;
    private int _m_FriendHelpNum;
    private int _m_AidTime;
    private int _m_AidNum;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_result
    {
      get { return _m_result; }
      set { _m_result = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"m_SpaceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_SpaceTime
    {
      get { return _m_SpaceTime; }
      set { _m_SpaceTime = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"m_FriendHelpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_FriendHelpTime
    {
      get { return _m_FriendHelpTime; }
      set { _m_FriendHelpTime = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"m_FriendHelpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_FriendHelpNum
    {
      get { return _m_FriendHelpNum; }
      set { _m_FriendHelpNum = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"m_AidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_AidTime
    {
      get { return _m_AidTime; }
      set { _m_AidTime = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"m_AidNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_AidNum
    {
      get { return _m_AidNum; }
      set { _m_AidNum = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_GetFriendShip")]
  public class S2D_FriendSys_GetFriendShip : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Returns an m_Value integer alongside m_result. FriendGuid sits at tag 4 here, whereas most
  /// other messages that carry FriendGuid put it at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="D2S_FriendSys_GetFriendShip")]
  public class D2S_FriendSys_GetFriendShip : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private int _m_result;
    private int _m_Value;
    private long _FriendGuid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_result
    {
      get { return _m_result; }
      set { _m_result = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"m_Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_Value
    {
      get { return _m_Value; }
      set { _m_Value = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// m_nTime is sent as a long at tag 4 and encoded as a varint of its two's-complement bits, so
  /// values from 0 to 127 take one byte and larger ones take more.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_AssistFight")]
  public class S2D_FriendSys_AssistFight : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private long _m_Guid;
    private long _FriendGuid;
    private long _m_nTime;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FriendGuid
    {
      get { return _FriendGuid; }
      set { _FriendGuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"m_nTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_nTime
    {
      get { return _m_nTime; }
      set { _m_nTime = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The only S2D_ type whose tag 2 is not m_Guid: m_Type sits at tag 2 and m_Guid moves to tag 3.
  /// Code shared across the other requests cannot assume their layout holds here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2D_FriendSys_ClearNewFlag")]
  public class S2D_FriendSys_ClearNewFlag : global::ProtoBuf.IExtensible
  {
    private int _m_clientId;
    private int _m_Type;
    private long _m_Guid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_clientId
    {
      get { return _m_clientId; }
      set { _m_clientId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int m_Type
    {
      get { return _m_Type; }
      set { _m_Type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long m_Guid
    {
      get { return _m_Guid; }
      set { _m_Guid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
