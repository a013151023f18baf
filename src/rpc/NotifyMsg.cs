/*
 * Carries a numeric id plus optional args_format text and a raw args byte array as a protobuf-net
 * message. Only the id is required. The two optional fields are left off the wire when they equal
 * their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "NotifyMsg")]
    public class NotifyMsg : global::ProtoBuf.IExtensible
    {
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private string _args_format = string.Empty;
        /// <summary>
        /// Empty text is not sent, and a reader that sees no tag 2 keeps the initializer's empty
        /// string.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "args_format", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string args_format
        {
            get { return this._args_format; }
            set { this._args_format = value; }
        }
        private byte[] _args = null;
        /// <summary>
        /// A null array is not written and stays null on read; a non-null array goes out as
        /// length-prefixed raw bytes.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = "args", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] args
        {
            get { return this._args; }
            set { this._args = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
