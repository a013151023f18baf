/*
 * Wraps a single TaskValue as a protobuf-net message, with the task as required tag 1 and unknown
 * tags kept for round trips.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_AccountTaskValue")]
    public class C2S_AccountTaskValue : global::ProtoBuf.IExtensible
    {
        
        private TaskValue _task;
        /// <summary>
        /// Starts null; the nested TaskValue is encoded as a length-prefixed submessage.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "task", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TaskValue task
        {
            get { return this._task; }
            set { this._task = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
