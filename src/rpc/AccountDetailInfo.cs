/*
 * Defines a protobuf-net message for one indexed account summary. It holds scalar counters, a main
 * role name, a list of pet display positions, a list of nested RoleInfo messages and a nested
 * WorldMapInfo. protobuf-net reads and writes each property by its tag number, so the numbers
 * decide the wire layout and the property names do not. Changing a tag breaks agreement with the
 * other side, while renaming a property only changes the schema name. Tags the class does not
 * declare are kept in the extension object and written back when the message is serialised again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 帐号基本信息
/// </summary>
namespace rpc
{
    [global::ProtoBuf.ProtoContract(Name=@"AccountDetailInfo")]
    [global::System.Serializable]
    public class AccountDetailInfo : global::ProtoBuf.IExtensible
    {
        private int _Index;
        private string _MainRoleName;
        private int _SkillPoint;
        private int _FightCapacity;
        /// <summary>
        /// There is no setter and the field is readonly, so protobuf-net fills this same list by
        /// adding to it. Reading into an instance that already holds positions appends the new ones
        /// after them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _PetDisplayPos = new System.Collections.Generic.List<int>();
        private int _ReinforcementPet;
        /// <summary>
        /// Uses the same get-only pattern: each RoleInfo read under tag 7 is appended here as a
        /// length-prefixed sub-message. An empty list writes nothing for tag 7.
        /// </summary>
        private readonly System.Collections.Generic.List<RoleInfo> _roleinfo = new System.Collections.Generic.List<RoleInfo>();
        private WorldMapInfo _worldmapInfo;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsRequired makes the value go out even when it is 0. As a plain varint, an Index of 300
        /// is the key byte 0x08 followed by the two bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "MainRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MainRoleName
        {
            get { return _MainRoleName; }
            set { _MainRoleName = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "SkillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillPoint
        {
            get { return _SkillPoint; }
            set { _SkillPoint = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "FightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FightCapacity
        {
            get { return _FightCapacity; }
            set { _FightCapacity = value; }
        }

        /// <summary>
        /// IsPacked is not set, so each position is written as its own tag-5 varint entry rather
        /// than as one length-prefixed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name="PetDisplayPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> PetDisplayPos
        {
            get { return _PetDisplayPos; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "ReinforcementPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ReinforcementPet
        {
            get { return _ReinforcementPet; }
            set { _ReinforcementPet = value; }
        }

        [global::ProtoBuf.ProtoMember(7, Name = "roleinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RoleInfo> roleinfo
        {
            get { return _roleinfo; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "worldmapInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorldMapInfo worldmapInfo
        {
            get { return _worldmapInfo; }
            set { _worldmapInfo = value; }
        }
    }
}
