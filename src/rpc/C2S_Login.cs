/*
 * Carries login details as a protobuf-net message: a server id, an account type from the payrpc
 * namespace, an identify code, a version string, a device type number and an optional device
 * description. Tags 1 to 5 are required and always written. Tag 6 is optional with an empty-string
 * default, so it may be absent on the wire. Unknown tags are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_Login")]
    public class C2S_Login : global::ProtoBuf.IExtensible
    {
        private int _ServerID;
        [ProtoMember(1, IsRequired = true, Name = "ServerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerID
        {
            get { return this._ServerID; }
            set { this._ServerID = value; }
        }
        private global::payrpc.EAccountType _AccountType;
        /// <summary>
        /// The type lives in another namespace, payrpc, and is encoded in the integer
        /// TwosComplement format.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "AccountType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::payrpc.EAccountType AccountType
        {
            get { return this._AccountType; }
            set { this._AccountType = value; }
        }
        private string _IdentifyCode;
        /// <summary>
        /// The required string fields start null here, unlike DeviceDescription, which starts
        /// empty.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "IdentifyCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string IdentifyCode
        {
            get { return this._IdentifyCode; }
            set { this._IdentifyCode = value; }
        }
        private string _Version;
        [ProtoMember(4, IsRequired = true, Name = "Version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Version
        {
            get { return this._Version; }
            set { this._Version = value; }
        }
        private int _DeviceType;
        [ProtoMember(5, IsRequired = true, Name = "DeviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DeviceType
        {
            get { return this._DeviceType; }
            set { this._DeviceType = value; }
        }
        private string _DeviceDescription = string.Empty;
        /// <summary>
        /// DefaultValue matches the field initializer. protobuf-net omits the field when it equals
        /// the empty string, and a reader that gets no tag 6 keeps the initializer's empty string,
        /// so both sides end up with the same value.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = "DeviceDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string DeviceDescription
        {
            get { return this._DeviceDescription; }
            set { this._DeviceDescription = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
