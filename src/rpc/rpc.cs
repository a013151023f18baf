/*
 * Defines protobuf-net message contracts for society records and for two messages that carry them.
 * Each item class is a flat set of properties over private fields, each with a fixed wire tag, and
 * none of them holds logic, validation or shared state. D2S_SocietyLoadData collects lists of all
 * seven item types here, plus RoleData and ItemData lists, while S2D_SocietyLoadData carries only
 * a ServerId. Every item class ends with an optional status field whose default matches its
 * initializer. Every class keeps an extension object, so fields with unknown tags survive a decode
 * and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace rpc
{
  #region SocietyDataItem
  /// <summary>
  /// Flat record with eight required fields under tags 1 to 8 and an optional status under tag 9.
  /// The setters store any value without checks, so nothing here bounds MaxNum, Score or the time
  /// fields.
  /// </summary>
  [Serializable, ProtoContract(Name="SocietyDataItem")]
  public class SocietyDataItem : IExtensible
  {
    private long _Guid;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it holds its default, so a
    /// Guid of 0 still goes on the wire. TwosComplement is plain varint: 300 encodes as the two
    /// bytes 0xAC 0x02, and any negative long takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="Guid", DataFormat = DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }

    private string _SocietyName;
    /// <summary>
    /// Strings are written as a key, a varint length and the UTF-8 bytes. For "ab" under tag 2 that
    /// is 0x12, 0x02, then two bytes, because the key is (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name="SocietyName", DataFormat = DataFormat.Default)]
    public string SocietyName
    {
      get { return _SocietyName; }
      set { _SocietyName = value; }
    }

    private int _CreateTime;
    /// <summary>
    /// An int32 under TwosComplement is sign-extended to 64 bits on the wire, so -1 costs ten bytes
    /// instead of one. Switching to ZigZag would change how peers read the field, not just its
    /// size.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="CreateTime", DataFormat = DataFormat.TwosComplement)]
    public int CreateTime
    {
      get { return _CreateTime; }
      set { _CreateTime = value; }
    }

    private long _ChairManGuid;
    [ProtoMember(4, IsRequired = true, Name="ChairManGuid", DataFormat = DataFormat.TwosComplement)]
    public long ChairManGuid
    {
      get { return _ChairManGuid; }
      set { _ChairManGuid = value; }
    }

    private int _MaxNum;
    /// <summary>
    /// The key for tag 5 is (5 &lt;&lt; 3) | 0 = 40, or 0x28. Tag numbers, not property names,
    /// identify fields on the wire, so renumbering breaks compatibility with existing peers.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name="MaxNum", DataFormat = DataFormat.TwosComplement)]
    public int MaxNum
    {
      get { return _MaxNum; }
      set { _MaxNum = value; }
    }

    private string _Board;
    [ProtoMember(6, IsRequired = true, Name="Board", DataFormat = DataFormat.Default)]
    public string Board
    {
      get { return _Board; }
      set { _Board = value; }
    }

    private int _BoardChangeTime;
    [ProtoMember(7, IsRequired = true, Name="BoardChangeTime", DataFormat = DataFormat.TwosComplement)]
    public int BoardChangeTime
    {
      get { return _BoardChangeTime; }
      set { _BoardChangeTime = value; }
    }
    private int _Score;
    /// <summary>
    /// Tags 1 to 9 are used in this class, so a new member needs a number of 10 or above.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name="Score", DataFormat = DataFormat.TwosComplement)]
    public int Score
    {
        get { return _Score; }
        set { _Score = value; }
    }

    /// <summary>
    /// The initializer and DefaultValue both use Em_DBUnKnow. protobuf-net therefore omits tag 9
    /// when status has that value, and a message without tag 9 decodes back to the same value. If
    /// the two ever differ, an omitted field would decode to a value other than the one that was
    /// held.
    /// </summary>
    private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
    public EmDataStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Starts null and is created only when protobuf-net asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that passes the field by ref to
    /// Extensible.GetExtensionObject. Storage is allocated only when createIfMissing is true, and
    /// protobuf-net uses it to keep unrecognised tags so they are written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

  #region SocietyMemberItem
  /// <summary>
  /// Seventeen required fields under tags 1 to 17, then the optional status under tag 18.
  /// </summary>
  [Serializable, ProtoContract(Name="SocietyMemberItem")]
  public class SocietyMemberItem : IExtensible
  {
    private long _Guid;
    [ProtoMember(1, IsRequired = true, Name="Guid", DataFormat = DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }

    private long _SocietyGuid;
    /// <summary>
    /// A plain long. Nothing in this class ties it to a SocietyDataItem.Guid, so matching records
    /// is up to the code that fills them.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name="SocietyGuid", DataFormat = DataFormat.TwosComplement)]
    public long SocietyGuid
    {
      get { return _SocietyGuid; }
      set { _SocietyGuid = value; }
    }

    private long _MemGuid;
    [ProtoMember(3, IsRequired = true, Name="MemGuid", DataFormat = DataFormat.TwosComplement)]
    public long MemGuid
    {
      get { return _MemGuid; }
      set { _MemGuid = value; }
    }

    private int _EnterTime;
    [ProtoMember(4, IsRequired = true, Name="EnterTime", DataFormat = DataFormat.TwosComplement)]
    public int EnterTime
    {
      get { return _EnterTime; }
      set { _EnterTime = value; }
    }

    private int _Profession;
    [ProtoMember(5, IsRequired = true, Name="Profession", DataFormat = DataFormat.TwosComplement)]
    public int Profession
    {
      get { return _Profession; }
      set { _Profession = value; }
    }

    private int _PublishRoomSize;
    [ProtoMember(6, IsRequired = true, Name="PublishRoomSize", DataFormat = DataFormat.TwosComplement)]
    public int PublishRoomSize
    {
      get { return _PublishRoomSize; }
      set { _PublishRoomSize = value; }
    }

    private int _ReceiveRoomSize;
    [ProtoMember(7, IsRequired = true, Name="ReceiveRoomSize", DataFormat = DataFormat.TwosComplement)]
    public int ReceiveRoomSize
    {
      get { return _ReceiveRoomSize; }
      set { _ReceiveRoomSize = value; }
    }

    private string _msg1;
    /// <summary>
    /// msg1 to msg3 use tags 8 to 10, and msgTime1 to msgTime3 use tags 11 to 13. They are stored
    /// as separate fields, so keeping a message and its time in step is up to callers.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name="msg1", DataFormat = DataFormat.Default)]
    public string msg1
    {
      get { return _msg1; }
      set { _msg1 = value; }
    }

    private string _msg2;
    [ProtoMember(9, IsRequired = true, Name="msg2", DataFormat = DataFormat.Default)]
    public string msg2
    {
      get { return _msg2; }
      set { _msg2 = value; }
    }

    private string _msg3;
    [ProtoMember(10, IsRequired = true, Name="msg3", DataFormat = DataFormat.Default)]
    public string msg3
    {
      get { return _msg3; }
      set { _msg3 = value; }
    }

    private int _msgTime1;
    [ProtoMember(11, IsRequired = true, Name="msgTime1", DataFormat = DataFormat.TwosComplement)]
    public int msgTime1
    {
      get { return _msgTime1; }
      set { _msgTime1 = value; }
    }

    private int _msgTime2;
    [ProtoMember(12, IsRequired = true, Name="msgTime2", DataFormat = DataFormat.TwosComplement)]
    public int msgTime2
    {
      get { return _msgTime2; }
      set { _msgTime2 = value; }
    }

    private int _msgTime3;
    [ProtoMember(13, IsRequired = true, Name="msgTime3", DataFormat = DataFormat.TwosComplement)]
    public int msgTime3
    {
      get { return _msgTime3; }
      set { _msgTime3 = value; }
    }

    private int _setPublishRoomNum;
    /// <summary>
    /// Although its name starts with "set", this is an ordinary property with its own getter and
    /// setter, like its neighbours.
    /// </summary>
    [ProtoMember(14, IsRequired = true, Name="setPublishRoomNum", DataFormat = DataFormat.TwosComplement)]
    public int setPublishRoomNum
    {
      get { return _setPublishRoomNum; }
      set { _setPublishRoomNum = value; }
    }

    private int _setPublishRoomTime;
    [ProtoMember(15, IsRequired = true, Name="setPublishRoomTime", DataFormat = DataFormat.TwosComplement)]
    public int setPublishRoomTime
    {
      get { return _setPublishRoomTime; }
      set { _setPublishRoomTime = value; }
    }

    private int _setReceiveRoomNum;
    /// <summary>
    /// From tag 16 on the key needs two bytes: (16 &lt;&lt; 3) = 128 encodes as 0x80 0x01.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name="setReceiveRoomNum", DataFormat = DataFormat.TwosComplement)]
    public int setReceiveRoomNum
    {
      get { return _setReceiveRoomNum; }
      set { _setReceiveRoomNum = value; }
    }

    private int _setReceiveRoomTime;
    [ProtoMember(17, IsRequired = true, Name="setReceiveRoomTime", DataFormat = DataFormat.TwosComplement)]
    public int setReceiveRoomTime
    {
      get { return _setReceiveRoomTime; }
      set { _setReceiveRoomTime = value; }
    }

    private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
    /// <summary>
    /// Tag 18 gives the key 144, written as 0x90 0x01. The same omit-when-Em_DBUnKnow rule applies
    /// here as in SocietyDataItem.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
    public EmDataStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds unknown-tag data for this member record, so fields it does not declare survive a round
    /// trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

    #region SocietyMsgBoardItem
    /// <summary>
    /// Six required fields under tags 1 to 6, then the optional status under tag 7.
    /// </summary>
    [Serializable, ProtoContract(Name = "SocietyMsgBoardItem")]
    public class SocietyMsgBoardItem : IExtensible
    {
        private long _Guid;
        [ProtoMember(1, IsRequired = true, Name = "Guid", DataFormat = DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        private long _SocietyGuid;
        [ProtoMember(2, IsRequired = true, Name = "SocietyGuid", DataFormat = DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }

        private long _SendGuid;
        [ProtoMember(3, IsRequired = true, Name = "SendGuid", DataFormat = DataFormat.TwosComplement)]
        public long SendGuid
        {
            get { return _SendGuid; }
            set { _SendGuid = value; }
        }

        private string _SendName;
        /// <summary>
        /// No length limit applies here. The length prefix is a varint, so a 200-byte name needs a
        /// two-byte prefix.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "SendName", DataFormat = DataFormat.Default)]
        public string SendName
        {
            get { return _SendName; }
            set { _SendName = value; }
        }

        private string _SendContent;
        /// <summary>
        /// Like SendName, the content is stored as given, with no trimming or size check.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "SendContent", DataFormat = DataFormat.Default)]
        public string SendContent
        {
            get { return _SendContent; }
            set { _SendContent = value; }
        }

        private int _SendTime;
        [ProtoMember(6, IsRequired = true, Name = "SendTime", DataFormat = DataFormat.TwosComplement)]
        public int SendTime
        {
            get { return _SendTime; }
            set { _SendTime = value; }
        }

        private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
        /// <summary>
        /// Omitted on the wire while it equals Em_DBUnKnow, and restored from the initializer when
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
        public EmDataStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

  #region SocietyRequestItem
  /// <summary>
  /// Four required fields under tags 1 to 4, then the optional status under tag 5.
  /// </summary>
  [Serializable, ProtoContract(Name="SocietyRequestItem")]
  public class SocietyRequestItem : IExtensible
  {
    private long _Guid;
    [ProtoMember(1, IsRequired = true, Name="Guid", DataFormat = DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }

    private long _SocietyGuid;
    [ProtoMember(2, IsRequired = true, Name="SocietyGuid", DataFormat = DataFormat.TwosComplement)]
    public long SocietyGuid
    {
      get { return _SocietyGuid; }
      set { _SocietyGuid = value; }
    }

    private long _RequestGuid;
    /// <summary>
    /// Stored with no check against any member or society record.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="RequestGuid", DataFormat = DataFormat.TwosComplement)]
    public long RequestGuid
    {
      get { return _RequestGuid; }
      set { _RequestGuid = value; }
    }

    private int _RequestTime;
    [ProtoMember(4, IsRequired = true, Name="RequestTime", DataFormat = DataFormat.TwosComplement)]
    public int RequestTime
    {
      get { return _RequestTime; }
      set { _RequestTime = value; }
    }

    private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
    /// <summary>
    /// The same default rule as the other status fields: Em_DBUnKnow is never written and comes
    /// back from the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
    public EmDataStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

    #region SocietyPartnerItem
    /// <summary>
    /// Ten required fields under tags 1 to 10, then the optional status under tag 11.
    /// </summary>
    [Serializable, ProtoContract(Name = "SocietyPartnerItem")]
    public class SocietyPartnerItem : IExtensible
    {
        private long _Guid;
        [ProtoMember(1, IsRequired = true, Name = "Guid", DataFormat = DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        private long _SocietyGuid;
        [ProtoMember(2, IsRequired = true, Name = "SocietyGuid", DataFormat = DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }

        private long _AccountGuid;
        [ProtoMember(3, IsRequired = true, Name = "AccountGuid", DataFormat = DataFormat.TwosComplement)]
        public long AccountGuid
        {
            get { return _AccountGuid; }
            set { _AccountGuid = value; }
        }

        private long _CurOwerGuid;
        /// <summary>
        /// Renaming this property would leave the wire format alone, since tag 4 identifies it, but
        /// the Name value in the attribute would then no longer match.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "CurOwerGuid", DataFormat = DataFormat.TwosComplement)]
        public long CurOwerGuid
        {
            get { return _CurOwerGuid; }
            set { _CurOwerGuid = value; }
        }

        private long _PartnerGuid;
        [ProtoMember(5, IsRequired = true, Name = "PartnerGuid", DataFormat = DataFormat.TwosComplement)]
        public long PartnerGuid
        {
            get { return _PartnerGuid; }
            set { _PartnerGuid = value; }
        }

        private int _publishTime;
        [ProtoMember(6, IsRequired = true, Name = "publishTime", DataFormat = DataFormat.TwosComplement)]
        public int publishTime
        {
            get { return _publishTime; }
            set { _publishTime = value; }
        }

        private int _BackTime;
        [ProtoMember(7, IsRequired = true, Name = "BackTime", DataFormat = DataFormat.TwosComplement)]
        public int BackTime
        {
            get { return _BackTime; }
            set { _BackTime = value; }
        }

        private int _battleTimes;
        [ProtoMember(8, IsRequired = true, Name = "battleTimes", DataFormat = DataFormat.TwosComplement)]
        public int battleTimes
        {
            get { return _battleTimes; }
            set { _battleTimes = value; }
        }

        private int _totalRevenue;
        /// <summary>
        /// totalRevenue and revenue are separate int32 fields with a maximum of 2,147,483,647. The
        /// class does not derive either one from the other.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = "totalRevenue", DataFormat = DataFormat.TwosComplement)]
        public int totalRevenue
        {
            get { return _totalRevenue; }
            set { _totalRevenue = value; }
        }

        private int _revenue;
        [ProtoMember(10, IsRequired = true, Name = "revenue", DataFormat = DataFormat.TwosComplement)]
        public int revenue
        {
            get { return _revenue; }
            set { _revenue = value; }
        }
        private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
        /// <summary>
        /// Tag 11 keeps a one-byte key, (11 &lt;&lt; 3) = 88. The field is skipped while it holds
        /// Em_DBUnKnow.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
        public EmDataStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region SocietyPartnerRoomItem
    /// <summary>
    /// Six required fields under tags 1 to 6, then the optional status under tag 7.
    /// </summary>
    [Serializable, ProtoContract(Name = "SocietyPartnerRoomItem")]
    public class SocietyPartnerRoomItem : IExtensible
    {
        private long _Guid;
        [ProtoMember(1, IsRequired = true, Name = "Guid", DataFormat = DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        private long _SocietyGuid;
        [ProtoMember(2, IsRequired = true, Name = "SocietyGuid", DataFormat = DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }

        private long _AccountGuid;
        [ProtoMember(3, IsRequired = true, Name = "AccountGuid", DataFormat = DataFormat.TwosComplement)]
        public long AccountGuid
        {
            get { return _AccountGuid; }
            set { _AccountGuid = value; }
        }

        private long _PartnerGuid;
        [ProtoMember(4, IsRequired = true, Name = "PartnerGuid", DataFormat = DataFormat.TwosComplement)]
        public long PartnerGuid
        {
            get { return _PartnerGuid; }
            set { _PartnerGuid = value; }
        }

        private int _UserTime;
        [ProtoMember(5, IsRequired = true, Name = "UserTime", DataFormat = DataFormat.TwosComplement)]
        public int UserTime
        {
            get { return _UserTime; }
            set { _UserTime = value; }
        }

        private int _RoomType;
        /// <summary>
        /// Kept as a plain int rather than an enum, so any value passes through unchecked.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "RoomType", DataFormat = DataFormat.TwosComplement)]
        public int RoomType
        {
            get { return _RoomType; }
            set { _RoomType = value; }
        }

        private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
        public EmDataStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region SocietyPartnerReceiveItem
    /// <summary>
    /// Six required fields under tags 1 to 6, then the optional status under tag 7.
    /// </summary>
    [Serializable, ProtoContract(Name = "SocietyPartnerReceiveItem")]
    public class SocietyPartnerReceiveItem : IExtensible
    {
        private long _Guid;
        [ProtoMember(1, IsRequired = true, Name = "Guid", DataFormat = DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        private long _SocietyGuid;
        [ProtoMember(2, IsRequired = true, Name = "SocietyGuid", DataFormat = DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }

        private long _AccountGuid;
        [ProtoMember(3, IsRequired = true, Name = "AccountGuid", DataFormat = DataFormat.TwosComplement)]
        public long AccountGuid
        {
            get { return _AccountGuid; }
            set { _AccountGuid = value; }
        }

        private long _PublishAccountGuid;
        [ProtoMember(4, IsRequired = true, Name = "PublishAccountGuid", DataFormat = DataFormat.TwosComplement)]
        public long PublishAccountGuid
        {
            get { return _PublishAccountGuid; }
            set { _PublishAccountGuid = value; }
        }

        private int _ReceiveTime;
        [ProtoMember(5, IsRequired = true, Name = "ReceiveTime", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveTime
        {
            get { return _ReceiveTime; }
            set { _ReceiveTime = value; }
        }

        private int _ReceiveNum;
        /// <summary>
        /// A plain int32. A negative count would still encode, taking ten bytes because of
        /// TwosComplement.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "ReceiveNum", DataFormat = DataFormat.TwosComplement)]
        public int ReceiveNum
        {
            get { return _ReceiveNum; }
            set { _ReceiveNum = value; }
        }

        private EmDataStatus _status = EmDataStatus.Em_DBUnKnow;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(EmDataStatus.Em_DBUnKnow)]
        public EmDataStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

  #region S2D_SocietyLoadData
  /// <summary>
  /// Carries a single required field, so an instance always encodes to at least its key and one
  /// value byte, even when ServerId is 0.
  /// </summary>
  [Serializable, ProtoContract(Name="S2D_SocietyLoadData")]
  public class S2D_SocietyLoadData : IExtensible
  {
    private int _ServerId;
    /// <summary>
    /// Required, so a ServerId of 0 is written as 0x08 0x00 rather than left out.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="ServerId", DataFormat = DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
  #region D2S_SocietyLoadData
  /// <summary>
  /// Bundles nine repeated fields, one per list type. None is marked required, so an empty list
  /// adds no bytes.
  /// </summary>
  [Serializable, ProtoContract(Name="D2S_SocietyLoadData")]
  public class D2S_SocietyLoadData : IExtensible
  {
    /// <summary>
    /// A readonly list behind a getter-only property. protobuf-net appends decoded items to the
    /// existing list, so decoding into an instance that already holds items adds to them rather
    /// than replacing them.
    /// </summary>
    private readonly List<SocietyDataItem> _SocietyData = new List<SocietyDataItem>();
    /// <summary>
    /// Each element is written as its own length-delimited record with key 0x0A. An empty list
    /// writes nothing and decodes as an empty list, not null.
    /// </summary>
    [ProtoMember(1, Name="SocietyData", DataFormat = DataFormat.Default)]
    public List<rpc.SocietyDataItem> SocietyData
    {
      get { return _SocietyData; }
    }

    private readonly List<SocietyMemberItem> _SocietyMember = new List<SocietyMemberItem>();
    [ProtoMember(2, Name="SocietyMember", DataFormat = DataFormat.Default)]
    public List<rpc.SocietyMemberItem> SocietyMember
    {
      get { return _SocietyMember; }
    }

    private readonly List<SocietyRequestItem> _SocietyRequest = new List<SocietyRequestItem>();
    [ProtoMember(3, Name="SocietyRequest", DataFormat = DataFormat.Default)]
    public List<rpc.SocietyRequestItem> SocietyRequest
    {
      get { return _SocietyRequest; }
    }

      private readonly List<SocietyMsgBoardItem> _SocietyMsgBoard = new List<SocietyMsgBoardItem>();
      [ProtoMember(4, Name = "SocietyMsgBoard", DataFormat = DataFormat.Default)]
      public List<rpc.SocietyMsgBoardItem> SocietyMsgBoard
      {
          get { return _SocietyMsgBoard; }
      }

      /// <summary>
      /// RoleData comes from elsewhere in the rpc namespace, and its encoding is defined by that
      /// type's own contract.
      /// </summary>
      private readonly List<RoleData> _petData = new List<RoleData>();
      [ProtoMember(5, Name = "petData", DataFormat = DataFormat.Default)]
      public List<rpc.RoleData> petData
      {
          get { return _petData; }
      }

      /// <summary>
      /// Holds ItemData elements under tag 5's neighbour, tag 6. Like the other lists, it is
      /// created with the instance and only ever grows during decoding.
      /// </summary>
      private readonly List<ItemData> _petItem = new List<ItemData>();
      [ProtoMember(6, Name = "petItem", DataFormat = DataFormat.Default)]
      public List<rpc.ItemData> petItem
      {
          get { return _petItem; }
      }

      /// <summary>
      /// Tags 7 to 9 carry the three partner lists. Their order on the wire follows the tag
      /// numbers, not the order in which items were added to each list.
      /// </summary>
      private readonly List<SocietyPartnerItem> _SocietyPartner = new List<SocietyPartnerItem>();
      [ProtoMember(7, Name = "SocietyPartner", DataFormat = DataFormat.Default)]
      public List<rpc.SocietyPartnerItem> SocietyPartner
      {
          get { return _SocietyPartner; }
      }

      /// <summary>
      /// Each SocietyPartnerRoomItem inside is encoded with its own status rule, so entries at
      /// Em_DBUnKnow carry no tag 7.
      /// </summary>
      private readonly List<SocietyPartnerRoomItem> _SocietyPartnerRoom = new List<SocietyPartnerRoomItem>();
      [ProtoMember(8, Name = "SocietyPartnerRoom", DataFormat = DataFormat.Default)]
      public List<rpc.SocietyPartnerRoomItem> SocietyPartnerRoom
      {
          get { return _SocietyPartnerRoom; }
      }

      /// <summary>
      /// The last declared tag is 9, so a new list needs tag 10 or above to avoid colliding with
      /// existing fields.
      /// </summary>
      private readonly List<SocietyPartnerReceiveItem> _SocietyPartnerReceive = new List<SocietyPartnerReceiveItem>();
      [ProtoMember(9, Name = "SocietyPartnerReceive", DataFormat = DataFormat.Default)]
      public List<rpc.SocietyPartnerReceiveItem> SocietyPartnerReceive
      {
          get { return _SocietyPartnerReceive; }
      }

      /// <summary>
      /// Keeps unknown tags seen while decoding this message, so a peer with extra lists can
      /// round-trip through this type without losing them.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
}
