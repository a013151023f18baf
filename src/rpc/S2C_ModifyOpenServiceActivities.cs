/*
 * Declares a protobuf-net message holding a single nested Achievement on tag 1. It has the same
 * shape as S2C_RefreshAchievement under a different contract name.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_ModifyOpenServiceActivities")]
	public partial class S2C_ModifyOpenServiceActivities : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"achievement")]
		public Achievement achievement { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
