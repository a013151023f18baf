/*
 * Declares a protobuf-net message with an int nShopId, a bool exhibit and a repeated RoleInfo
 * list, on tags 1 to 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_PlayerGetPet")]
	public partial class S2C_PlayerGetPet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"nShopId")]
		public int nShopId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"exhibit")]
		public bool exhibit { get; set; }
		/// <summary>
		/// Despite the singular name, this is a repeated field that holds any number of RoleInfo
		/// entries. It is empty rather than null when none arrive.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"roleinfo")]
		public List<RoleInfo> roleinfo { get; } = new List<RoleInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
