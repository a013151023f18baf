/*
 * Declares a protobuf-net message carrying a repeated list of ArenaRecord on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaSyncRecord")]
	public partial class S2C_ArenaSyncRecord : IExtensible
	{
		/// <summary>
		/// The list is never null: it exists from construction and is filled in place on
		/// deserialization.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"records")]
		public List<ArenaRecord> records { get; } = new List<ArenaRecord>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
