/*
 * Checks the shipped config tables and several client managers without driving any screen. Table
 * text comes from GlobalConfigTable and is parsed into singleton caches, whose answers for known
 * and unknown ids are pinned. QtTabFile's row and column indexing is pinned with a hand-written
 * table, and fresh BagManager and ChatMsgManager instances are fed items and messages directly.
 */
using System.Collections.Generic;
using QtUtilities;
using Xunit;

namespace Game.Tests
{
    public class TableTests
    {
        /// <summary>
        /// Returns the raw table text for a resource path; each test hands it straight to a cache's
        /// Parse.
        /// </summary>
        static string Table(string path)
        {
            // With no downloaded copy, GlobalConfigTable falls back to the built-in resource.
            return GlobalConfigTable.Instance.loadConfig(path);
        }

        [Fact]
        public void ShippedPetTablesGiveEachLevelItsExperience()
        {
            // GlobalConfigTable parses pet_upgrade before pet, so each pet row takes its level's exp.
            PetUpgrade.instance.Parse(Table("Config/pet/pet_upgrade"));
            PetCache.instance.Parse(Table("Config/pet/pet"));

            // Level 1 of pet 1001 needs 100 experience and level 2 needs 200, taken from
            // pet_upgrade.
            Assert.Equal(100, PetCache.instance.GetPetData(1001, 1).levelExperience);
            Assert.Equal(100, PetCache.instance.GetPetExp(1001, 1));
            Assert.Equal(200, PetCache.instance.GetPetData(1001, 2).levelExperience);
            Assert.Equal(120, PetCache.instance.GetPetMaxLevel(1001));
            // The max level comes from the table while rows exist only for some levels, so level 4
            // has no data and gives null.
            Assert.Null(PetCache.instance.GetPetData(1001, 4));
            // An unknown pet id gives 0 experience instead of throwing.
            Assert.Equal(0, PetCache.instance.GetPetExp(-5, 1));
        }

        [Fact]
        public void ShippedRoleTableAnswersByIdAndAvatar()
        {
            RoleCache.instance.Parse(Table("Config/Role"));
            Assert.Equal(rpc.ERoleJob.ERJ_Assault, RoleCache.instance.GetRoleData(2).job);
            Assert.Equal("icon_role_2", RoleCache.instance.GetRoleIcon(2));
            // An unknown role id gives a null icon.
            Assert.Null(RoleCache.instance.GetRoleIcon(-1));
        }

        [Fact]
        public void ShippedGlobalConfReadsThroughTheIniFile()
        {
            // No Parse call is made here: GlobalConfig.Instance reads its values on its own.
            Assert.Equal(100, GlobalConfig.Instance.maxPetNum);
            Assert.Equal("{1}{0}", GlobalConfig.Instance.RoleNameFormat);
            Assert.Contains(5001, GlobalConfig.Instance.NormalMysteriousDungeonIDs);
        }

        [Fact]
        public void TabFileRowsStartAfterTheHeaderAndColumnsCountFromZero()
        {
            // The layout SkillManager.ParseSkill and BuffManager.ParseBuff read by index.
            var file = new QtTabFile();
            // One header line, two data rows and a blank line between them: the header and the
            // blank line are not rows, so row 0 is 5, fire, 3 and row 1 is 7, ice, x.
            file.ParseContent("id\tname\tlevel\r\n5\tfire\t3\r\n\r\n7\tice\tx\r\n");
            Assert.Equal(2, file.GetRowNum());
            Assert.Equal(5, file.GetInteger(0, 0));
            Assert.Equal("ice", file.GetString(1, 1));
            // x in row 1's third column is not an integer, so the default -1 comes back.
            Assert.Equal(-1, file.GetInteger(1, 2, -1));
            // Row 2 does not exist, so the given default comes back.
            Assert.Equal(string.Empty, file.GetString(2, 0, string.Empty));
        }

        [Fact]
        public void BagKeepsCellsAndCountsStacksByTemplate()
        {
            var bag = new BagManager();
            bag.CellCount = 3;
            bag.AddItem(new ItemBase { m_GlobalId = 10, m_Id = 500, m_OverlayNumber = 2 });
            bag.AddItem(new ItemBase { m_GlobalId = 11, m_Id = 600, m_OverlayNumber = 1 });
            bag.AddItem(new ItemBase { m_GlobalId = 12, m_Id = 500, m_OverlayNumber = 5 });
            // The server resends a stack under its global id when its count changes: same cell.
            bag.AddItem(new ItemBase { m_GlobalId = 10, m_Id = 500, m_OverlayNumber = 4 });

            Assert.Equal(new List<int> { 10, 11, 12 }, bag.SortItemList);
            // The resend replaced stack 10's count of 2 with 4, so template 500 holds 4 + 5 = 9.
            Assert.Equal(9, bag.GetItemCountByTemplateId(500));
            // Three distinct global ids fill the three cells, and checkBagLimit(1) reports that
            // one more would not fit.
            Assert.True(bag.IsFull());
            Assert.True(bag.checkBagLimit(1));
            // Stacks 10 and 12 share template 500: from 12 the call finds 10, and with true from
            // 10 it finds 12, passing over 11 of another template.
            Assert.Equal(10, bag.GetSideItem(12).m_GlobalId);
            Assert.Equal(12, bag.GetSideItem(10, true).m_GlobalId);

            // Removing 11 frees a cell, so one more item fits again.
            bag.RemoveItem(11, false);
            Assert.False(bag.checkBagLimit(1));
            Assert.Null(bag.GetItem(11));
            bag.ChangeSortType(BagManager.eSortType.ID_Desending);
            // The removed id is gone from the sorted list too.
            Assert.Equal(new List<int> { 10, 12 }, bag.SortItemList);
        }

        [Fact]
        public void ChatKeepsTheLatestMessagesOfEachChannel()
        {
            // Each channel keeps at most two messages.
            GlobalSetting.Instance.ChatMsgMaxCount = 2;
            var chat = new ChatMsgManager();
            for (int i = 0; i < 3; i++)
                chat.AddChatMsg(new rpc.S2C_SendChat { ct = rpc.ChannelType.CH_World, msg = "w" + i });
            chat.AddChatMsg(new rpc.S2C_SendChat { ct = rpc.ChannelType.CH_Team, msg = "t" });

            // Three world messages were added, so the oldest, w0, was dropped.
            Assert.Equal(new[] { "w1", "w2" }, chat.GetChatMsg(rpc.ChannelType.CH_World).ConvertAll(m => m.msg).ToArray());
            Assert.Single(chat.GetChatMsg(rpc.ChannelType.CH_Team));
            // chatmessage holds the last message added, whatever its channel.
            Assert.Equal("t", chat.chatmessage.msg);
        }
    }
}
