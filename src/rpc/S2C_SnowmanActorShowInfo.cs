/*
 * Declares a protobuf-net message carrying a repeated list of WorldBossActorShowInfo on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SnowmanActorShowInfo")]
	public partial class S2C_SnowmanActorShowInfo : IExtensible
	{
		/// <summary>
		/// The list is created with the object, so it is empty, not null, when tag 1 is absent.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"showInfos")]
		public List<WorldBossActorShowInfo> showInfos { get; } = new List<WorldBossActorShowInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
