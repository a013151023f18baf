/*
 * Declares the protobuf contracts for in-app purchase exchanges: requesting an order serial and
 * its answer, purchased-order messages with gold and shop item numbers, an order handled flag, a
 * player online notice, an unhandled purchase check, and an order check with a receipt. Each class
 * maps properties to fixed field numbers, and those numbers, not the property names, identify
 * fields on the wire, so changing one breaks compatibility with the other side. Every field except
 * productID and metaData in PS2C_IapGetOrderSerial is marked required, which makes the serializer
 * write it even when it holds zero, false or an empty string.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    /// <summary>
    /// Sends iapType, account, both GUIDs, productID and devType as fields 1 to 6, all required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PC2S_IapGetOrderSerial")]
    [global::System.Serializable]
    public class PC2S_IapGetOrderSerial : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Enums use TwosComplement, which writes the numeric enum value as a plain varint; field 1
        /// as a varint gives the tag byte 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IAPSystemType iapType
        {
            get { return _iapType; }
            set { _iapType = value; }
        }
        private IAPSystemType _iapType;

        /// <summary>
        /// A required string is written even when empty: an empty account goes out as tag 0x12 and
        /// length 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _account;

        /// <summary>
        /// A long with TwosComplement is a plain varint, so values up to 127 take one byte after
        /// the tag, while any negative GUID takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long accountGUID
        {
            get { return _accountGUID; }
            set { _accountGUID = value; }
        }
        private long _accountGUID;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"playerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerGUID
        {
            get { return _playerGUID; }
            set { _playerGUID = value; }
        }
        private long _playerGUID;

        /// <summary>
        /// Strings are length-delimited: field 5 gives tag byte 0x2A, followed by the UTF-8 byte
        /// length and the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        private string _productID;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"devType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ClientDeviceType devType
        {
            get { return _devType; }
            set { _devType = value; }
        }
        private ClientDeviceType _devType;
        /// <summary>
        /// Keeps undeclared fields met while reading, created lazily, so a read and rewrite does
        /// not lose them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries the order serial for a player. iapType, playerGUID and orderSerial are required,
    /// while productID and metaData may be absent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PS2C_IapGetOrderSerial")]
    [global::System.Serializable]
    public class PS2C_IapGetOrderSerial : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IAPSystemType iapType
        {
            get { return _iapType; }
            set { _iapType = value; }
        }
        private IAPSystemType _iapType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerGUID
        {
            get { return _playerGUID; }
            set { _playerGUID = value; }
        }
        private long _playerGUID;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"orderSerial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderSerial
        {
            get { return _orderSerial; }
            set { _orderSerial = value; }
        }
        private string _orderSerial;

        /// <summary>
        /// Optional with default "" and an empty initial value, so an empty productID is not
        /// written and a message without field 4 reads back as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"productID", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        private string _productID = "";

        /// <summary>
        /// A repeated field without packing. Each string is written as its own field 5 entry in
        /// list order, and reading appends to this list. The property is read-only, so callers add
        /// items instead of replacing the list, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _metaData = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(5, Name = @"metaData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> metaData
        {
            get { return _metaData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries iapType, accountGUID, productID, orderSerial, goldMoney and shopItemID as required
    /// fields 1 to 6.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PS2C_OrderPurchased")]
    [global::System.Serializable]
    public class PS2C_OrderPurchased : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IAPSystemType iapType
        {
            get { return _iapType; }
            set { _iapType = value; }
        }
        private IAPSystemType _iapType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long accountGUID
        {
            get { return _accountGUID; }
            set { _accountGUID = value; }
        }
        private long _accountGUID;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        private string _productID;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"orderSerial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderSerial
        {
            get { return _orderSerial; }
            set { _orderSerial = value; }
        }
        private string _orderSerial;

        /// <summary>
        /// For example, a goldMoney of 300 is written as tag 0x28 followed by the varint bytes 0xAC
        /// 0x02, while a negative amount would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"goldMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldMoney
        {
            get { return _goldMoney; }
            set { _goldMoney = value; }
        }
        private int _goldMoney;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"shopItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shopItemID
        {
            get { return _shopItemID; }
            set { _shopItemID = value; }
        }
        private int _shopItemID;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries an order serial with an isHandled flag and the purchase type, all required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PC2S_OrderPurchased")]
    [global::System.Serializable]
    public class PC2S_OrderPurchased : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IAPSystemType iapType
        {
            get { return _iapType; }
            set { _iapType = value; }
        }
        private IAPSystemType _iapType;

        /// <summary>
        /// A required bool, so false is still sent as tag 0x10 followed by 0x00 rather than left
        /// out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isHandled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isHandled
        {
            get { return _isHandled; }
            set { _isHandled = value; }
        }
        private bool _isHandled;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"orderSerial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderSerial
        {
            get { return _orderSerial; }
            set { _orderSerial = value; }
        }
        private string _orderSerial;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Identifies a player by account name plus the account and player GUIDs, all three required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PC2S_PlayerOnline")]
    [global::System.Serializable]
    public class PC2S_PlayerOnline : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _account;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long accountGUID
        {
            get { return _accountGUID; }
            set { _accountGUID = value; }
        }
        private long _accountGUID;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"playerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerGUID
        {
            get { return _playerGUID; }
            set { _playerGUID = value; }
        }
        private long _playerGUID;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses the same three fields, numbers and formats as PC2S_PlayerOnline, so both encode
    /// identical bytes for identical values, yet the serializer treats them as separate types.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PS_CheckUnhandledIapResult")]
    [global::System.Serializable]
    public class PS_CheckUnhandledIapResult : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _account;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accountGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long accountGUID
        {
            get { return _accountGUID; }
            set { _accountGUID = value; }
        }
        private long _accountGUID;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"playerGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerGUID
        {
            get { return _playerGUID; }
            set { _playerGUID = value; }
        }
        private long _playerGUID;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries iapType, account, name, orderSerial and receipt, all required, with every field
    /// except iapType being a string.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PC2S_CheckPlayerOrderPurchased")]
    [global::System.Serializable]
    public class PC2S_CheckPlayerOrderPurchased : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IAPSystemType iapType
        {
            get { return _iapType; }
            set { _iapType = value; }
        }
        private IAPSystemType _iapType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _account;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"orderSerial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderSerial
        {
            get { return _orderSerial; }
            set { _orderSerial = value; }
        }
        private string _orderSerial;

        /// <summary>
        /// The receipt is a string field, so its content is written as UTF-8 behind a length
        /// prefix, with tag byte 0x2A for field 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string receipt
        {
            get { return _receipt; }
            set { _receipt = value; }
        }
        private string _receipt;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
