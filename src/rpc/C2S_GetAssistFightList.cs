/*
 * Has no fields, so it serializes to an empty payload unless unknown fields were captured in
 * extensionObject.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "C2S_GetAssistFightList")]
	[Serializable]
	public class C2S_GetAssistFightList : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}
