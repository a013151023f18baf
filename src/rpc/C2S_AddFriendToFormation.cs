/*
 * Protobuf-net message holding one required roleIdx integer. S2C_AddFriendToFormation carries the
 * same value as its field 2, next to an isOk flag.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "C2S_AddFriendToFormation")]
	[Serializable]
	public class C2S_AddFriendToFormation : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// IsRequired makes the serializer write roleIdx even when it is 0.
		/// </summary>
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
