/*
 * Declares a protobuf-net message that lists int values under repeated tag 1, named petGuid.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_DelAccountPet")]
	public partial class S2C_DelAccountPet : IExtensible
	{
		/// <summary>
		/// No IsPacked is set, so the list is not packed and each element is written with its own
		/// tag.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"petGuid")]
		public List<int> petGuid { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
