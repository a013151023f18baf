/*
 * Defines two protobuf-net contracts for account data. AccountProtoDB holds three lists: TaskValue
 * progress entries, claimed chapter ids, and per-dungeon AwardGetedEndlessChallengeLevel records.
 * Each of those records pairs a dungeon id with its own list of claimed levels. Every collection
 * is a read-only list created empty at construction, so a new object writes no repeated entries
 * and protobuf-net fills the existing lists when reading. Unknown tags seen while reading are kept
 * in each object's extension object and written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "AwardGetedEndlessChallengeLevel")]
    public class AwardGetedEndlessChallengeLevel : global::ProtoBuf.IExtensible
    {
        
        private int _dungeonID;
        /// <summary>
        /// Tag 1 is required, so protobuf-net writes the dungeon id even when it is 0; the integer
        /// goes out as a varint and a negative id costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dungeonID
        {
            get { return this._dungeonID; }
            set { this._dungeonID = value; }
        }
        /// <summary>
        /// The levels travel under tag 3, and tag 2 is not used by this contract. Entries keep
        /// their wire order and duplicates are kept, since a List does no checking.
        /// </summary>
        private readonly List<int> _awardGetedEndlessChallengeLevel = new List<int>();
        [ProtoMember(3, Name = "awardGetedEndlessChallengeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> awardGetedEndlessChallengeLevel
        {
            get { return this._awardGetedEndlessChallengeLevel; }
        }
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so re-serializing
        /// keeps them; it is created only when protobuf-net asks with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = "AccountProtoDB")]
    public class AccountProtoDB : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Get-only list: protobuf-net adds decoded items to this instance instead of replacing it,
        /// so deserializing into an already filled object appends to what is there.
        /// </summary>
        private readonly List<TaskValue> _tasks = new List<TaskValue>();
        [ProtoMember(1, Name = "tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TaskValue> tasks
        {
            get { return this._tasks; }
        }

        private readonly List<int> _awardGetedChapterIds = new List<int>();
        [ProtoMember(2, Name = "awardGetedChapterIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> awardGetedChapterIds
        {
            get { return this._awardGetedChapterIds; }
        }

        /// <summary>
        /// Nested message list; a dungeon id that appears in several entries is not merged here.
        /// </summary>
        private readonly List<AwardGetedEndlessChallengeLevel> _awardGetedEndlessChallengeLevel = new List<AwardGetedEndlessChallengeLevel>();
        [ProtoMember(3, Name = "awardGetedEndlessChallengeLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AwardGetedEndlessChallengeLevel> awardGetedEndlessChallengeLevel
        {
            get { return this._awardGetedEndlessChallengeLevel; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
