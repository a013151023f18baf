/*
 * Returns a result code, a dungeon id and an award level as three required fields in a
 * protobuf-net message. Tag 1 holds the result, so the id and level sit at tags 2 and 3, one
 * higher than in C2S_GetNextCanGetAwardLevel.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_GetNextCanGetAwardLevel")]
    public class S2C_GetNextCanGetAwardLevel : global::ProtoBuf.IExtensible
    {
        
        private GetAwardResult _result;
        /// <summary>
        /// Encoded in the integer TwosComplement format and written even at 0.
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
        /// <summary>
        /// Same tags and types as the first three fields of DungeonAwardLevel, so these bytes also
        /// decode as a DungeonAwardLevel with an empty objectInfo list.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "nAwardLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nAwardLevel
        {
            get { return this._nAwardLevel; }
            set { this._nAwardLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
