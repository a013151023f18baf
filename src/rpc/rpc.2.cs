/*
 * Declares protobuf-net message contracts for a friend system and per-account data, exchanged
 * whole by a serializer rather than driven by calls in any order. Each public property wraps a
 * private backing field and carries a ProtoMember tag. The tag number, not the property name,
 * identifies a value on the wire, so tags must stay fixed once peers use them. Several types come
 * in S2D/D2S pairs, and the D2S types carry lists of the item types declared here. Every class
 * implements IExtensible, so fields it does not declare are kept after a read and written again on
 * the next write.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using UnityEngine;
using ProtoBuf;

namespace rpc
{
    /// <summary>
    /// The Name given to ProtoContract is the message name in generated schema text and never
    /// appears in the binary data. All six members here are required int/long varints. IsRequired
    /// makes protobuf-net write a member even when it holds zero, so a freshly constructed instance
    /// still serializes to six key/value pairs: six one-byte keys plus six one-byte zeros, twelve
    /// bytes in all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2C_FriendHelpInfo")]
    public class S2C_FriendHelpInfo : global::ProtoBuf.IExtensible
    {
        private long _mFriendGuid;
        /// <summary>
        /// TwosComplement is a plain varint with no zigzag step. A non-negative long takes one to
        /// nine bytes depending on its size, while any negative value is sign-extended to 64 bits
        /// and always takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mFriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mFriendGuid
        {
            get { return _mFriendGuid; }
            set { _mFriendGuid = value; }
        }

        private int _mHelpTime;
        /// <summary>
        /// An int under TwosComplement follows the same rule: 127 fits in one byte, 1,500,000,000
        /// needs 31 bits and so five bytes, and -1 is widened to 64 bits and takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"mHelpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mHelpTime
        {
            get { return _mHelpTime; }
            set { _mHelpTime = value; }
        }

        private int _mHelpNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mHelpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mHelpNum
        {
            get { return _mHelpNum; }
            set { _mHelpNum = value; }
        }

        private int _mHelpAidTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"mHelpAidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mHelpAidTime
        {
            get { return _mHelpAidTime; }
            set { _mHelpAidTime = value; }
        }

        private int _mHelpCd;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"mHelpCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mHelpCd
        {
            get { return _mHelpCd; }
            set { _mHelpCd = value; }
        }

        private int _mCurTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"mCurTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mCurTime
        {
            get { return _mCurTime; }
            set { _mCurTime = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare; protobuf-net
        /// fills it while deserializing and writes its contents back when the object is serialized
        /// again. It stays null until the first unknown field arrives.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls. The helper returns the current
        /// store; when createIfMissing is true and none exists, it creates one and assigns it
        /// through the ref argument so later calls reuse the same object. With false and no unknown
        /// data read, the result is null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    }

    /// <summary>
    /// Two required members: a 64-bit id at tag 1 and an int at tag 2. Because DataFormat is
    /// TwosComplement rather than ZigZag, an m_nValue of -5 costs ten bytes while 5 costs one. The
    /// format setting is part of the wire contract, so both ends must use the same one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2C_FriendSysAddFriPoint")]
    public class S2C_FriendSysAddFriPoint : global::ProtoBuf.IExtensible
    {
        private long _m_FriGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_FriGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_FriGuid
        {
            get { return _m_FriGuid; }
            set { _m_FriGuid = value; }
        }

        private int _m_nValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_nValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_nValue
        {
            get { return _m_nValue; }
            set { _m_nValue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No members, so an instance serializes to zero bytes unless unknown fields were kept in its
    /// extension store; the message type is the only information a receiver gets from it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"C2S_FriendSysHaveNew")]
    public class C2S_FriendSysHaveNew : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required bools under Default format, each written as a one-byte varint of 0 or 1. Since
    /// required members are written even when false, every instance without retained unknown fields
    /// is exactly four bytes: key 1, value, key 2, value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2C_FriendSysHaveNew")]
    public class S2C_FriendSysHaveNew : global::ProtoBuf.IExtensible
    {
        private bool _m_FriHaveNew;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_FriHaveNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool m_FriHaveNew
        {
            get { return _m_FriHaveNew; }
            set { _m_FriHaveNew = value; }
        }

        private bool _m_AplHaveNew;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_AplHaveNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool m_AplHaveNew
        {
            get { return _m_AplHaveNew; }
            set { _m_AplHaveNew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace rpc {
    /// <summary>
    /// Fifteen required members on tags 1 to 15, mixing varint scalars, strings, an enum and a
    /// nested ClothingInfo message. A key holds the tag shifted left three bits plus the wire type,
    /// so tags up to 15 fit in one byte (15 &lt;&lt; 3 = 120), while a member at tag 16 would need
    /// a two-byte key. Instances are carried in D2S_LoadAccountBuffer.m_AccountBufferData.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountBuffer")]
    public class AccountBuffer : global::ProtoBuf.IExtensible
    {
        private long _m_Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_Guid
        {
            get { return _m_Guid; }
            set { _m_Guid = value; }
        }

        private string _m_Account;
        /// <summary>
        /// Strings under Default format are length-prefixed UTF-8. A five-character ASCII value
        /// costs one key byte, one length byte and five data bytes, seven in all, and characters
        /// outside ASCII take two to four bytes each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string m_Account
        {
            get { return _m_Account; }
            set { _m_Account = value; }
        }

        private string _m_AccountName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"m_AccountName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string m_AccountName
        {
            get { return _m_AccountName; }
            set { _m_AccountName = value; }
        }

        private string _m_PlayerName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"m_PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string m_PlayerName
        {
            get { return _m_PlayerName; }
            set { _m_PlayerName = value; }
        }

        private ERoleJob _m_PlayerJob;
        /// <summary>
        /// The enum is encoded as a varint of its integer value, so changing ERoleJob's numbering
        /// changes what previously stored or sent bytes decode to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"m_PlayerJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERoleJob m_PlayerJob
        {
            get { return _m_PlayerJob; }
            set { _m_PlayerJob = value; }
        }

        private int _m_PlayerLevel;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"m_PlayerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_PlayerLevel
        {
            get { return _m_PlayerLevel; }
            set { _m_PlayerLevel = value; }
        }

        private bool _m_Online;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"m_Online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool m_Online
        {
            get { return _m_Online; }
            set { _m_Online = value; }
        }

        private int _m_LogoutTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"m_LogoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_LogoutTime
        {
            get { return _m_LogoutTime; }
            set { _m_LogoutTime = value; }
        }

        private long _m_SocietyGuid;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"m_SocietyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_SocietyGuid
        {
            get { return _m_SocietyGuid; }
            set { _m_SocietyGuid = value; }
        }

        private int _m_SocietyNum;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"m_SocietyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_SocietyNum
        {
            get { return _m_SocietyNum; }
            set { _m_SocietyNum = value; }
        }

        private int _m_SocietyTime;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"m_SocietyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_SocietyTime
        {
            get { return _m_SocietyTime; }
            set { _m_SocietyTime = value; }
        }

        private long _m_PlayerGuid;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"m_PlayerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_PlayerGuid
        {
            get { return _m_PlayerGuid; }
            set { _m_PlayerGuid = value; }
        }

        private ClothingInfo _c_Info;
        /// <summary>
        /// ClothingInfo is written as a length-prefixed sub-message under tag 13. Its size on the
        /// wire is the key byte, a varint length, and whatever ClothingInfo's own members produce.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"c_Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ClothingInfo c_Info
        {
            get { return _c_Info; }
            set { _c_Info = value; }
        }

        private int _quality;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        private int _viplevel;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int viplevel
        {
            get { return _viplevel; }
            set { _viplevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Seven required members led by a 64-bit Guid. Instances are the elements of m_FriendData in
    /// D2S_FriendSys_LoadData and D2S_FriendSys_LoadFriendItem, each nested there as its own
    /// length-prefixed record.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendSysFriendItem")]
    public class FriendSysFriendItem : global::ProtoBuf.IExtensible
    {
        private long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        private int _FriendHelpTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FriendHelpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendHelpTime
        {
            get { return _FriendHelpTime; }
            set { _FriendHelpTime = value; }
        }

        private int _FriendHelpNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FriendHelpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendHelpNum
        {
            get { return _FriendHelpNum; }
            set { _FriendHelpNum = value; }
        }

        private int _AidTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"AidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AidTime
        {
            get { return _AidTime; }
            set { _AidTime = value; }
        }


        private int _AidNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"AidNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AidNum
        {
            get { return _AidNum; }
            set { _AidNum = value; }
        }

        private int _AssistTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"AssistTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AssistTime
        {
            get { return _AssistTime; }
            set { _AssistTime = value; }
        }

        private bool _IsNew;
        /// <summary>
        /// IsNew is a bool here, while isnew in FriendSysFriendItemEx is an int, so values move
        /// between the two types only through an explicit conversion.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"IsNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds int time and count members like FriendSysFriendItem plus two account strings and two
    /// ids, but the same tag numbers carry different wire types. Tag 1 is a long there and a string
    /// here, and tag 2 is an int there and a string here, so bytes written for one type cannot be
    /// decoded as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendSysFriendItemEx")]
    public class FriendSysFriendItemEx : global::ProtoBuf.IExtensible
    {
        private string _Account;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        private string _FriendAccount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FriendAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string FriendAccount
        {
            get { return _FriendAccount; }
            set { _FriendAccount = value; }
        }

        private long _MyGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"MyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long MyGuid
        {
            get { return _MyGuid; }
            set { _MyGuid = value; }
        }
        private long _FriendGUID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"FriendGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long FriendGUID
        {
            get { return _FriendGUID; }
            set { _FriendGUID = value; }
        }

        private int _FriendHelpTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"FriendHelpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendHelpTime
        {
            get { return _FriendHelpTime; }
            set { _FriendHelpTime = value; }
        }

        private int _FriendHelpNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"FriendHelpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendHelpNum
        {
            get { return _FriendHelpNum; }
            set { _FriendHelpNum = value; }
        }

        private int _FriendAid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"FriendAid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendAid
        {
            get { return _FriendAid; }
            set { _FriendAid = value; }
        }

        private int _FriendAidTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"FriendAidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendAidTime
        {
            get { return _FriendAidTime; }
            set { _FriendAidTime = value; }
        }

        private int _AssistTime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"AssistTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AssistTime
        {
            get { return _AssistTime; }
            set { _AssistTime = value; }
        }

        private int _isnew;
        /// <summary>
        /// An int rather than a bool, so any integer survives a round trip; 0 and 1 each still take
        /// a single byte, exactly as a bool would.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"isnew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isnew
        {
            get { return _isnew; }
            set { _isnew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Three required members: a 64-bit id, an int time and a bool flag. Instances fill
    /// m_FriendRequestData in D2S_FriendSys_LoadData and D2S_FriendSys_LoadFriendRequestItem.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendSysRequestItem")]
    public class FriendSysRequestItem : global::ProtoBuf.IExtensible
    {
        private long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        private int _RequestTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RequestTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RequestTime
        {
            get { return _RequestTime; }
            set { _RequestTime = value; }
        }

        private bool _IsNew;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"IsNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adds two account strings and a second id alongside an int time and an int flag. As with the
    /// friend item pair, tags 1 and 2 hold a long and an int in FriendSysRequestItem but strings
    /// here, so the two types are not interchangeable on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendSysRequestItemEx")]
    public class FriendSysRequestItemEx : global::ProtoBuf.IExtensible
    {
        private string _Account;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        private string _FriendAccount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FriendAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string FriendAccount
        {
            get { return _FriendAccount; }
            set { _FriendAccount = value; }
        }

        private long _MyGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"MyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long MyGuid
        {
            get { return _MyGuid; }
            set { _MyGuid = value; }
        }
        private long _FriendGUID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"FriendGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long FriendGUID
        {
            get { return _FriendGUID; }
            set { _FriendGUID = value; }
        }

        private int _FriendApplyTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"FriendApplyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FriendApplyTime
        {
            get { return _FriendApplyTime; }
            set { _FriendApplyTime = value; }
        }

        private int _isnew;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"isnew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isnew
        {
            get { return _isnew; }
            set { _isnew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A required id and a required bool. Every instance writes both even when the id is 0 and the
    /// flag false, which is four bytes for those values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2D_FriendSys_AccountBuffer")]
    public class S2D_FriendSys_AccountBuffer : global::ProtoBuf.IExtensible
    {
        private long _m_Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_Guid
        {
            get { return _m_Guid; }
            set { _m_Guid = value; }
        }

        private bool _m_bPower;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_bPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool m_bPower
        {
            get { return _m_bPower; }
            set { _m_bPower = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No members, so the request carries no parameters beyond its type; the matching
    /// D2S_LoadAccountBuffer holds the list of AccountBuffer entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2D_LoadAccountBuffer")]
    public class S2D_LoadAccountBuffer : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"D2S_LoadAccountBuffer")]
    public class D2S_LoadAccountBuffer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the object and exposed without a setter, so protobuf-net fills this same
        /// list while deserializing, appending each decoded AccountBuffer. Reading into an object
        /// that already holds entries adds to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AccountBuffer> _m_AccountBufferData = new global::System.Collections.Generic.List<AccountBuffer>();
        /// <summary>
        /// A repeated member is not marked required: an empty list writes nothing and an absent
        /// field leaves the list empty. Each element is written as its own tag-1 entry in list
        /// order, so three accounts give three length-prefixed records.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"m_AccountBufferData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AccountBuffer> m_AccountBufferData
        {
            get { return _m_AccountBufferData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required members: an int client id and a 64-bit id. The client id uses tag 1 here and in
    /// each D2S type below, so the value can be copied into a reply without conversion.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2D_FriendSys_LoadData")]
    public class S2D_FriendSys_LoadData : global::ProtoBuf.IExtensible
    {
        private int _m_clientId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_clientId
        {
            get { return _m_clientId; }
            set { _m_clientId = value; }
        }

        private long _m_Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_Guid
        {
            get { return _m_Guid; }
            set { _m_Guid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply shape for S2D_FriendSys_LoadData: the client id at tag 1, an int result at tag 2 and
    /// two repeated members at tags 3 and 4. Only the scalars are required; either list may be
    /// empty, and then it adds no bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"D2S_FriendSys_LoadData")]
    public class D2S_FriendSys_LoadData : global::ProtoBuf.IExtensible
    {
        private int _m_clientId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_clientId
        {
            get { return _m_clientId; }
            set { _m_clientId = value; }
        }

        private int _m_result;
        /// <summary>
        /// A plain varint whose values take their meaning from the code that fills it; a negative
        /// value costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_result
        {
            get { return _m_result; }
            set { _m_result = value; }
        }


        /// <summary>
        /// Appended to in place on read, like the list in D2S_LoadAccountBuffer. Each
        /// FriendSysFriendItem is a separate tag-3 record, and decoding into a reused instance adds
        /// to entries already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendSysFriendItem> _m_FriendData = new global::System.Collections.Generic.List<FriendSysFriendItem>();
        [global::ProtoBuf.ProtoMember(3, Name = @"m_FriendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendSysFriendItem> m_FriendData
        {
            get { return _m_FriendData; }
        }

        /// <summary>
        /// Tag 4 records hold FriendSysRequestItem entries. Because the getter returns the live
        /// list, callers add items to it directly rather than assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendSysRequestItem> _m_FriendRequestData = new global::System.Collections.Generic.List<FriendSysRequestItem>();
        [global::ProtoBuf.ProtoMember(4, Name = @"m_FriendRequestData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendSysRequestItem> m_FriendRequestData
        {
            get { return _m_FriendRequestData; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required varints: client id, own id and a second id at tag 3. Tags and types match
    /// S2D_FriendSys_LoadFriendRequestItem exactly, so serialized instances of the two are
    /// byte-identical for equal values and only the message type tells them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2D_FriendSys_LoadFriendItem")]
    public class S2D_FriendSys_LoadFriendItem : global::ProtoBuf.IExtensible
    {
        private int _m_clientId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_clientId
        {
            get { return _m_clientId; }
            set { _m_clientId = value; }
        }

        private long _m_Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_Guid
        {
            get { return _m_Guid; }
            set { _m_Guid = value; }
        }

        private long _FriendGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long FriendGuid
        {
            get { return _FriendGuid; }
            set { _FriendGuid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries the client id at tag 1 and the friend list at tag 3, leaving tag 2 undeclared. These
    /// numbers match m_clientId and m_FriendData in D2S_FriendSys_LoadData. A tag-2 field received
    /// here lands in the extension store instead of being dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"D2S_FriendSys_LoadFriendItem")]
    public class D2S_FriendSys_LoadFriendItem : global::ProtoBuf.IExtensible
    {
        private int _m_clientId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_clientId
        {
            get { return _m_clientId; }
            set { _m_clientId = value; }
        }

        private readonly global::System.Collections.Generic.List<FriendSysFriendItem> _m_FriendData = new global::System.Collections.Generic.List<FriendSysFriendItem>();
        /// <summary>
        /// Only the tag number links this list to a peer's schema. With tag 3 and the
        /// length-delimited wire type, every record starts with key byte 0x1A ((3 &lt;&lt; 3) | 2 =
        /// 26), the same as the friend list in D2S_FriendSys_LoadData.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"m_FriendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendSysFriendItem> m_FriendData
        {
            get { return _m_FriendData; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same three required members and tags as S2D_FriendSys_LoadFriendItem. The id at tag 3 is a
    /// plain varint, costing one to nine bytes when non-negative and ten when negative.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"S2D_FriendSys_LoadFriendRequestItem")]
    public class S2D_FriendSys_LoadFriendRequestItem : global::ProtoBuf.IExtensible
    {
        private int _m_clientId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_clientId
        {
            get { return _m_clientId; }
            set { _m_clientId = value; }
        }

        private long _m_Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long m_Guid
        {
            get { return _m_Guid; }
            set { _m_Guid = value; }
        }

        private long _FriendGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FriendGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long FriendGuid
        {
            get { return _FriendGuid; }
            set { _FriendGuid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Here the request list uses tag 2, whereas D2S_FriendSys_LoadData stores the same item type
    /// at tag 4. The two replies therefore put these records under different keys: 0x12 here ((2
    /// &lt;&lt; 3) | 2 = 18) and 0x22 there ((4 &lt;&lt; 3) | 2 = 34).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"D2S_FriendSys_LoadFriendRequestItem")]
    public class D2S_FriendSys_LoadFriendRequestItem : global::ProtoBuf.IExtensible
    {
        private int _m_clientId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int m_clientId
        {
            get { return _m_clientId; }
            set { _m_clientId = value; }
        }

        /// <summary>
        /// Getter-only and filled in place like the other lists. An empty list contributes no
        /// bytes, leaving a reply with only the client id's key and value.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendSysRequestItem> _m_FriendRequestData = new global::System.Collections.Generic.List<FriendSysRequestItem>();
        [global::ProtoBuf.ProtoMember(2, Name = @"m_FriendRequestData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendSysRequestItem> m_FriendRequestData
        {
            get { return _m_FriendRequestData; }
        }
        /// <summary>
        /// Same lazily created unknown-field store as in the other classes; any tag other than 1
        /// and 2 read into this type ends up here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
