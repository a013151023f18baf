/*
 * Holds the client's copy of the logged-in account as a lazily created singleton: currencies,
 * limits, guide and society state, the character list and several "new" markers. Parse fills the
 * fields from a server AccountInfo. It also pushes bag and storehouse sizes, the society chat
 * channel and the VIP info to other managers. Task-value updates from the server arrive through
 * the static OnTaskValueModify, which writes into whichever instance is current. The
 * mysterious-dungeon getters measure a countdown against Unity's Time.time, starting from the
 * moment Parse ran, and reset the dungeon fields once it runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class Account
{
    /// <summary>
    /// Stays -1 until something outside this class assigns it; no method here changes it.
    /// </summary>
    public long mSessionId = -1;

    private static Account mInstance = null;
    /// <summary>
    /// A static ceiling of 5. The per-account limit actually in force is mCurMaxFormationRoleNum,
    /// which OnTaskValueModify sets to 4 or 5.
    /// </summary>
    public static int MaxFormationRoleNum = 5;
    /// <summary>
    /// Built on first read. The setter can replace or clear the instance; after clearing, the next
    /// read builds a fresh Account, which runs the constructor's event subscription again.
    /// </summary>
    public static Account instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Account();
            }

            return mInstance;
        }

        set
        {
            mInstance = value;
        }
    }

    /// <summary>
    /// Setting the value raises ACCOUNT_VIPINFO with an empty argument array, so listeners must
    /// read VipInfo back rather than expect it in the event. Parse assigns through this setter, so
    /// a login also notifies listeners.
    /// </summary>
    public AccountVipInfo VipInfo
    {
        get { return m_VipInfo; }
        set 
        {
            m_VipInfo = value;
            OZEventManager.Instance.notify((int)ENUM_EVENT.ACCOUNT_VIPINFO, new object[0]);
        }
    }
    public bool HaveVipGift
    {
        get
        {
            // True while the VIP level exceeds the number of claimed gift levels. For example,
            // VipLevel 3 with two entries in VipGiftGetLevel gives true; with three entries it
            // gives false.
            return m_VipInfo.VipLevel > m_VipInfo.VipGiftGetLevel.Count;
        }
    }
    public bool mValid = false;
    public string mUserID = "";
    public string mAccountName = "";
    public string mName = "";
    public ERoleJob mJob;
    public int mLevel = 0;
    public int mIndex = 0;
    public long mAccountGUID = 0;
    public long mPlayerGUID = 0;
    public int mMoney = 0;
    /// <summary>
    /// The Max fields are ceilings kept next to their balances; nothing in this class clamps a
    /// balance to them.
    /// </summary>
    public int mMoneyMax = 2100000000;
    public int mGoldMoney = 0;
    public int mGoldMoneyMax = 2100000000;
    public int mDepotNum = 0;
    public int mFriendShip = 0;
    public int mVitality = 0;
    public int mChallengeTicket = 0;
    public int mHonorPoint = 0;
    public int mHonorPointMax = 2100000000;
    public int mSweepTicket = 0;
    public int mSocietyScore = 0;
    public int mSocietyMedal = 0;
    public int mStarChen = 0;
    public int mStarDebris = 0;
    public int mSocietyAdventureTimes = 0;

    public int mapID = 0;
    public float mMapX = 0;
    public float mMapY = 0;
    public int mGuideStep = 0;
    public int mWrapID = 0;
    public int mBagNum = 0;
    public int mEquipClothingNum = 0;
    public int mEquipMedicineNum = 0;
    public int mGoldMoneyPurchased = 0;
    public int mCreateRoleNum = 0;

    public int mAreaRank = 0;
    public bool mGuideOver = false;
    public bool mCanSignup = false;
    public int mPlotCompeleted = 1;

    /// <summary>
    /// The defaults hold until Parse. A mMysteriousDungeonID of -1 means no dungeon is open, and
    /// mMysteriousLeftTime is a length in seconds counted from mMysteriousBeginTime.
    /// </summary>
    public int mMysteriousEnterTimes = 0;
    public float mMysteriousBeginTime = 0;
    public int mMysteriousDungeonID = 5002;
    public int mMysteriousLeftTime = 20;
    public Dictionary<int, DungeonAwardLevel> mMysteriousNewresultCustoms = new Dictionary<int, DungeonAwardLevel>();
    public int mCurSpecialInfiniteTimes = 0;

    public int mBossFreeTimes = 0;
    public int mBossTimesLimit = 0;
    public int mMaxPetNum = 0;
    public int mAchievementValue = 0;

    public long mSocietyGuid = 0;
    public int mSocietyCreateNum = 0;
    public int mSocietyPost = 0;

    public List<ShopGoodsInfo> mShopGoodsInfo = new List<ShopGoodsInfo>();
    /// <summary>
    /// Defaults to 4 slots until the ATG_OpenFourthPet task value arrives as 1.
    /// </summary>
    public int mCurMaxFormationRoleNum = 4;

    public int isFirstRecharge = 0;

    public int mMonthCardDue = 0;
    public int mMonthCardGiftGet = 0;

    public List<int> m_GetedChapterIds = new List<int>();

    /// <summary>
    /// Characters keyed by guid. setMainRoleList replaces the whole dictionary, while addMainRole
    /// and deleteMainRole edit single entries.
    /// </summary>
    public Dictionary<long, LoginRetRoleInfo> mAllMainRolesInfo = new Dictionary<long, LoginRetRoleInfo>();
    /// <summary>
    /// These four lists hold ids marked as new. Their add methods check Contains first, so each id
    /// appears at most once per list.
    /// </summary>
    private List<int> mRoleIdxAddToPlayer = new List<int>();
    private List<int> mNewAddPet = new List<int>();
    private List<int> mNewOnSaleGoods = new List<int>();
    private List<int> mNewItems = new List<int>();

    private AccountVipInfo m_VipInfo = new AccountVipInfo();

    public Player mPlayer = null;    

    /// <summary>
    /// Private, so instance is the only way to obtain an Account. The collections are rebuilt here
    /// even though their field initialisers already created them.
    /// </summary>
    private Account()
    {
        mAllMainRolesInfo = new Dictionary<long, LoginRetRoleInfo>();
        mRoleIdxAddToPlayer = new List<int>();
        mNewAddPet = new List<int>();
        mNewOnSaleGoods = new List<int>();
        mNewItems = new List<int>();
        // Removing the handler before adding it keeps the static method registered once, even when
        // instance is cleared and a new Account is constructed. Without this, each update would be
        // applied once per construction.
        AccountTaskValue.onHandleS2C -=  OnTaskValueModify;
        AccountTaskValue.onHandleS2C += new TaskValue.OnHandleS2C(OnTaskValueModify);
    }

    /// <summary>
    /// Dispatches a server task value by its group. Because the method is static, it writes to
    /// instance, creating one if none exists, rather than to the Account that subscribed.
    /// </summary>
    private static void OnTaskValueModify(int group, int id, int value)
    {
        switch ((AccountTaskGroupID)group)
        {
            case AccountTaskGroupID.ATG_OpenFourthPet:
                {
                    // A value of 1 opens a fifth formation slot; any other value sets the limit
                    // back to 4.
                    instance.mCurMaxFormationRoleNum = value == 1 ? 5 : 4;
                }
                break;
            case AccountTaskGroupID.ATG_SpecialMysteriousTimes:
                {
                    instance.mCurSpecialInfiniteTimes = value;
                }
                break;
            case AccountTaskGroupID.ATG_GuideOver:
                {
                    // Only ever sets the flag. A later value other than 1 leaves mGuideOver true.
                    if (value == 1)
                    {
                        instance.mGuideOver = true;
                    }
                }
                break;
            case AccountTaskGroupID.ATG_SocietyWarTimes:
                {
                    SocietyBattleManager.Instance.societyWarTimes = value;
                }
                break;
            case AccountTaskGroupID.ATG_SocietyProfession:
                {
                    instance.mSocietyPost = value;
                }
                break;
            // Groups not listed here are ignored.
            default:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Copies a server snapshot into the fields and returns true. A null argument changes nothing
    /// and returns false.
    /// </summary>
    public bool Parse(AccountInfo accountInfo)
    {
        if (accountInfo != null)
        {
            mIndex = accountInfo.Index;
            mAccountName = accountInfo.accountName;
            mAccountGUID = accountInfo.AccountGUID;
            mPlayerGUID = accountInfo.PlayerGUID;
            mName = accountInfo.MainRoleName;
            mJob = accountInfo.Job;
            mLevel = accountInfo.Level;
            mMoney = accountInfo.Money;
            mGoldMoney = accountInfo.GoldMoney;
            mDepotNum = accountInfo.DepotNum;

            mFriendShip = accountInfo.FriendShip;
            mVitality = accountInfo.Vitality;
            mChallengeTicket = accountInfo.ChallengeTicket;

            mHonorPoint = accountInfo.HonorPoint;
            mSocietyScore = accountInfo.SocietyScore;
            mSocietyMedal = accountInfo.SocietyMedal;
            mSweepTicket = accountInfo.SweepTicket;

            mSocietyAdventureTimes = accountInfo.SocietyAdventureTimes;
            mStarChen = accountInfo.StarChen;
            mStarDebris = accountInfo.StarDebris;
            mSocietyCreateNum = accountInfo.SocietyCreateNum;
            mBagNum = accountInfo.BagNum;
            mEquipClothingNum = accountInfo.EquipClothingNum;

            mEquipMedicineNum = accountInfo.EquipMedicineNum;
            mGoldMoneyPurchased = accountInfo.GoldMoneyPurchased;

            mMysteriousDungeonID = accountInfo.MysteriousDungeonID;
            mMysteriousEnterTimes = accountInfo.MysteriousEnterTimes;
            mMysteriousLeftTime = accountInfo.MysteriousLeftTime;
            // Starts the mysterious-dungeon countdown now, so the remaining time is measured from
            // when this snapshot was applied.
            mMysteriousBeginTime = Time.time;

            mMaxPetNum = accountInfo.MaxPetNum;
            mAchievementValue = accountInfo.AchievementValue;

            mSocietyGuid = accountInfo.SocietyGuid;
            // Points the society chat channel at the society guid just read.
            ChatMsgManager.Instance.SetChannel(ChannelType.CH_Tong, mSocietyGuid);
            isFirstRecharge = accountInfo.FirstRecharge;
            mMonthCardDue = accountInfo.MonthCardDue;
            mMonthCardGiftGet = accountInfo.MonthCardGiftGet;

            // Replaces the goods list rather than merging, so goods missing from the snapshot
            // disappear.
            mShopGoodsInfo.Clear();
            mShopGoodsInfo.AddRange(accountInfo.shopGoodsInfo);

            // Assigns through the property, so VIP listeners are notified.
            VipInfo = accountInfo.VipInfo;

            mMonthCardDue = accountInfo.MonthCardDue;
            mMonthCardGiftGet = accountInfo.MonthCardGiftGet;
            // Pushes the new capacities to the bag and storehouse managers, which keep their own
            // counts.
            BagManager.Instance.CellCount = mBagNum;
            StoreHouseManager.Instance.CellCount = mDepotNum;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Stores the caller's dictionary itself, not a copy, so later changes made through either
    /// reference are shared.
    /// </summary>
    public void setMainRoleList(Dictionary<long, LoginRetRoleInfo> roleList)
    {
        mAllMainRolesInfo = roleList;
    }

    public void addMainRole(LoginRetRoleInfo roleInfo)
    {
        // Indexer assignment, so a guid that is already present is overwritten rather than
        // throwing.
        mAllMainRolesInfo[roleInfo.guid] = roleInfo;
    }

    public void deleteMainRole(long playerGUID)
    {
        // Removing a guid that is not present does nothing.
        mAllMainRolesInfo.Remove(playerGUID);
    }

    /// <summary>
    /// The player is stored only when its index matches this account, but the unlock counts are
    /// then written to any stored mPlayer either way.
    /// </summary>
    public void setPlayer(Player player)
    {
        if (player.mIndex == mIndex)
        {
            mPlayer = player;
        }
        if (mPlayer != null)
        {
            mPlayer.mUnlockOrnamentsCell = mEquipClothingNum;
            mPlayer.mUnlockMedicineCell = mEquipMedicineNum;
        }
    }

    public void addRoleToAddList(int roleIdx)
    {
        if (!mRoleIdxAddToPlayer.Contains(roleIdx))
        {
            mRoleIdxAddToPlayer.Add(roleIdx);
        }
    }

    public bool isRoleInAddList(int roleIdx)
    {
        if (mRoleIdxAddToPlayer.Contains(roleIdx))
        {
            return true;
        }

        return false;
    }

    public void removeRoleFromAddList(int roleIdx)
    {
        if (mRoleIdxAddToPlayer.Contains(roleIdx))
        {
            mRoleIdxAddToPlayer.Remove(roleIdx);
        }
    }

    public void addToNewPetList(int roleIdx)
    {
        if (!mNewAddPet.Contains(roleIdx))
        {
            mNewAddPet.Add(roleIdx);
        }
    }

    public void removeFromNewPetList(int roleIdx)
    {
        if (mNewAddPet.Contains(roleIdx))
        {
            mNewAddPet.Remove(roleIdx);
        }
    }

    /// <summary>
    /// Returns the live list, so a caller that modifies it changes this account's markers.
    /// </summary>
    public List<int> getNewAddPetList()
    {
        return mNewAddPet;
    }

    public bool isNewAddPet(int roleIdx)
    {
        return mNewAddPet.Contains(roleIdx);
    }

    /// <summary>
    /// Returns the position in insertion order, or -1 when the index is not marked.
    /// </summary>
    public int getNewAddPetIndex(int roleIdx)
    {
        return mNewAddPet.IndexOf(roleIdx);
    }

    public void clearNewPetList()
    {
        mNewAddPet.Clear();
    }

    public bool isNewOnSaleGoods(int goodId)
    {
        return mNewOnSaleGoods.Contains(goodId);
    }

    public List<int> getNewOnSaleGoods()
    {
        // Returns the live list rather than a copy.
        return mNewOnSaleGoods;
    }

    public void addToNewOnSaleGoods(int goodId)
    {
        if (!mNewOnSaleGoods.Contains(goodId))
        {
            mNewOnSaleGoods.Add(goodId);
        }
    }

    public bool isNewItem(int globalId)
    {
        return mNewItems.Contains(globalId);
    }

    public void AddToNewItems(int globalId)
    {
        if (!mNewItems.Contains(globalId))
        {
            mNewItems.Add(globalId);
        }
    }

    public List<int> getNewItems()
    {
        // Returns the live list rather than a copy.
        return mNewItems;
    }

    /// <summary>
    /// Returns the open dungeon id while the whole seconds elapsed since Parse are below
    /// mMysteriousLeftTime; otherwise it clears all three fields and returns -1. With begin 100 and
    /// left 20, Time.time 115.7 gives 15 and returns the id. At 120.0 the elapsed 20 is no longer
    /// below 20, so the dungeon is cleared.
    /// </summary>
    public int getMysteriousDungeon()
    {
        if (mMysteriousDungeonID != -1)
        {
            if ((int)(Time.time - mMysteriousBeginTime) < mMysteriousLeftTime)
            {
                return mMysteriousDungeonID;
            }
            else
            {
                mMysteriousDungeonID = -1;
                mMysteriousLeftTime = 0;
                mMysteriousBeginTime = 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Seconds remaining, truncated toward zero: begin 100, left 20 and Time.time 115.7 give
    /// (int)4.3 = 4. At 120.5 the cast of -0.5 gives 0, so 0 is returned. The fields are cleared
    /// and -1 returned only once the truncated result is -1 or lower.
    /// </summary>
    public int getMysteriousLeftTime()
    {
        if (mMysteriousDungeonID != -1)
        {
            int leftTime = (int)(mMysteriousLeftTime - Time.time + mMysteriousBeginTime);
            if (leftTime < 0)
            {
                mMysteriousDungeonID = -1;
                mMysteriousLeftTime = 0;
                mMysteriousBeginTime = 0;
                return -1;
            }
            return leftTime;
        }

        return -1;
    }

    /// <summary>
    /// Checks only the dungeon id, so it reports the cost for mMysteriousEnterTimes until one of
    /// the two getters above clears the dungeon. It returns 0 when no dungeon is open.
    /// </summary>
    public int getMysteriousConsume()
    {
        if (mMysteriousDungeonID != -1)
        {
            return LevelManager.Instance.GetEndlessConsume(mMysteriousEnterTimes);
        }

        return 0;
    }

    /// <summary>
    /// Maps a currency type to its balance field. The four listed types that have no field here,
    /// and any unknown value, give 0.
    /// </summary>
    public int getCurrency(CurrencyType eType)
    {
        switch (eType)
        {
        case CurrencyType.CT_Gold:
                return mMoney;
        case CurrencyType.CT_Gem:
                return mGoldMoney;
        case CurrencyType.CT_Challenge:
                return mChallengeTicket;
        case CurrencyType.CT_Vitality:
                return mVitality;
        case CurrencyType.CT_Friendship:
                return mFriendShip;
        case CurrencyType.CT_HonorPoint:
                return mHonorPoint;
        case CurrencyType.CT_SocietyScore:
                return mSocietyScore;
        case CurrencyType.CT_SocietyMedal:
                return mSocietyMedal;
        case CurrencyType.CT_Empty1:
            return 0;
        case CurrencyType.CT_RMB:
            return 0;
        case CurrencyType.CT_NTDollar:
            return 0;
        case CurrencyType.CT_Dollar:
            return 0;
        default:
                return 0;
        }
    }
}
