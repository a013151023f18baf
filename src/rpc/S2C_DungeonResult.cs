/*
 * Declares S2C_DungeonResult, a protobuf-net message with one required bool, isWin, at field 1.
 * Because it is required, false is also written, as the two bytes 0x08 0x00.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [ProtoContract(Name = @"S2C_DungeonResult")]
    [Serializable]
    public class S2C_DungeonResult : IExtensible
    {
        private bool _isWin;
        [ProtoMember(1, IsRequired = true, Name = @"isWin", DataFormat = DataFormat.Default)]
        public bool isWin
        {
            get { return _isWin; }
            set { _isWin = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
