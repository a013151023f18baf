/*
 * Exposes an IProtoSerializer through a read-only property for types that hold one.
 */
namespace ProtoBuf.Serializers
{
    interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
