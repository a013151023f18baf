/*
 * Defines a protobuf message made of a numeric ID and an ordered list of typed parameters. Each
 * PyMsgParam names its kind in data_type and can carry an int, a long or a string. Nothing here
 * ties the filled value to the kind, so sender and reader must agree on that pairing.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    [global::ProtoBuf.ProtoContract(Name = @"PyMsgParam")]
    [global::System.Serializable]
    public class PyMsgParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so the kind is always on the wire even when it is the enum's zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"data_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EPyMsgDataType data_type
        {
            get { return _data_type; }
            set { _data_type = value; }
        }
        private EPyMsgDataType _data_type;

        /// <summary>
        /// Optional with default 0, so zero is not written and an absent field reads back as 0. The
        /// same holds for int64_value, and for str_value with "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"int32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int int32_value
        {
            get { return _int32_value; }
            set { _int32_value = value; }
        }
        private int _int32_value;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"int64_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
        public long int64_value
        {
            get { return _int64_value; }
            set { _int64_value = value; }
        }
        private long _int64_value;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"str_value", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string str_value
        {
            get { return _str_value; }
            set { _str_value = value; }
        }
        private string _str_value = "";
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"PC2S_PyMessage")]
    [global::System.Serializable]
    public class PC2S_PyMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _msgID;

        /// <summary>
        /// Repeated and unpacked. Parameters go out as separate length-delimited field 2 entries in
        /// list order and are appended in that order on read, so each parameter keeps its position.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PyMsgParam> _param = new global::System.Collections.Generic.List<PyMsgParam>();
        [global::ProtoBuf.ProtoMember(2, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PyMsgParam> param
        {
            get { return _param; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
