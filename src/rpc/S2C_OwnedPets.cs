/*
 * Declares a protobuf-net message that lists ints on repeated tag 1, named petsID.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_OwnedPets")]
	public partial class S2C_OwnedPets : IExtensible
	{
		/// <summary>
		/// The list is unpacked, so each int is written with its own tag byte.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"petsID")]
		public List<int> petsID { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
