/*
 * Singleton of client settings filled by Parse from a tab-separated table held in one string.
 * Parse drops the first and last lines, takes the second column of every other line, and assigns
 * those cells to fields strictly by position, so the table's row order must match the assignment
 * order below. Fields Parse never touches, such as bAsyncLoadFromBundle and CellUnlockNum, keep
 * their initializers. The public constructor allows instances besides Instance, and a fresh one
 * holds zeros until Parse runs.
 */
using System;

public class GlobalSetting
{
    public bool bAsyncLoadFromBundle = false;

    private static GlobalSetting m_Instance;

    public int BagCellInitCount;
    public int StoreHouseCellInitCount;
    public int OrnamentsCellInitCount;
    public int MedicineCellInitCount;

    public int BagCellMaxCount;
    public int StoreHouseCellMaxCount;

    // 每次开启的格子数量
    public int CellUnlockNum = 4;

    public int CellUnlockPrice;
    public int OrnamentsCellPrice;
    public int MedicineCellPrice;

    public int CoolingTime_Public;

    public int ChatMsgDisappear;
    public int ChatMsgMaxCount;
    public int ChatMsgSendInterval;
    public int ChatMsgLimitLength;
    public int TeamMateMsgSendInterval;

    public int MaxChatInput;
    public int MaxDmCost;

    public int ArenaNeedChallengeTicket;
    public int ArenaWinReward;
    public int ArenaFailReward;
    public int ArenaRefreshTime;
    public int ArenaChallengeCount;
    public int ArenaChallengeInterval;
    public int ArenaResetCDGemCount;

    public int FuncOpen_ItemSell;
    public int FuncOpen_StoreHouseOpen;
    public int FuncOpen_PartnerSell;
    public int FuncOpen_PartnerStrength;
    public int FuncOpen_PartnerEquip;
    public int FuncOpen_EquipStrength;
    public int FuncOpen_NeverEndChanllege;
    public int FuncOpen_Shop;
    public int FuncOpen_Friends;
    public int FuncOpen_HeroEquip;
    public int FuncOpen_PartnerCompose;
    public int FuncOpen_Achievement;
    public int FuncOpen_ShopBuyEquipPro;
    public int FuncOpen_ShopBuyEquip;
    public int FuncOpen_AutoBattle;
    public int FuncOpen_OnFormationNum4;  //解锁阵容五个位置
    public int FuncOpen_GoldBuy10;           // 金币开启10连抽
    public int FuncOpen_GemBuy10;            //钻石开启10连抽
    public int FuncOpen_InfiniteA;
    public int FuncOpen_InfiniteB;
    public int FuncOpen_Arena;
    public int FuncOpen_WorldBoss;
    public int FuncOpen_CashCow;
    public int FuncOpen_FirstRecharge;
    public int FuncOpen_ActivityList;

    //竞技场
    public int ArenaSkipWaitingTime;

    public int MarqueeSpeed;
    public int MarqueeInterval;

    /// <summary>
    /// Filled from one comma-separated cell, first value into slot 0 and second into slot 1.
    /// </summary>
    public int[] TownLadyTalkId_Range = new int[2];

    public GlobalSetting()
    {
    }

    public static GlobalSetting Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new GlobalSetting();

