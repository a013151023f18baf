/*
 * Carries a dungeon id and an award level as two required integers in a protobuf-net message. The
 * same pair of numbers appears as tags 2 and 3 of S2C_GetNextCanGetAwardLevel, next to a result
 * field.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_GetNextCanGetAwardLevel")]
    public class C2S_GetNextCanGetAwardLevel : global::ProtoBuf.IExtensible
    {
        
        private int _dungeonID;
        [ProtoMember(1, IsRequired = true, Name = "dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dungeonID
        {
            get { return this._dungeonID; }
            set { this._dungeonID = value; }
        }
        private int _awardLevel;
        /// <summary>
        /// Required, so level 0 is sent explicitly rather than left out.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "awardLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardLevel
        {
            get { return this._awardLevel; }
            set { this._awardLevel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
