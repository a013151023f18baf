/*
 * Holds one required int, roleIdx, at field 1, the same tag and type as in
 * C2S_AddFriendToFormation. It is written even when 0, so a roleIdx of 0 still costs two bytes.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2C_RoleOutFormation")]
	[Serializable]
	public class S2C_RoleOutFormation : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "roleIdx", DataFormat = DataFormat.TwosComplement)]
		public int roleIdx
		{
			get
			{
				return this._roleIdx;
			}
			set
			{
				this._roleIdx = value;
			}
		}

		private int _roleIdx;

		private IExtension extensionObject;
	}
}
