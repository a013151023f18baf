/*
 * Protobuf-net contract carrying two repeated int lists, RoleIDs and SkillIDs, as fields 1 and 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyWarPrepare")]
	public partial class S2C_SocietyWarPrepare : IExtensible
	{
		/// <summary>
		/// The two lists are independent on the wire; nothing here makes their lengths or positions
		/// line up.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"RoleIDs")]
		public List<int> RoleIDs { get; } = new List<int>();
		[ProtoMember(2, IsRequired = false, Name=@"SkillIDs")]
		public List<int> SkillIDs { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
