/*
 * Protobuf-net contract holding two DayWelfareAward messages, loginAward and payAward, as fields 1
 * and 2.
 */
using ProtoBuf;

namespace rpc_script
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_DayWelfareInfo")]
	public partial class S2C_DayWelfareInfo : IExtensible
	{
		/// <summary>
		/// Each one is null when its field is absent, so either can be missing on its own.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"loginAward")]
		public DayWelfareAward loginAward { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"payAward")]
		public DayWelfareAward payAward { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
