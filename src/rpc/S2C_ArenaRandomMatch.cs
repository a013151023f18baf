/*
 * Declares a protobuf-net message whose only field is a repeated list of ArenaInfo on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ArenaRandomMatch")]
	public partial class S2C_ArenaRandomMatch : IExtensible
	{
		/// <summary>
		/// The list is get-only and created up front, so deserialization appends into it; an empty
		/// list writes nothing.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"infos")]
		public List<ArenaInfo> infos { get; } = new List<ArenaInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
