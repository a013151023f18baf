/*
 * Declares protobuf-net message contracts in the rpc namespace: small messages that carry a task
 * ID, plus task-status and reward messages, and two large records of account and player state.
 * Each class is a mutable bag of properties. Each property is bound to a fixed protobuf field
 * number by its ProtoMember attribute, and the serializer reads and writes the backing fields
 * through those properties. No message holds a type marker on the wire, so the reader must already
 * know which class to deserialize into. Every class also implements IExtensible, so fields the
 * contract does not declare survive a read-then-write round trip.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;

namespace rpc
{
    /// <summary>
    /// Message with one required int field at tag 1. Its wire bytes are identical to those of the
    /// other single-ID messages below, so it differs from them only in the type the receiver
    /// chooses to deserialize into.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_FinishedTask")]
    public class C2S_FinishedTask : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds an instance through this parameterless constructor before assigning
        /// fields, so removing it or adding required parameters would break deserialization.
        /// </summary>
        public C2S_FinishedTask() {}
    	
        /// <summary>
        /// Holds 0 until set or deserialized; with IsRequired the value 0 is still written to the
        /// wire.
        /// </summary>
        private int _mTaskID;
        /// <summary>
        /// Tag 1 is the wire identity of this field and must match the peer's schema; renaming the
        /// property is harmless, but renumbering is not. TwosComplement gives a plain varint:
        /// mTaskID = 300 encodes as 08 AC 02, the tag byte 0x08 (field 1, varint) followed by the
        /// two varint bytes. Negative IDs always take ten varint bytes, because the value is
        /// sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mTaskID
        {
            get { return _mTaskID; }
            set { _mTaskID = value; }
        }
        /// <summary>
        /// Starts null; protobuf-net creates the extension store only when unknown fields arrive or
        /// a caller asks for it with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so this is only reachable through an IExtensible
        /// reference. Extensible.GetExtensionObject fills the field by ref on first use and returns
        /// null when the field is absent and createIfMissing is false.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Field for field the same layout as C2S_FinishedTask; a buffer written from one deserializes
    /// cleanly as the other, so the channel or envelope carrying it must identify the type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_AcceptTask")]
    public class C2S_AcceptTask : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor that protobuf-net uses to create the object before reading
        /// fields into it.
        /// </summary>
        public C2S_AcceptTask() {}
    	
        private int _mTaskID;
        /// <summary>
        /// Same tag and encoding as the other mTaskID fields, so a change here that is not made on
        /// the peer breaks only this message type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mTaskID
        {
            get { return _mTaskID; }
            set { _mTaskID = value; }
        }
        /// <summary>
        /// Lazily created store for unknown fields; it stays null on objects that never saw any.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Response-side message with the same single-field wire shape as the two messages above.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_AcceptTask")]
    public class S2C_AcceptTask : global::ProtoBuf.IExtensible
    {
        public S2C_AcceptTask() {}
    	
        private int _mTaskID;
        /// <summary>
        /// Required tag 1, written as a varint even when the ID is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mTaskID
        {
            get { return _mTaskID; }
            set { _mTaskID = value; }
        }
        /// <summary>
        /// Keeps undeclared fields from a peer so re-serializing this object emits them again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Carries a task ID, a completion flag and a text message as tags 1, 2 and 3, all required, so
    /// every serialized instance writes all three fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_TaskNotify")]
    public class S2C_TaskNotify : global::ProtoBuf.IExtensible
    {
        public S2C_TaskNotify() {}
    	
        private int _mTaskID;
        /// <summary>
        /// Tag 1 varint, the same encoding as the task ID in the other messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mTaskID
        {
            get { return _mTaskID; }
            set { _mTaskID = value; }
        }
        /// <summary>
        /// Defaults to false on a fresh instance.
        /// </summary>
        private bool _taskCompleted;
        /// <summary>
        /// A bool at tag 2 is sent as a varint 0 or 1 behind the tag byte 0x10; because the field
        /// is required, false is still sent as 10 00 rather than left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskCompleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool taskCompleted
        {
            get { return _taskCompleted; }
            set { _taskCompleted = value; }
        }
        /// <summary>
        /// Starts null on a new instance; the caller sets it before serializing.
        /// </summary>
        private string _message;
        /// <summary>
        /// Tag 3 strings are length-delimited UTF-8: message = "ok" encodes as 1A 02 6F 6B, the tag
        /// byte (field 3, wire type 2), the byte length 2, then the bytes. The length counts bytes,
        /// not characters.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Unknown-field store shared by no other object; each instance owns its own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Same one-field layout as S2C_AcceptTask, without the flag or text that S2C_TaskNotify
    /// carries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_NotifyTaskCompleted")]
    public class S2C_NotifyTaskCompleted : global::ProtoBuf.IExtensible
    {
        public S2C_NotifyTaskCompleted() {}
    	
        private int _mTaskID;
        /// <summary>
        /// Required varint at tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mTaskID
        {
            get { return _mTaskID; }
            set { _mTaskID = value; }
        }
        /// <summary>
        /// Lazily created store for fields this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Reward message with an int at tag 1, a string at tag 2 and an int at tag 3, all required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_SendRewardNotice")]
    public class S2C_SendRewardNotice : global::ProtoBuf.IExtensible
    {
        public S2C_SendRewardNotice() {}
    	
        private int _noticeType;
        /// <summary>
        /// The int is carried as is; this class gives no meaning to its values and does no range
        /// check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"noticeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int noticeType
        {
            get { return _noticeType; }
            set { _noticeType = value; }
        }
        private string _rewards;
        /// <summary>
        /// Length-delimited string; any structure inside it is parsed elsewhere, and this class
        /// treats it as opaque text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }
        private int _isjudge;
        /// <summary>
        /// Required int at tag 3, written even when 0, so the receiver always gets an explicit
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isjudge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isjudge
        {
            get { return _isjudge; }
            set { _isjudge = value; }
        }
        /// <summary>
        /// Unknown-field store for this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Its member is named taskID rather than mTaskID, but the wire only sees tag 1, so its bytes
    /// look the same as the other single-ID messages; the Name value only affects schema export.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_SendNotAcceptTask")]
    public class S2C_SendNotAcceptTask : global::ProtoBuf.IExtensible
    {
        public S2C_SendNotAcceptTask() {}
    	
        private int _taskID;
        /// <summary>
        /// Tag 1 varint; the Name string is not written to the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskID
        {
            get { return _taskID; }
            set { _taskID = value; }
        }
        /// <summary>
        /// Holds undeclared fields so a round trip keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Account-wide record with 46 fields on tags 1 to 46: tags 1 to 44 are required and always
    /// written, and tags 45 and 46 are optional with default 0. Adding a field means choosing an
    /// unused tag above 46, since reusing a tag would make older peers read the new data as the old
    /// field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountData")]
    public class AccountData : global::ProtoBuf.IExtensible
    {
        public AccountData() {}
    	
        /// <summary>
        /// A long with TwosComplement is a 64-bit varint; small positive values are short, and any
        /// negative value takes ten bytes.
        /// </summary>
        private long _uniqueID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uniqueID
        {
            get { return _uniqueID; }
            set { _uniqueID = value; }
        }
        /// <summary>
        /// 32-bit signed int at tag 2; values outside the int range cannot be carried unless both
        /// sides change the type.
        /// </summary>
        private int _serverID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        /// <summary>
        /// Required string at tag 3, length-delimited UTF-8.
        /// </summary>
        private string _account;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        /// <summary>
        /// A separate string at tag 4; the class does not enforce any relation between it and
        /// account.
        /// </summary>
        private string _accountName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"accountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        /// <summary>
        /// The time fields at tags 5 to 8 are plain 32-bit ints; this class does no unit conversion
        /// or validation, so the caller fixes their meaning.
        /// </summary>
        private int _createTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// Tag 6, required varint.
        /// </summary>
        private int _lastLoginTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }
        /// <summary>
        /// Tag 7, required varint.
        /// </summary>
        private int _lastLogoutTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"lastLogoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastLogoutTime
        {
            get { return _lastLogoutTime; }
            set { _lastLogoutTime = value; }
        }
        /// <summary>
        /// Tag 8, required varint.
        /// </summary>
        private int _lastSaveTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"lastSaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastSaveTime
        {
            get { return _lastSaveTime; }
            set { _lastSaveTime = value; }
        }
        /// <summary>
        /// 64-bit identifier at tag 9; a 64-bit value truncated to int on either side would corrupt
        /// it.
        /// </summary>
        private long _guid;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Tag 10 long, encoded the same way as guid at tag 9.
        /// </summary>
        private long _LastLoginPlayerGUID;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"LastLoginPlayerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long LastLoginPlayerGUID
        {
            get { return _LastLoginPlayerGUID; }
            set { _LastLoginPlayerGUID = value; }
        }
        /// <summary>
        /// The currency and counter fields from tag 11 on are 32-bit signed ints, limited to
        /// −2,147,483,648 to 2,147,483,647; the class does not prevent negative values.
        /// </summary>
        private int _Money;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        /// <summary>
        /// Tag 12, required varint.
        /// </summary>
        private int _GoldMoney;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"GoldMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GoldMoney
        {
            get { return _GoldMoney; }
            set { _GoldMoney = value; }
        }
        /// <summary>
        /// Tag 13; the class keeps it separate from GoldMoney and does not check any relation
        /// between them.
        /// </summary>
        private int _GoldMoneyPurchased;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"GoldMoneyPurchased", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int GoldMoneyPurchased
        {
            get { return _GoldMoneyPurchased; }
            set { _GoldMoneyPurchased = value; }
        }
        /// <summary>
        /// Tag 14 count as a plain int.
        /// </summary>
        private int _DepotNum;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"DepotNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DepotNum
        {
            get { return _DepotNum; }
            set { _DepotNum = value; }
        }
        /// <summary>
        /// Tag 15, required varint.
        /// </summary>
        private int _Vitality;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Vitality
        {
            get { return _Vitality; }
            set { _Vitality = value; }
        }
        /// <summary>
        /// Tag 16, required varint.
        /// </summary>
        private int _ChallengeTicket;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"ChallengeTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChallengeTicket
        {
            get { return _ChallengeTicket; }
            set { _ChallengeTicket = value; }
        }
        /// <summary>
        /// Tag 17, required varint.
        /// </summary>
        private int _FriendShip;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"FriendShip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendShip
        {
            get { return _FriendShip; }
            set { _FriendShip = value; }
        }
        /// <summary>
        /// Tag 18, required varint.
        /// </summary>
        private int _HonorPoint;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"HonorPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HonorPoint
        {
            get { return _HonorPoint; }
            set { _HonorPoint = value; }
        }
        /// <summary>
        /// Tag 19, required varint.
        /// </summary>
        private int _SweepTicket;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"SweepTicket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SweepTicket
        {
            get { return _SweepTicket; }
            set { _SweepTicket = value; }
        }
        /// <summary>
        /// Tag 20 count, written even when 0.
        /// </summary>
        private int _CreateRoleNum;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"CreateRoleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CreateRoleNum
        {
            get { return _CreateRoleNum; }
            set { _CreateRoleNum = value; }
        }
        /// <summary>
        /// Tag 21, required varint.
        /// </summary>
        private int _AchievementValue;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"AchievementValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AchievementValue
        {
            get { return _AchievementValue; }
            set { _AchievementValue = value; }
        }
        /// <summary>
        /// Tag 22 int, paired by name with the count at tag 23; the class does not link their
        /// values.
        /// </summary>
        private int _FriendDeleteTime;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"FriendDeleteTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendDeleteTime
        {
            get { return _FriendDeleteTime; }
            set { _FriendDeleteTime = value; }
        }
        /// <summary>
        /// Tag 23, required varint.
        /// </summary>
        private int _FriendDeleteNum;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"FriendDeleteNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendDeleteNum
        {
            get { return _FriendDeleteNum; }
            set { _FriendDeleteNum = value; }
        }
        /// <summary>
        /// Tag 24, required varint.
        /// </summary>
        private int _SocietyCreateNum;
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"SocietyCreateNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyCreateNum
        {
            get { return _SocietyCreateNum; }
            set { _SocietyCreateNum = value; }
        }
        /// <summary>
        /// Tag 25, required varint.
        /// </summary>
        private int _SocietyCreateTime;
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"SocietyCreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyCreateTime
        {
            get { return _SocietyCreateTime; }
            set { _SocietyCreateTime = value; }
        }
        /// <summary>
        /// Tag 26, required varint.
        /// </summary>
        private int _SignUpTime;
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"SignUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SignUpTime
        {
            get { return _SignUpTime; }
            set { _SignUpTime = value; }
        }
        /// <summary>
        /// Tag 27, required varint.
        /// </summary>
        private int _SignUpNum;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"SignUpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SignUpNum
        {
            get { return _SignUpNum; }
            set { _SignUpNum = value; }
        }
        /// <summary>
        /// 64-bit value at tag 28, the third long in this record after tags 1, 9 and 10.
        /// </summary>
        private long _SocietyGuid;
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"SocietyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }
        /// <summary>
        /// Tag 29, required varint.
        /// </summary>
        private int _SocietyAdventureTimes;
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"SocietyAdventureTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyAdventureTimes
        {
            get { return _SocietyAdventureTimes; }
            set { _SocietyAdventureTimes = value; }
        }
        /// <summary>
        /// Tag 30 int; the class puts no limit on its values.
        /// </summary>
        private int _FirstRecharge;
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"FirstRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FirstRecharge
        {
            get { return _FirstRecharge; }
            set { _FirstRecharge = value; }
        }
        /// <summary>
        /// Tag 31, required varint.
        /// </summary>
        private int _MonthCardGiftGet;
        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"MonthCardGiftGet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonthCardGiftGet
        {
            get { return _MonthCardGiftGet; }
            set { _MonthCardGiftGet = value; }
        }
        /// <summary>
        /// Tag 32, required varint.
        /// </summary>
        private int _MonthCardDue;
        [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"MonthCardDue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonthCardDue
        {
            get { return _MonthCardDue; }
            set { _MonthCardDue = value; }
        }
        /// <summary>
        /// Tag 33, required varint.
        /// </summary>
        private int _ShopBuyCountLastReset;
        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"ShopBuyCountLastReset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShopBuyCountLastReset
        {
            get { return _ShopBuyCountLastReset; }
            set { _ShopBuyCountLastReset = value; }
        }
        /// <summary>
        /// Tag 34, required varint.
        /// </summary>
        private int _ShopFreeCountLastReset;
        [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"ShopFreeCountLastReset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShopFreeCountLastReset
        {
            get { return _ShopFreeCountLastReset; }
            set { _ShopFreeCountLastReset = value; }
        }
        /// <summary>
        /// Tag 35, required varint; no bounds are checked here.
        /// </summary>
        private int _VipLevel;
        [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"VipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VipLevel
        {
            get { return _VipLevel; }
            set { _VipLevel = value; }
        }
        /// <summary>
        /// Tag 36, required varint.
        /// </summary>
        private int _VipExp;
        [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"VipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VipExp
        {
            get { return _VipExp; }
            set { _VipExp = value; }
        }
        /// <summary>
        /// The byte arrays at tags 37 to 40 are length-delimited blobs: serialization copies their
        /// bytes as they are without parsing them, so their inner format is defined by whatever
        /// code packs and unpacks them.
        /// </summary>
        private byte[] _VipGiftGet;
        [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"VipGiftGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] VipGiftGet
        {
            get { return _VipGiftGet; }
            set { _VipGiftGet = value; }
        }
        /// <summary>
        /// Tag 38 opaque bytes.
        /// </summary>
        private byte[] _Achievement;
        [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"Achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Achievement
        {
            get { return _Achievement; }
            set { _Achievement = value; }
        }
        /// <summary>
        /// Tag 39 opaque bytes; its layout is not described by this contract.
        /// </summary>
        private byte[] _pythonData;
        [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"pythonData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] pythonData
        {
            get { return _pythonData; }
            set { _pythonData = value; }
        }
        /// <summary>
        /// Tag 40 opaque bytes; its contents are not parsed by this contract.
        /// </summary>
        private byte[] _ProtoData;
        [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"ProtoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] ProtoData
        {
            get { return _ProtoData; }
            set { _ProtoData = value; }
        }
        /// <summary>
        /// Tag 41, the first of four required ints that follow the blob fields.
        /// </summary>
        private int _SocietyScore;
        [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"SocietyScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyScore
        {
            get { return _SocietyScore; }
            set { _SocietyScore = value; }
        }
        /// <summary>
        /// Tag 42, required varint.
        /// </summary>
        private int _SocietyMedal;
        [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"SocietyMedal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SocietyMedal
        {
            get { return _SocietyMedal; }
            set { _SocietyMedal = value; }
        }
        /// <summary>
        /// Tag 43, required varint.
        /// </summary>
        private int _StarChen;
        [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"StarChen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StarChen
        {
            get { return _StarChen; }
            set { _StarChen = value; }
        }
        /// <summary>
        /// Tag 44, the last required field of this record.
        /// </summary>
        private int _StarDebris;
        [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name=@"StarDebris", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StarDebris
        {
            get { return _StarDebris; }
            set { _StarDebris = value; }
        }
        private int _GuideID;
        /// <summary>
        /// Optional with DefaultValue 0: protobuf-net leaves the field out when it holds 0, and a
        /// missing field leaves the backing field at 0, so a sent 0 and an absent field read back
        /// the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GuideID
        {
            get { return _GuideID; }
            set { _GuideID = value; }
        }
        /// <summary>
        /// Tag 46 follows the same optional rule as GuideID, so 0 costs no bytes on the wire.
        /// </summary>
        private int _GuideStep;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"GuideStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GuideStep
        {
            get { return _GuideStep; }
            set { _GuideStep = value; }
        }
        /// <summary>
        /// Unknown-field store, which lets a peer with a larger schema add tags above 46 without
        /// this side dropping them on re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc
{
    /// <summary>
    /// Per-character record with 22 fields: tags 1 to 20 are required and tags 21 and 22 are
    /// optional ints that default to 0. Its tag numbers are independent of AccountData, so equal
    /// names in both classes can sit on different tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerData")]
    public class PlayerData : global::ProtoBuf.IExtensible
    {
        public PlayerData() {}
    	
        /// <summary>
        /// Tag 1 long, the same 64-bit varint encoding as the long IDs in AccountData.
        /// </summary>
        private long _uniqueid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uniqueid
        {
            get { return _uniqueid; }
            set { _uniqueid = value; }
        }
        /// <summary>
        /// Tag 2 long; the class does not check it against any other record.
        /// </summary>
        private long _accountGUID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long accountGUID
        {
            get { return _accountGUID; }
            set { _accountGUID = value; }
        }
        /// <summary>
        /// Required length-delimited UTF-8 string at tag 3.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Tag 4 long; it shares the name guid with AccountData tag 9, but the two fields are
        /// unrelated on the wire.
        /// </summary>
        private long _guid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Required here at tag 5, unlike the optional GuideStep at tag 46 of AccountData, so it is
        /// written even when 0.
        /// </summary>
        private int _guideStep;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"guideStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guideStep
        {
            get { return _guideStep; }
            set { _guideStep = value; }
        }
        /// <summary>
        /// Tag 6, required varint.
        /// </summary>
        private int _feedexp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"feedexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int feedexp
        {
            get { return _feedexp; }
            set { _feedexp = value; }
        }
        /// <summary>
        /// Tag 7, required varint.
        /// </summary>
        private int _feedfreelevel;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"feedfreelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int feedfreelevel
        {
            get { return _feedfreelevel; }
            set { _feedfreelevel = value; }
        }
        /// <summary>
        /// Tag 8, required varint.
        /// </summary>
        private int _honoraryTitle;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"honoraryTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int honoraryTitle
        {
            get { return _honoraryTitle; }
            set { _honoraryTitle = value; }
        }
        /// <summary>
        /// Tag 9, required varint.
        /// </summary>
        private int _wrapID;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"wrapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wrapID
        {
            get { return _wrapID; }
            set { _wrapID = value; }
        }
        /// <summary>
        /// Tag 10 count as a plain int with no bounds check.
        /// </summary>
        private int _bagNum;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"bagNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bagNum
        {
            get { return _bagNum; }
            set { _bagNum = value; }
        }
        /// <summary>
        /// Tag 11, required varint.
        /// </summary>
        private int _equipClothingNum;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"equipClothingNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipClothingNum
        {
            get { return _equipClothingNum; }
            set { _equipClothingNum = value; }
        }
        /// <summary>
        /// Tag 12, required varint.
        /// </summary>
        private int _equipMedicineNum;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"equipMedicineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipMedicineNum
        {
            get { return _equipMedicineNum; }
            set { _equipMedicineNum = value; }
        }
        /// <summary>
        /// Tag 13, required varint.
        /// </summary>
        private int _skillPoint;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"skillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillPoint
        {
            get { return _skillPoint; }
            set { _skillPoint = value; }
        }
        /// <summary>
        /// Tags 14 to 17 mirror the four time fields of AccountData in type and required status,
        /// but sit on different tag numbers.
        /// </summary>
        private int _createTime;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// Tag 15, required varint.
        /// </summary>
        private int _lastLoginTime;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }
        /// <summary>
        /// Tag 16, required varint.
        /// </summary>
        private int _lastLogoutTime;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"lastLogoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastLogoutTime
        {
            get { return _lastLogoutTime; }
            set { _lastLogoutTime = value; }
        }
        /// <summary>
        /// Tag 17, required varint.
        /// </summary>
        private int _lastSaveTime;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"lastSaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastSaveTime
        {
            get { return _lastSaveTime; }
            set { _lastSaveTime = value; }
        }
        /// <summary>
        /// Tags 18 to 20 are opaque length-delimited byte blobs that serialization copies without
        /// interpreting.
        /// </summary>
        private byte[] _wordInfo;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"wordInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] wordInfo
        {
            get { return _wordInfo; }
            set { _wordInfo = value; }
        }
        /// <summary>
        /// Tag 19 opaque bytes; it shares its name with AccountData tag 39, but nothing here links
        /// the two.
        /// </summary>
        private byte[] _pythonData;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"pythonData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] pythonData
        {
            get { return _pythonData; }
            set { _pythonData = value; }
        }
        /// <summary>
        /// Tag 20 opaque bytes.
        /// </summary>
        private byte[] _ProtoData;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"ProtoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] ProtoData
        {
            get { return _ProtoData; }
            set { _ProtoData = value; }
        }
        /// <summary>
        /// Optional with default 0, so the value 0 is not written and reads back as 0 when absent.
        /// </summary>
        private int _ChapterID;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"ChapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ChapterID
        {
            get { return _ChapterID; }
            set { _ChapterID = value; }
        }
        /// <summary>
        /// Tag 22, with the same optional rule as ChapterID.
        /// </summary>
        private int _DungeonID;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"DungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int DungeonID
        {
            get { return _DungeonID; }
            set { _DungeonID = value; }
        }
        /// <summary>
        /// Extension store for fields beyond tag 22 that a peer may send.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
