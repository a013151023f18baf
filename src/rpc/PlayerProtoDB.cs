/*
 * Holds a list of TaskValue entries under tag 1, the same tag and type as AccountProtoDB.tasks, so
 * a tasks list encoded from one reads into the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "PlayerProtoDB")]
    public class PlayerProtoDB : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Get-only list that protobuf-net fills in place, so reading into a non-empty object
        /// appends to its entries.
        /// </summary>
        private readonly List<TaskValue> _tasks = new List<TaskValue>();
        [ProtoMember(1, Name = "tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TaskValue> tasks
        {
            get { return this._tasks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
