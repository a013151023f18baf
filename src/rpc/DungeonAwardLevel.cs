/*
 * Reports, for one dungeon, a result code, an award level and a list of ObjectInfo entries as a
 * protobuf-net message; S2C_ShouldGetAwardLevel carries a list of these. Its first three tags
 * match the layout of S2C_GetNextCanGetAwardLevel, so the same bytes without tag 4 decode as
 * either type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "DungeonAwardLevel")]
    public class DungeonAwardLevel : global::ProtoBuf.IExtensible
    {
        
        private GetAwardResult _result;
        /// <summary>
        /// Required and in the integer TwosComplement format, so even the 0 value of the result
        /// type is written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public GetAwardResult result
        {
            get { return this._result; }
            set { this._result = value; }
        }
        private int _nDungeonId;
        [ProtoMember(2, IsRequired = true, Name = "nDungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nDungeonId
        {
            get { return this._nDungeonId; }
            set { this._nDungeonId = value; }
        }
        private int _nAwardLevel;
        [ProtoMember(3, IsRequired = true, Name = "nAwardLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nAwardLevel
        {
            get { return this._nAwardLevel; }
            set { this._nAwardLevel = value; }
        }
        /// <summary>
        /// Repeated tag 4, not required: an empty list writes nothing, and a reader gets an empty
        /// list from the initializer.
        /// </summary>
        private readonly List<ObjectInfo> _objectInfo = new List<ObjectInfo>();
        [ProtoMember(4, Name = "objectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ObjectInfo> objectInfo
        {
            get { return this._objectInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
