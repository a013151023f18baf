/*
 * Defines paymsg, a protobuf contract that carries a message name, a purchase type and another
 * message's serialized bytes in one envelope.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    [global::ProtoBuf.ProtoContract(Name = @"paymsg")]
    [global::System.Serializable]
    public class paymsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional with default IAPST_Unknown, so that value is not written, and a message without
        /// field 1 reads back as it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iap_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(IAPSystemType.IAPST_Unknown)]
        public IAPSystemType iap_type
        {
            get { return _iap_type; }
            set { _iap_type = value; }
        }
        private IAPSystemType _iap_type;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"msg_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg_name
        {
            get { return _msg_name; }
            set { _msg_name = value; }
        }
        private string _msg_name;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"serialized_msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] serialized_msg
        {
            get { return _serialized_msg; }
            set { _serialized_msg = value; }
        }
        private byte[] _serialized_msg;
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare. It is created only
        /// when createIfMissing asks for it, so those fields are written again on reserialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
