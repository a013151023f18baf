/*
 * Declares a protobuf-net message that combines a bool bOk with two nested messages from this
 * namespace: S2C_DungeonRoles on tag 2 and S2C_DungeonAction on tag 3.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_CurDungeonInfo")]
	public partial class S2C_CurDungeonInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"bOk")]
		public bool bOk { get; set; }
		/// <summary>
		/// Nested messages are length-delimited, and either one may be null when its field is
		/// absent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"playerRoles")]
		public S2C_DungeonRoles playerRoles { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"currentAction")]
		public S2C_DungeonAction currentAction { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
