/*
 * Record of three required ints, used as the element type of PetBaseInfos.pets, so each pet costs
 * at least three keys and three varints on the wire.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "PetBaseInfo")]
	[Serializable]
	public class PetBaseInfo : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Every field here is a plain varint: level 5 takes one byte after its key, 200 takes two,
		/// and a negative value would take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "roleID", DataFormat = DataFormat.TwosComplement)]
		public int roleID
		{
			get
			{
				return this._roleID;
			}
			set
			{
				this._roleID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "strengthenTime", DataFormat = DataFormat.TwosComplement)]
		public int strengthenTime
		{
			get
			{
				return this._strengthenTime;
			}
			set
			{
				this._strengthenTime = value;
			}
		}

		private int _roleID;

		private int _level;

		private int _strengthenTime;

		private IExtension extensionObject;
	}
}
