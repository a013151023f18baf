using System.Collections.Generic;
using QtUtilities;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TableTests
    {
        static string Table(string path)
        {
            // The built-in resource path GlobalConfigTable.loadConfig takes.
            return ((TextAsset)Resources.Load(path)).text;
        }

        [Fact]
        public void ShippedPetTablesGiveEachLevelItsExperience()
        {
            // GlobalConfigTable parses pet_upgrade before pet, so each pet row takes its level's exp.
            PetUpgrade.instance.Parse(Table("Config/pet/pet_upgrade"));
            PetCache.instance.Parse(Table("Config/pet/pet"));

            Assert.Equal(100, PetCache.instance.GetPetData(1001, 1).levelExperience);
            Assert.Equal(100, PetCache.instance.GetPetExp(1001, 1));
            Assert.Equal(200, PetCache.instance.GetPetData(1001, 2).levelExperience);
            Assert.Equal(3, PetCache.instance.GetPetMaxLevel(1001));
            Assert.Null(PetCache.instance.GetPetData(1001, 4));
            Assert.Equal(0, PetCache.instance.GetPetExp(-5, 1));
        }

        [Fact]
        public void ShippedRoleTableAnswersByIdAndAvatar()
        {
            RoleCache.instance.Parse(Table("Config/Role"));
            Assert.Equal(rpc.ERoleJob.ERJ_Assault, RoleCache.instance.GetRoleData(2).job);
            Assert.Equal("icon_role_2", RoleCache.instance.GetRoleIcon(2));
            Assert.Null(RoleCache.instance.GetRoleIcon(-1));
        }

        [Fact]
        public void TabFileRowsStartAfterTheHeaderAndColumnsCountFromZero()
        {
            // The layout SkillManager.ParseSkill and BuffManager.ParseBuff read by index.
            var file = new QtTabFile();
            file.ParseContent("id\tname\tlevel\r\n5\tfire\t3\r\n\r\n7\tice\tx\r\n");
            Assert.Equal(2, file.GetRowNum());
            Assert.Equal(5, file.GetInteger(0, 0));
            Assert.Equal("ice", file.GetString(1, 1));
            Assert.Equal(-1, file.GetInteger(1, 2, -1));
            Assert.Equal(string.Empty, file.GetString(2, 0, string.Empty));
        }
    }
}
