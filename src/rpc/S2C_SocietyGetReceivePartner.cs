/*
 * Protobuf-net contract laid out like S2C_SocietyGetPublishPartner, except that its field 3 list
 * holds Society_PartnerReceive entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyGetReceivePartner")]
	public partial class S2C_SocietyGetReceivePartner : IExtensible
	{
		/// <summary>
		/// posMax and emptyPos are independent ints on the wire, and nothing here checks emptyPos
		/// against posMax or against the list length.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"posMax")]
		public int posMax { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"emptyPos")]
		public int emptyPos { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"data")]
		public List<Society_PartnerReceive> data { get; } = new List<Society_PartnerReceive>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
