/*
 * Holds only a repeated list of IdPair entries under field 1. An empty list serializes to nothing,
 * and reading appends into the list created at construction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "D2S_SaveResult")]
	[Serializable]
	public class D2S_SaveResult : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = "roles", DataFormat = DataFormat.Default)]
		public List<IdPair> roles
		{
			get
			{
				return this._roles;
			}
		}

		private readonly List<IdPair> _roles = new List<IdPair>();

		private IExtension extensionObject;
	}
}
