/*
 * Protobuf-net contract for one award entry, holding an EGetStatus status, an int payConditionGem
 * and a list of rpc.Attachment awards; S2C_DayWelfareInfo uses it twice.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc_script
{
	[global::System.Serializable, ProtoContract(Name=@"DayWelfareAward")]
	public partial class DayWelfareAward : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"status")]
		public EGetStatus status { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"payConditionGem")]
		public int payConditionGem { get; set; }
		/// <summary>
		/// Names the rpc namespace explicitly because this contract lives in rpc_script; the list
		/// starts empty and is filled during decoding.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"awards")]
		public List<rpc.Attachment> awards { get; } = new List<rpc.Attachment>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
