/*
 * Declares the protobuf contracts for a currency grant. Currency pairs a CurrencyType with an
 * amount, and PS2C_AddCurrency sends a list of them for one account, along with a reason code and
 * optional mail settings.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    [global::ProtoBuf.ProtoContract(Name = @"Currency")]
    [global::System.Serializable]
    public class Currency : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required enum, written as its numeric value with tag byte 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"currType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CurrencyType currType
        {
            get { return _currType; }
            set { _currType = value; }
        }
        private CurrencyType _currType;

        /// <summary>
        /// A plain varint, so a negative num, if sent, takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _num;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"PS2C_AddCurrency")]
    [global::System.Serializable]
    public class PS2C_AddCurrency : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long accountGUID
        {
            get { return _accountGUID; }
            set { _accountGUID = value; }
        }
        private long _accountGUID;

        /// <summary>
        /// Each Currency is written as its own length-delimited field 2 entry holding its nested
        /// fields. Reading appends to this read-only list, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Currency> _currency = new global::System.Collections.Generic.List<Currency>();
        [global::ProtoBuf.ProtoMember(2, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Currency> currency
        {
            get { return _currency; }
        }

        /// <summary>
        /// A required int, written even when 0; the codes it takes are not defined in this
        /// contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        private int _reason;

        /// <summary>
        /// Optional with default false, so only true is written, as tag 0x20 followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"useMail", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
        public bool useMail
        {
            get { return _useMail; }
            set { _useMail = value; }
        }
        private bool _useMail;

        /// <summary>
        /// mailTitle and mailContent are integers, not text. They are left out while 0, and a
        /// reader gets 0 when they are absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mailTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int mailTitle
        {
            get { return _mailTitle; }
            set { _mailTitle = value; }
        }
        private int _mailTitle;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mailContent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int mailContent
        {
            get { return _mailContent; }
            set { _mailContent = value; }
        }
        private int _mailContent;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
