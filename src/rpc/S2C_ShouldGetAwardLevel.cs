/*
 * Carries a list of DungeonAwardLevel entries, each with its own result, dungeon id, award level
 * and objects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_ShouldGetAwardLevel")]
    public class S2C_ShouldGetAwardLevel : global::ProtoBuf.IExtensible
    {
        
        private readonly List<DungeonAwardLevel> _dungeonAwardLevel = new List<DungeonAwardLevel>();
        /// <summary>
        /// Repeated tag 1 writes one length-prefixed submessage per entry. An empty list sends
        /// nothing, and nothing here stops two entries from having the same dungeon id.
        /// </summary>
        [ProtoMember(1, Name = "dungeonAwardLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DungeonAwardLevel> dungeonAwardLevel
        {
            get { return this._dungeonAwardLevel; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
