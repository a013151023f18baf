/*
 * Protobuf-net contract carrying a single EDayWelfareType WelfareType under field 1.
 */
using ProtoBuf;

namespace rpc_script
{
	[global::System.Serializable, ProtoContract(Name=@"C2S_GetDayWelfare")]
	public partial class C2S_GetDayWelfare : IExtensible
	{
		/// <summary>
		/// The enum's zero value is the default and is not serialized.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"WelfareType")]
		public EDayWelfareType WelfareType { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
