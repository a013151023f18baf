/*
 * Reads and writes unsigned integers and Uri values through ProtoReader and ProtoWriter, and
 * defines the opaque token for nested items. Every serializer here reports RequiresOldValue false
 * and ReturnsValue true, so Read ignores the incoming value and its result replaces it. The Uri
 * decorator converts between a Uri and a string and hands the wire work to its tail serializer.
 */
namespace ProtoBuf.Serializers {
    using System;
    /// <summary>
    /// Unlike the 32- and 64-bit serializers, this one is not sealed and its members are virtual,
    /// so a subclass can override them.
    /// </summary>
    internal class UInt16Serializer : IProtoSerializer {
        private static readonly System.Type expectedType = typeof(ushort);
        
        public UInt16Serializer(ProtoBuf.Meta.TypeModel model) {
        }
        
        bool ProtoBuf.Serializers.IProtoSerializer.RequiresOldValue { get { return false; } }
        
        bool ProtoBuf.Serializers.IProtoSerializer.ReturnsValue { get { return true; } }
        
        public virtual System.Type ExpectedType { get { return expectedType; } }
        
        public virtual object Read(object value, ProtoBuf.ProtoReader source) {
            return source.ReadUInt16();
        }
        
        public virtual void Write(object value, ProtoBuf.ProtoWriter dest) {
            // The cast unboxes, so value must be a boxed ushort; a boxed int or any other type
            // throws InvalidCastException.
            ProtoBuf.ProtoWriter.WriteUInt16((ushort)value, dest);
        }
    }
    internal sealed class UInt32Serializer : IProtoSerializer {
        private static readonly System.Type expectedType = typeof(uint);
        
        public UInt32Serializer(ProtoBuf.Meta.TypeModel model) {
        }
        
        bool ProtoBuf.Serializers.IProtoSerializer.RequiresOldValue { get { return false; } }
        
        bool ProtoBuf.Serializers.IProtoSerializer.ReturnsValue { get { return true; } }
        
        public System.Type ExpectedType { get { return expectedType; } }
        
        public object Read(object value, ProtoBuf.ProtoReader source) {
            return source.ReadUInt32();
        }
        
        public void Write(object value, ProtoBuf.ProtoWriter dest) {
            // value must be a boxed uint; any other boxed type fails the unboxing cast.
            ProtoBuf.ProtoWriter.WriteUInt32((uint)value, dest);
        }
    }
    internal sealed class UInt64Serializer : IProtoSerializer {
        private static readonly System.Type expectedType = typeof(ulong);
        
        public UInt64Serializer(ProtoBuf.Meta.TypeModel model) {
        }
        
        bool ProtoBuf.Serializers.IProtoSerializer.RequiresOldValue { get { return false; } }
        
        bool ProtoBuf.Serializers.IProtoSerializer.ReturnsValue { get { return true; } }
        
        public System.Type ExpectedType { get { return expectedType; } }
        
        public object Read(object value, ProtoBuf.ProtoReader source) {
            return source.ReadUInt64();
        }
        
        public void Write(object value, ProtoBuf.ProtoWriter dest) {
            ProtoBuf.ProtoWriter.WriteUInt64((ulong)value, dest);
        }
    }
    /// <summary>
    /// The tail given to the constructor must write and read strings, because Write passes it a
    /// string and Read casts its result to string.
    /// </summary>
    internal sealed class UriDecorator : ProtoDecoratorBase {
        private static readonly System.Type expectedType = typeof(System.Uri);
        
        public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail) : base(tail) {
        }
        
        public override System.Type ExpectedType { get { return expectedType; } }
        
        public override bool RequiresOldValue { get { return false; } }
        
        public override bool ReturnsValue { get { return true; } }
        
        public override void Write(object value, ProtoBuf.ProtoWriter dest) {
            // AbsoluteUri throws for a relative Uri, so only absolute ones can be written.
            Tail.Write(((System.Uri)value).AbsoluteUri, dest);
        }
        
        public override object Read(object value, ProtoBuf.ProtoReader source) {
            string uriString = (string)Tail.Read(null, source);
            // An empty string from the tail reads back as null; any other string must parse as a
            // Uri, or the constructor throws.
            return uriString.Length != 0 ? new System.Uri(uriString) : null;
        }
    }
}
namespace ProtoBuf {
    using System;
    using ProtoBuf.Serializers;
    
    /// <summary>
    /// Carries only the int given to its constructor; because value is internal, outside callers
    /// can hold the token and pass it back but cannot read it.
    /// </summary>
    public struct SubItemToken {
        internal readonly int value;
        
        /// <summary>
        /// Used to hold particulars relating to nested objects. This is opaque to the caller - simplyasigned and handed back to us.
        /// </summary>
        internal SubItemToken(int value) {
            this.value = value;
        }
    }
}
