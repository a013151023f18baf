/*
 * Wraps a single TaskValue as a protobuf-net message. Its layout matches C2S_AccountTaskValue
 * field for field, so the same bytes decode as either type.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_PlayerTaskValue")]
    public class C2S_PlayerTaskValue : global::ProtoBuf.IExtensible
    {
        
        private TaskValue _task;
        /// <summary>
        /// Starts null; the task is written as a length-prefixed nested message under tag 1.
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
