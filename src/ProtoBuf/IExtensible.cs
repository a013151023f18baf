using System.IO;
namespace ProtoBuf
{
    /// <summary>
    /// Represents an extensible serializable sub-item
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// Retrieves the <see cref="IExtension">IExtension</see> instance associated with this instance
        /// </summary>
        /// <param name="createIfMissing">if no extension object exists, should one be created automatically?</param>
        /// <returns>An IExtension instance associated with this object, or null/nil if not required (and not already existing)</returns>
        IExtension GetExtensionObject(bool createIfMissing);
    }
    /// <summary>
    /// Provides access to an instance of extensible data
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Requests a stream into which extended data can be saved; when later read, extended data will be returned as the same type.
        /// </summary>
        Stream BeginAppend();
        /// <summary>
        /// Notifies that writing extended data has ended.
        /// </summary>
        /// <param name="stream">The stream instance provided by BeginAppend; this can be used to compare instances (perhaps to validate tracking of nesting)</param>
        /// <param name="commit">Should the data be persisted? If not, the data should be discarded</param>
        void EndAppend(Stream stream, bool commit);
        /// <summary>
        /// Requests a stream of the extended data in read mode; when read, extended data will be returned as the same type.
        /// </summary>
        Stream BeginQuery();
        /// <summary>
        /// Indicates that reading is now complete, allowing any underlying ressources to release their lock if required.
        /// </summary>
        void EndQuery(Stream stream);
        /// <summary>
        /// Retrieves the length of the extended data. This should be the length of the data that BeginQuery/EndQuery would expose.
        /// </summary>
        int GetLength();
    }
}
