/*
 * Carries a list of RewardObject entries under repeated tag 1 in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_ShowObjects")]
    public class S2C_ShowObjects : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Get-only list filled in place on read. Order is kept, an empty list encodes to nothing,
        /// and duplicates are not removed.
        /// </summary>
        private readonly List<RewardObject> _showObjects = new List<RewardObject>();
        [ProtoMember(1, Name = "showObjects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RewardObject> showObjects
        {
            get { return this._showObjects; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
