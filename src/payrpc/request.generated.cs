/*
 * Declares Request, the envelope that UnityNetWork.SendRPC fills: a method string taken from the
 * wrapped message's ToString, plus that message's protobuf bytes.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    [global::ProtoBuf.ProtoContract(Name = @"Request")]
    [global::System.Serializable]
    public class Request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required string, so even an empty method name is written, as tag 0x0A and length 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"method", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string method
        {
            get { return _method; }
            set { _method = value; }
        }
        private string _method;

        /// <summary>
        /// Optional and not written while null; SendRPC always sets it from the inner message's
        /// stream.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"serialized_request", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] serialized_request
        {
            get { return _serialized_request; }
            set { _serialized_request = value; }
        }
        private byte[] _serialized_request;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
