/*
 * Wraps the server's reply to an account request as one protobuf-net message. It holds validity
 * and re-login flags, a session id, two optional nested account records and a required nested
 * player data block. The flags and the session id are always written. The two account records are
 * left off the wire while null and arrive as null when the sender omitted them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace rpc
{
    [global::ProtoBuf.ProtoContract(Name=@"S2C_GetAccountInfo")]
    [global::System.Serializable]
    public class S2C_GetAccountInfo : global::ProtoBuf.IExtensible
    {
        private bool _isValid;
        private long _sessionId;
        private bool _bReLogin;
        private AccountInfo _accountInfo;
        private AccountDetailInfo _accountDetailInfo;
        private PlayerProtoDB _protoData;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "isValid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// The session id is a long varint without ZigZag, so a negative id expands to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "bReLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bReLogin
        {
            get { return _bReLogin; }
            set { _bReLogin = value; }
        }

        /// <summary>
        /// Null is the declared default, so a reply can omit this record while still carrying the
        /// detail record. Reading code sees null in that case and must check for it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }

        }
        /// <summary>
        /// This record is independent of tag 4: either, both or neither of the two account records
        /// may be present in a reply.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "accountDetailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AccountDetailInfo accountDetailInfo
        {
            get { return _accountDetailInfo; }
            set { _accountDetailInfo = value; }

        }
        /// <summary>
        /// Unlike tags 4 and 5, this nested block is marked required and is written length-prefixed
        /// under tag 6 whenever it is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "protoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerProtoDB protoData
        {
            get { return _protoData; }
            set { _protoData = value; }
        }
    }
}
