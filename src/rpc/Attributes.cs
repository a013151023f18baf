/*
 * Carries stat values for the wire: each Attribute pairs a type with a float value, and Attributes
 * groups them into three separate lists for base, extra and percent entries. These classes only
 * carry the data and do not combine the three lists into a final figure. Both types keep unread
 * tags in an extension object, so those tags survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "Attribute")]
    public class Attribute : global::ProtoBuf.IExtensible
    {
        private AttrType _type;
        /// <summary>
        /// Required tag written in the integer TwosComplement format, so the type value always goes
        /// on the wire, even at 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public AttrType type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        private float _value;
        /// <summary>
        /// FixedSize encodes the float as four bytes whatever its magnitude; the field is required,
        /// so 0.0 is still written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = "Attributes")]
    public class Attributes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each list is its own repeated tag, so the same AttrType can appear in more than one
        /// list, or more than once in a single list.
        /// </summary>
        private readonly List<Attribute> _attr_base = new List<Attribute>();
        [ProtoMember(1, Name = "attr_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Attribute> attr_base
        {
            get { return this._attr_base; }
        }

        private readonly List<Attribute> _attr_extra = new List<Attribute>();
        [ProtoMember(2, Name = "attr_extra", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Attribute> attr_extra
        {
            get { return this._attr_extra; }
        }

        private readonly List<Attribute> _attr_percent = new List<Attribute>();
        [ProtoMember(3, Name = "attr_percent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Attribute> attr_percent
        {
            get { return this._attr_percent; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
