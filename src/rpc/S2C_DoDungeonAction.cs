/*
 * Declares a protobuf-net message carrying one optional bool EndDungeon on tag 1; an unset value
 * and false decode identically.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_DoDungeonAction")]
	public partial class S2C_DoDungeonAction : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"EndDungeon")]
		public bool EndDungeon { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
