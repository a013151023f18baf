/*
 * Declares S2C_TeamBossTimes, a protobuf-net message with two required ints, usedTimes and
 * timesLimit, plus an extension store for unknown fields. The class never compares them, so a
 * usedTimes above timesLimit is carried as given.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [ProtoContract( Name = @"S2C_TeamBossTimes" )]
    [Serializable]
    public class S2C_TeamBossTimes : IExtensible
    {
        /// <summary>
        /// Both fields are varints, so usedTimes 3 with timesLimit 5 serializes to the four bytes
        /// 08 03 10 05.
        /// </summary>
        private int _usedTimes;
        [ProtoMember( 1, IsRequired = true, Name = @"usedTimes", DataFormat = DataFormat.TwosComplement )]
        public int usedTimes
        {
            get
            {
                return _usedTimes;
            }
            set
            {
                _usedTimes = value;
            }
        }

        private int _timesLimit;
        [ProtoMember( 2, IsRequired = true, Name = @"timesLimit", DataFormat = DataFormat.TwosComplement )]
        public int timesLimit
        {
            get
            {
                return _timesLimit;
            }
            set
            {
                _timesLimit = value;
            }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject( bool createIfMissing )
        {
            return Extensible.GetExtensionObject( ref extensionObject, createIfMissing );
        }
    }
}
