/*
 * Protobuf-net contract holding an ItemUseResult ret (field 1) and a repeated list of ObjectInfo
 * entries named produces (field 2).
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_UseItem")]
	public partial class S2C_UseItem : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"ret")]
		public ItemUseResult ret { get; set; }
		/// <summary>
		/// Empty, not null, when no field 2 entries are present.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"produces")]
		public List<ObjectInfo> produces { get; } = new List<ObjectInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
