/*
 * Describes an item entry by a type, an id and a count, all three required integers in a
 * protobuf-net message, with unknown tags kept for round trips.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "ItemFun")]
    public class ItemFun : global::ProtoBuf.IExtensible
    {
        private ItemFunType _type;
        /// <summary>
        /// Encoded in the integer TwosComplement format; the field is required, so a 0 type is
        /// still written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ItemFunType type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        private int _id;
        [ProtoMember(2, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _num;
        /// <summary>
        /// num is a signed int, so the contract allows a negative count, which costs ten bytes as a
        /// varint; a count of 0 is still written because the field is required.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
