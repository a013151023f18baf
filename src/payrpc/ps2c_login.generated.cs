/*
 * Declares the protobuf contracts for a login answer. PS2C_Login carries a result code and a list
 * of product entries, each giving a purchase type, product ID, gold amount and price.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    [global::ProtoBuf.ProtoContract(Name = @"IAPProductInfo")]
    [global::System.Serializable]
    public class IAPProductInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required enum, sent as its number with tag 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IAPSystemType iapType
        {
            get { return _iapType; }
            set { _iapType = value; }
        }
        private IAPSystemType _iapType;

        /// <summary>
        /// Required string, written with tag 0x12 even when empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        private string _productID;

        /// <summary>
        /// A required varint, so a goldMoney of 300 appears as tag 0x18 followed by 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"goldMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldMoney
        {
            get { return _goldMoney; }
            set { _goldMoney = value; }
        }
        private int _goldMoney;

        /// <summary>
        /// price is a required int, so a price of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _price;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"PS2C_Login")]
    [global::System.Serializable]
    public class PS2C_Login : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required enum, written as its numeric value at field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EPSLoginResult result
        {
            get { return _result; }
            set { _result = value; }
        }
        private EPSLoginResult _result;

        /// <summary>
        /// Each product is a separate length-delimited field 2 entry. Reading appends entries to
        /// this list in wire order, so an answer with no products leaves it empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IAPProductInfo> _allProducts = new global::System.Collections.Generic.List<IAPProductInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"allProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IAPProductInfo> allProducts
        {
            get { return _allProducts; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
