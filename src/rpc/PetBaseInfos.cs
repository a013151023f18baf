/*
 * Wraps a list of PetBaseInfo, so D2S_LoadPetsBaseInfoInTeam can send the whole list as one
 * optional field that is either absent or present.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "PetBaseInfos")]
	[Serializable]
	public class PetBaseInfos : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = "pets", DataFormat = DataFormat.Default)]
		public List<PetBaseInfo> pets
		{
			get
			{
				return this._pets;
			}
		}

		private readonly List<PetBaseInfo> _pets = new List<PetBaseInfo>();

		private IExtension extensionObject;
	}
}