            return m_Instance;
        }
    }

    public void Parse(string tData)
    {
        string[] tStrArr = tData.Split('\n');
        if (tStrArr.Length <= 0)
        {
            return;
        }

        // Sized one less than the line count while only the count minus two slots get filled: 5
        // lines give 4 slots, with 0 to 2 set and slot 3 left null.
        string[] sets = new string[tStrArr.Length - 1];
        for (int i = 0; i != tStrArr.Length; i++)
        {
            // The last element is skipped whatever it holds; with a trailing newline it is the
            // empty remainder after the final row.
            if (i == 0 || i == (tStrArr.Length - 1))
            {
                continue;
            }

            string[] arrLine = tStrArr[i].Split('\t');
            // A line without a tab has no column 1 and throws IndexOutOfRangeException.
            sets[i - 1] = arrLine[1];
        }

        // Cursor into sets; each assignment consumes one row, 60 rows are read in all, so the text
        // needs at least 62 lines.
        int index = 0;

        BagCellInitCount = System.Convert.ToInt32(sets[index++]);
        StoreHouseCellInitCount = System.Convert.ToInt32(sets[index++]);
        OrnamentsCellInitCount = System.Convert.ToInt32(sets[index++]);
        MedicineCellInitCount = System.Convert.ToInt32(sets[index++]);
        BagCellMaxCount = System.Convert.ToInt32(sets[index++]);
        StoreHouseCellMaxCount = System.Convert.ToInt32(sets[index++]);
        CellUnlockPrice = System.Convert.ToInt32(sets[index++]);
        OrnamentsCellPrice = System.Convert.ToInt32(sets[index++]);
        MedicineCellPrice = System.Convert.ToInt32(sets[index++]);
        CoolingTime_Public = System.Convert.ToInt32(sets[index++]);

        // 过期，为了策划方便DTS的导入导出,只能在GlobalConfig里保留
        index += 6;

        ChatMsgDisappear = System.Convert.ToInt32(sets[index++]);
        ChatMsgMaxCount = System.Convert.ToInt32(sets[index++]);
        ChatMsgSendInterval = System.Convert.ToInt32(sets[index++]);
        ChatMsgLimitLength = System.Convert.ToInt32(sets[index++]);
        MaxChatInput = System.Convert.ToInt32(sets[index++]);
        MaxDmCost = System.Convert.ToInt32(sets[index++]);

        ArenaNeedChallengeTicket = System.Convert.ToInt32(sets[index++]);
        ArenaWinReward = System.Convert.ToInt32(sets[index++]);
        ArenaFailReward = System.Convert.ToInt32(sets[index++]);
        // Row 25 is passed over unread.
        index++; //ArenaCoinConsume是在客户端计算的
        ArenaRefreshTime = System.Convert.ToInt32(sets[index++]);
        ArenaChallengeCount = System.Convert.ToInt32(sets[index++]);
        ArenaChallengeInterval = System.Convert.ToInt32(sets[index++]);
        ArenaResetCDGemCount = System.Convert.ToInt32(sets[index++]);

        // From row 30 on int.Parse is used, which throws on a null cell, whereas Convert.ToInt32
        // above returns 0 for null.
        FuncOpen_ItemSell = int.Parse(sets[index++]);
        FuncOpen_StoreHouseOpen = int.Parse(sets[index++]);
        FuncOpen_PartnerSell = int.Parse(sets[index++]);
        FuncOpen_PartnerStrength = int.Parse(sets[index++]);
        FuncOpen_PartnerEquip = int.Parse(sets[index++]);
        FuncOpen_EquipStrength = int.Parse(sets[index++]);
        FuncOpen_NeverEndChanllege = int.Parse(sets[index++]);
        FuncOpen_Shop = int.Parse(sets[index++]);
        FuncOpen_Friends = int.Parse(sets[index++]);
        FuncOpen_HeroEquip = int.Parse(sets[index++]);
        FuncOpen_PartnerCompose = int.Parse(sets[index++]);
        FuncOpen_Achievement = int.Parse(sets[index++]);
        FuncOpen_ShopBuyEquipPro = int.Parse(sets[index++]);
        FuncOpen_ShopBuyEquip = int.Parse(sets[index++]);
        FuncOpen_AutoBattle = int.Parse(sets[index++]);
        FuncOpen_OnFormationNum4 = int.Parse(sets[index++]);

        FuncOpen_GoldBuy10 = int.Parse(sets[index++]);
        FuncOpen_GemBuy10 = int.Parse(sets[index++]);

        FuncOpen_InfiniteA = int.Parse(sets[index++]);
        FuncOpen_InfiniteB = int.Parse(sets[index++]);
        FuncOpen_Arena = int.Parse(sets[index++]);
        FuncOpen_WorldBoss = int.Parse(sets[index++]);
        FuncOpen_CashCow = int.Parse(sets[index++]);
        FuncOpen_FirstRecharge = int.Parse(sets[index++]);
        FuncOpen_ActivityList = int.Parse(sets[index++]);

        //竞技场
        ArenaSkipWaitingTime = System.Convert.ToInt32(sets[index++]);

        MarqueeSpeed = System.Convert.ToInt32(sets[index++]);

        MarqueeInterval = System.Convert.ToInt32(sets[index++]);

        // A cell such as "3,8" gives 3 and 8; fewer than two parts throws
        // IndexOutOfRangeException.
        string[] sArr2 = sets[index++].Split(',');

        TownLadyTalkId_Range[0] = int.Parse(sArr2[0]);
        TownLadyTalkId_Range[1] = int.Parse(sArr2[1]);

        // Row 59, the last one read.
        TeamMateMsgSendInterval = int.Parse(sets[index++]);
    }
}
