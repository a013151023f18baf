/*
 * Describes one role as a protobuf-net message. It holds identity and classification values,
 * level, life and skill energy, experience, optional pet values, two lists of skill ids, and
 * optional nested clothing and attribute messages. The core values are required and always
 * written. The pet, ownership and nested members are optional, and their DefaultValue attributes
 * make protobuf-net leave them off the wire while they hold 0, false or null. The type is the
 * element of the role list in AccountDetailInfo, so any change to its layout affects that message
 * too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace rpc
{
    [global::ProtoBuf.ProtoContract(Name=@"RoleInfo")]
    [global::System.Serializable]
    public class RoleInfo : global::ProtoBuf.IExtensible
    {
        private int _Index;

        private long _GUID;

        private int _RoleId;

        private string _Name;

        private ERoleType _RoleType;

        private ERoleJob _RoleJob;

        private ERoleDuty _RoleDuty;

        private int _Level;

        /// <summary>
        /// The backing fields hold raw values only. Nothing here keeps CurLife within MaxLife or
        /// CurExp within MaxExp, so any such bound has to be enforced by callers.
        /// </summary>
        private float _CurLife;

        private float _MaxLife;

        private int _CurSkillEnergy;

        private int _MaxSkillEnergy;

        private bool _Information;

        private int _InformationIdx;

        private int _PetQuality;

        private int _PetStrengthenTime;

        private int _PetIntimacy;

        private int _CurExp;

        private int _MaxExp;

        private long _OwnAccountGuid;

        private long _SocietyGuid;

        private ClothingInfo _c_info;

        private int _PetStrengthenPoint;

        private int _PetStrengthenUpPoint;

        private Attributes _attrs;

        private bool _dropPet;

        /// <summary>
        /// Both skill lists are created once and never replaced, which is what lets protobuf-net
        /// append into them through the get-only properties.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _ActiveSkills = new System.Collections.Generic.List<int>();

        private readonly System.Collections.Generic.List<int> _PassiveSkills = new System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "GUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "RoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RoleId
        {
            get { return _RoleId; }
            set { _RoleId = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// The enums travel as varints of their underlying integer values, so the numbering of
        /// ERoleType, ERoleJob and ERoleDuty must match on both sides.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "RoleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERoleType RoleType
        {
            get { return _RoleType; }
            set { _RoleType = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "RoleJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERoleJob RoleJob
        {
            get { return _RoleJob; }
            set { _RoleJob = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "RoleDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERoleDuty RoleDuty
        {
            get { return _RoleDuty; }
            set { _RoleDuty = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// FixedSize gives wire type 5: the float is written as four little-endian bytes. Each life
        /// value therefore costs its key plus 4 bytes, whatever its magnitude.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "CurLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float CurLife
        {
            get { return _CurLife; }
            set { _CurLife = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "MaxLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float MaxLife
        {
            get { return _MaxLife; }
            set { _MaxLife = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "CurSkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CurSkillEnergy
        {
            get { return _CurSkillEnergy; }
            set { _CurSkillEnergy = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "MaxSkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxSkillEnergy
        {
            get { return _MaxSkillEnergy; }
            set { _MaxSkillEnergy = value; }
        }

        /// <summary>
        /// A required bool is always sent as a 0 or 1 varint. Nothing here links it to
        /// InformationIdx, which is always sent as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = "Information", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Information
        {
            get { return _Information; }
            set { _Information = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = "InformationIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int InformationIdx
        {
            get { return _InformationIdx; }
            set { _InformationIdx = value; }
        }

        /// <summary>
        /// This member is optional with DefaultValue(0), so protobuf-net omits it while it is 0. On
        /// read, a missing tag leaves the field at 0, so both sides agree without sending it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "PetQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int PetQuality
        {
            get { return _PetQuality; }
            set { _PetQuality = value; }
        }

        /// <summary>
        /// The order of the attributes has no effect. This member behaves like PetQuality and is
        /// skipped whenever its value is 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = "PetStrengthenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PetStrengthenTime
        {
            get { return _PetStrengthenTime; }
            set { _PetStrengthenTime = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = "PetIntimacy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int PetIntimacy
        {
            get { return _PetIntimacy; }
            set { _PetIntimacy = value; }
        }

        /// <summary>
        /// IsPacked is not set, so each skill id is its own tag-18 entry: a two-byte key ((18
        /// &lt;&lt; 3) = 144) plus the varint. The list has no setter, so a read appends to
        /// whatever it already holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name="ActiveSkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> ActiveSkills
        {
            get { return _ActiveSkills; }
        }

        /// <summary>
        /// PassiveSkills uses the same encoding under tag 19. The two lists are independent, and
        /// nothing here keeps them from holding the same id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, Name = "PassiveSkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> PassiveSkills
        {
            get { return _PassiveSkills; }
        }

        /// <summary>
        /// protobuf-net writes members in tag order, so tags 20 and 21 come after the skill entries
        /// on the wire, even though they are declared as required scalars.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = "CurExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CurExp
        {
            get { return _CurExp; }
            set { _CurExp = value; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = "MaxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MaxExp
        {
            get { return _MaxExp; }
            set { _MaxExp = value; }
        }

        /// <summary>
        /// default(long) is 0, so a role with no owning account sends no tag 22. A reader cannot
        /// tell an absent value from an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = "OwnAccountGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long OwnAccountGuid
        {
            get { return _OwnAccountGuid; }
            set { _OwnAccountGuid = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = "SocietyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SocietyGuid
        {
            get { return _SocietyGuid; }
            set { _SocietyGuid = value; }
        }

        /// <summary>
        /// The nested ClothingInfo is skipped while it is null. A receiver that gets no tag 24
        /// keeps null here, so callers must check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = "c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public rpc.ClothingInfo c_info
        {
            get { return _c_info; }
            set { _c_info = value; }
        }

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = "PetStrengthenPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int PetStrengthenPoint
        {
            get { return _PetStrengthenPoint; }
            set { _PetStrengthenPoint = value; }
        }
        [global::System.ComponentModel.DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = "PetStrengthenUpPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PetStrengthenUpPoint
        {
            get { return _PetStrengthenUpPoint; }
            set { _PetStrengthenUpPoint = value; }
        }

        /// <summary>
        /// Attributes follows the same rule as c_info: it is omitted while null and stays null on
        /// read when tag 27 is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = "attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public rpc.Attributes attrs
        {
            get { return _attrs; }
            set { _attrs = value; }
        }

        /// <summary>
        /// false is the declared default and is not sent, so only true produces a tag-28 entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = "dropPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool dropPet
        {
            get { return _dropPet; }
            set { _dropPet = value; }
        }

        /// <summary>
        /// This field keeps any tags the sender includes beyond 28, so they are written back if the
        /// role is serialised again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
