/*
 * Declares protobuf-net contracts for arena data. fighter_info flattens one combatant into
 * required fields: identity, enum job, type and duty, level, life, skill energy, formation slot,
 * three active skill ids and a ClothingInfo, followed by an optional DropPet flag. arena_fighter
 * groups RoleInfo entries into attacker and defender lists. fight_record pairs a uint inteval with
 * an opaque byte payload, and s2c_arena_fight_record carries a list of those records. The classes
 * share no state, and each holds only its own fields and extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace rpc
{
    [ProtoContract( Name = @"fighter_info" )]
    [Serializable]
    public class fighter_info : IExtensible
    {
        /// <summary>
        /// Fields 1 to 16 of this class are all required, so each is written even at its default;
        /// changing any number breaks compatibility with the peer's schema.
        /// </summary>
        private int _RoleIndex;
        [ProtoMember( 1, IsRequired = true, Name = @"RoleIndex", DataFormat = DataFormat.TwosComplement )]
        public int RoleIndex
        {
            get
            {
                return _RoleIndex;
            }
            set
            {
                _RoleIndex = value;
            }
        }

        private int _ID;
        [ProtoMember( 2, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement )]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        /// <summary>
        /// Written as UTF-8 bytes behind a length prefix, so its wire size depends on the encoded
        /// byte count rather than the character count.
        /// </summary>
        private string _Name;
        [ProtoMember( 3, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default )]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Job, RoleType and RoleDuty travel as their underlying int values, so both sides must
        /// share the same numeric enum values.
        /// </summary>
        private ERoleJob _Job;
        [ProtoMember( 4, IsRequired = true, Name = @"Job", DataFormat = DataFormat.TwosComplement )]
        public ERoleJob Job
        {
            get
            {
                return _Job;
            }
            set
            {
                _Job = value;
            }
        }
      
        private ERoleType _RoleType;
        [ProtoMember( 5, IsRequired = true, Name = @"RoleType", DataFormat = DataFormat.TwosComplement )]
        public ERoleType RoleType
        {
            get
            {
                return _RoleType;
            }
            set
            {
                _RoleType = value;
            }
        }

        private ERoleDuty _RoleDuty;
        [ProtoMember( 6, IsRequired = true, Name = @"RoleDuty", DataFormat = DataFormat.TwosComplement )]
        public ERoleDuty RoleDuty
        {
            get
            {
                return _RoleDuty;
            }
            set
            {
                _RoleDuty = value;
            }
        }

        private int _Level;
        [ProtoMember( 7, IsRequired = true, Name = @"Level", DataFormat = DataFormat.TwosComplement )]
        public int Level
        {
            get
            {
                return _Level;
            }
            set
            {
                _Level = value;
            }
        }

        /// <summary>
        /// FixedSize stores the float as four little-endian bytes, so CurLife and MaxLife always
        /// cost four bytes each. Nothing in this class keeps CurLife at or below MaxLife.
        /// </summary>
        private float _CurLife;
        [ProtoMember( 8, IsRequired = true, Name = @"CurLife", DataFormat = DataFormat.FixedSize )]
        public float CurLife
        {
            get
            {
                return _CurLife;
            }
            set
            {
                _CurLife = value;
            }
        }

        private float _MaxLife;
        [ProtoMember( 9, IsRequired = true, Name = @"MaxLife", DataFormat = DataFormat.FixedSize )]
        public float MaxLife
        {
            get
            {
                return _MaxLife;
            }
            set
            {
                _MaxLife = value;
            }
        }

        /// <summary>
        /// Unlike the life values, skill energy is an int varint, so small values cost one byte
        /// after the tag.
        /// </summary>
        private int _CurSkillEnergy;
        [ProtoMember( 10, IsRequired = true, Name = @"CurSkillEnergy", DataFormat = DataFormat.TwosComplement )]
        public int CurSkillEnergy
        {
            get
            {
                return _CurSkillEnergy;
            }
            set
            {
                _CurSkillEnergy = value;
            }
        }

        private int _MaxSkillEnergy;
        [ProtoMember( 11, IsRequired = true, Name = @"MaxSkillEnergy", DataFormat = DataFormat.TwosComplement )]
        public int MaxSkillEnergy
        {
            get
            {
                return _MaxSkillEnergy;
            }
            set
            {
                _MaxSkillEnergy = value;
            }
        }
        /// <summary>
        /// Sent as a plain required int, and this class places no range limits on it.
        /// </summary>
        private int _FormationIndex;
        [ProtoMember( 12, IsRequired = true, Name = @"FormationIndex", DataFormat = DataFormat.TwosComplement )]
        public int FormationIndex
        {
            get
            {
                return _FormationIndex;
            }
            set
            {
                _FormationIndex = value;
            }
        }

        /// <summary>
        /// Three fixed slots instead of a list mean a fighter always carries exactly three active
        /// skill ids, and a slot holding 0 is still written.
        /// </summary>
        private int _ActiveSkill1;
        [ProtoMember( 13, IsRequired = true, Name = @"ActiveSkill1", DataFormat = DataFormat.TwosComplement )]
        public int ActiveSkill1
        {
            get
            {
                return _ActiveSkill1;
            }
            set
            {
                _ActiveSkill1 = value;
            }
        }

        private int _ActiveSkill2;
        [ProtoMember( 14, IsRequired = true, Name = @"ActiveSkill2", DataFormat = DataFormat.TwosComplement )]
        public int ActiveSkill2
        {
            get
            {
                return _ActiveSkill2;
            }
            set
            {
                _ActiveSkill2 = value;
            }
        }

        private int _ActiveSkill3;
        [ProtoMember( 15, IsRequired = true, Name = @"ActiveSkill3", DataFormat = DataFormat.TwosComplement )]
        public int ActiveSkill3
        {
            get
            {
                return _ActiveSkill3;
            }
            set
            {
                _ActiveSkill3 = value;
            }
        }

        /// <summary>
        /// Field 16 is the first whose tag needs two bytes: (16 &lt;&lt; 3) | 2 = 130, which is
        /// above 127.
        /// </summary>
        private ClothingInfo _c_info;
        [ProtoMember( 16, IsRequired = true, Name = @"c_info", DataFormat = DataFormat.Default )]
        public ClothingInfo c_info
        {
            get
            {
                return _c_info;
            }
            set
            {
                _c_info = value;
            }
        }

        /// <summary>
        /// Optional with DefaultValue(false), so protobuf-net skips it when false and a missing
        /// field reads back false. A true value costs three bytes: the tag 0x88 0x01 plus 0x01.
        /// </summary>
        private bool _DropPet = false;
        [ProtoMember(17, IsRequired = false, Name = @"DropPet", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool DropPet
        {
            get { return _DropPet; }
            set { _DropPet = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject( bool createIfMissing )
        {
            return Extensible.GetExtensionObject( ref extensionObject, createIfMissing );
        }
    }

    [ProtoContract( Name = @"arena_fighter" )]
    [Serializable]
    public class arena_fighter : IExtensible
    {
        /// <summary>
        /// Holds RoleInfo entries, not fighter_info. Both lists are readonly, never null and
        /// appended to on read, so a side with no entries sends nothing.
        /// </summary>
        private readonly List< RoleInfo > _attacker = new List< RoleInfo >();
        [ProtoMember( 1, Name = @"attacker", DataFormat = DataFormat.Default )]
        public List< RoleInfo > attacker
        {
            get
            {
                return _attacker;
            }
        }

        private readonly List<RoleInfo> _defender = new List<RoleInfo>();
        [ProtoMember( 2, Name = @"defender", DataFormat = DataFormat.Default )]
        public List<RoleInfo> defender
        {
            get
            {
                return _defender;
            }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject( bool createIfMissing )
        {
            return Extensible.GetExtensionObject( ref extensionObject, createIfMissing );
        }
    }

    [ProtoContract( Name = @"fight_record" )]
    [Serializable]
    public class fight_record : IExtensible
    {
        /// <summary>
        /// The uint is sent as a varint, so values up to 127 take one byte after the tag and the
        /// largest values take five.
        /// </summary>
        private uint _inteval;
        [ProtoMember( 1, IsRequired = true, Name = @"inteval", DataFormat = DataFormat.TwosComplement )]
        public uint inteval
        {
            get
            {
                return _inteval;
            }
            set
            {
                _inteval = value;
            }
        }

        /// <summary>
        /// Written length-prefixed as opaque bytes, so protobuf-net never inspects the payload's
        /// contents.
        /// </summary>
        private byte [] _msgContent;
        [ProtoMember( 2, IsRequired = true, Name = @"msgContent", DataFormat = DataFormat.Default )]
        public byte [] msgContent
        {
            get
            {
                return _msgContent;
            }
            set
            {
                _msgContent = value;
            }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject( bool createIfMissing )
        {
            return Extensible.GetExtensionObject( ref extensionObject, createIfMissing );
        }
    }

    [ProtoContract( Name = @"s2c_arena_fight_record" )]
    [Serializable]
    public class s2c_arena_fight_record : IExtensible
    {
        /// <summary>
        /// Each record is a separate length-prefixed sub-message under field 1, and records keep
        /// their list order through serialization.
        /// </summary>
        private readonly List<fight_record> _fightRecords = new List<fight_record>();
        [ProtoMember( 1, Name = @"fightRecords", DataFormat = DataFormat.Default )]
        public List<fight_record> fightRecords
        {
            get
            {
                return _fightRecords;
            }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject( bool createIfMissing )
        {
            return Extensible.GetExtensionObject( ref extensionObject, createIfMissing );
        }
    }
}
