/*
 * Carries one required 32-bit curTime. Because it is required, it is written even when 0, and as a
 * plain varint a negative value takes ten bytes.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2C_SetCurTime")]
	[Serializable]
	public class S2C_SetCurTime : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "curTime", DataFormat = DataFormat.TwosComplement)]
		public int curTime
		{
			get
			{
				return this._curTime;
			}
			set
			{
				this._curTime = value;
			}
		}

		private int _curTime;

		private IExtension extensionObject;
	}
}
