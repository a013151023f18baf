/*
 * Pairs a task id with an integer value as two required protobuf-net fields. It is the element
 * type of the task lists and task messages in this namespace.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "TaskValue")]
    public class TaskValue : global::ProtoBuf.IExtensible
    {
        private int _task_id;
        [ProtoMember(1, IsRequired = true, Name = "task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int task_id
        {
            get { return this._task_id; }
            set { this._task_id = value; }
        }
        private int _task_value;
        /// <summary>
        /// Required, so a value of 0 is still written; the int type allows negative values, which
        /// cost ten bytes each as varints.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "task_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int task_value
        {
            get { return this._task_value; }
            set { this._task_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
