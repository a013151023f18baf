/*
 * Wraps a single TaskValue under required tag 1, field for field the same layout as
 * C2S_AccountTaskValue.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_AccountTaskValue")]
    public class S2C_AccountTaskValue : global::ProtoBuf.IExtensible
    {
        
        private TaskValue _task;
        /// <summary>
        /// Starts null; the task goes out as a length-prefixed nested message.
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
