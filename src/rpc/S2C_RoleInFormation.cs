/*
 * Wraps one required fighter_info under field 1, written as a length-delimited nested message.
 * S2C_RoleOutFormation carries only a roleIdx int instead of a full fighter_info.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2C_RoleInFormation")]
	[Serializable]
	public class S2C_RoleInFormation : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "role", DataFormat = DataFormat.Default)]
		public fighter_info role
		{
			get
			{
				return this._role;
			}
			set
			{
				this._role = value;
			}
		}

		private fighter_info _role;

		private IExtension extensionObject;
	}
}
