/*
 * Shows the lottery activity's featured pet and its purchase. ParseConifg fills a static table
 * keyed by config version, and Start uses the current activity item's configVersion to look up a
 * row. From that row, Show builds a pet Role and displays its card, animated actor and stats, and
 * InitData loads the goods to sell and sets the price and description. OnClickBuy confirms the
 * price, ConfirmBuy checks storage space, and FlashData lets outside code refresh the goods on the
 * open page.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;
using CydaVik;
using Game2D;

public class ActivityLottery : Activity
{
    /// <summary>
    /// One config row: the goods to sell, the pet type id and the pet level.
    /// </summary>
    private struct LotteryData
    {
        public int nGoodId;
        public int nTypeID;
        public int nLevel;
    }

    public UISprite m_quailty;
    public UISprite m_characterCard;
    public UILabel txtWeapon;
    public UILabel txtRacial;
    public UILabel txtMaxUpgrade;
    public UILabel txtProfession;
    public UILabel txtMaxLevel;
    public UILabel Label_Content;
    public UILabel Label_Price;
    private Actor _Actor;
    private Goods goods;
    /// <summary>
    /// Set in Awake and used by FlashData to reach the open page.
    /// </summary>
    private static ActivityLottery instance;
    /// <summary>
    /// While it stays "Idle", the actor is created with no initial action set.
    /// </summary>
    private string _action = "Idle";
    /// <summary>
    /// Static, so every page uses the same rows; ParseConifg clears it and refills it.
    /// </summary>
    private static Dictionary<int, LotteryData> m_dicLottery = new Dictionary<int, LotteryData>();

    protected override int GetActivityId()
    {
        return 16;
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    void Start()
    {
        // Show runs before InitData, and each returns early when the current config version has no
        // row.
        Show();
        InitData();
    }

    void OnDestroy()
    {
        // Frees the actor made by DisplayCharacter so it does not outlive the page.
        if (_Actor != null)
        {
            _Actor.Release();
            Destroy(_Actor.gameObject);
        }
    }

    void Show()
    {
        ActivityItem item = ActivityManager.GetActivityItem(GetActivityId());

        if (!m_dicLottery.ContainsKey(item.configVersion))
        {
            return;
        }
        // The role is built from the row's type id and level plus PetData, with strengthen time 0.
        Role role = new Role();
        role.mRoleID = m_dicLottery[item.configVersion].nTypeID;
        role.mLevel = m_dicLottery[item.configVersion].nLevel;
        PetData petData = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
        role.mName = petData.name;
        role.mJob = (ERoleJob)petData.jobID;
        role.mRoleTye = ERoleType.ERT_Pet;
        role.mDuty = (ERoleDuty)petData.duty;
        role.attr_base.Add(AttrType.AT_Quality, petData.quality);
        role.attr_base.Add(AttrType.AT_StrengthenTime, 0f);
        DisplayRole(role);
        DisplayContent(role);
    }

    private void DisplayRole(Role role)
    {
        // The quality value is used as an index into the quality icon table, and the job as a key
        // into the card table.
        m_quailty.spriteName = ConstantManager.Instance.mQulityIcon[(int)role.attr_base[AttrType.AT_Quality]];
        m_characterCard.spriteName = ConstantManager.Instance.mCharacterCard[role.mJob];
        DisplayCharacter(role.mRoleID);
    }

    // 显示角色的具体的skeletonData
    private bool DisplayCharacter(int job)
    {
        // Returns false when the actor for this id is already shown; otherwise it releases any old
        // actor and creates a new one.
        if (_Actor != null && _Actor.actor.id == job)
        {
            return false;
        }
        if (_Actor != null)
        {
            _Actor.Release();
            Destroy(_Actor.gameObject);
        }
        ActorVo ActorVo = new ActorVo();
        ActorVo.id = job;
        ActorVo.level = (int)EActorLevel.Leader;
        ActorVo.position = (int)EActorPosition.RIGHT_DOWN;
        if (_action != "Idle")
        {
            ActorVo.initAction = _action;
        }
        Vector3 pos = new Vector3(0, -135f, 0);
        _Actor = SceneController.instance.CreateActorUI(ActorVo, m_characterCard.gameObject, pos);
        _Actor.gameObject.transform.localScale = Vector3.one;
        // A fixed render queue is set on the actor so it draws in a set order against the UI.
        _Actor.gameObject.AddComponent<SetRenderQueue>().RenderQueue = 3020;
        return true;
    }

    void DisplayContent(Role role)
    {
        PetData petData = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
        #region 种族
        txtRacial.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570060);
        // Each title comes from the parent label. The value is wrapped in NGUI colour tags.
        txtRacial.text = "[FFFF00]" + Language.Lang(petData.RaceWordID) + "[-]";
        #endregion
        #region 职业
        txtProfession.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570061);
        // jobName is parsed as a language id, so a non-numeric value throws FormatException.
        txtProfession.text = "[FFFF00]" + Language.Lang(System.Convert.ToInt32(petData.jobName)) + "[-]";
        #endregion
        #region 武器
        txtWeapon.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570685);
        txtWeapon.text = "[FFFF00]" +
            Equip.GetEquipTypeName((eEquipType)petData.mainWeaponType) +
            "+" +
            Equip.GetEquipTypeName((eEquipType)petData.fuWeaponType) + "[-]";
        #endregion
        #region 培养
        txtMaxUpgrade.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570409);
        txtMaxUpgrade.text = "[FFFF00]" + petData.strengthenLimit.ToString() + "[-]";
        #endregion
        #region 等级
        txtMaxLevel.transform.parent.GetComponent<UILabel>().text = Language.Lang(1570408);
        txtMaxLevel.text = "[FFFF00]" + PetCache.instance.GetPetMaxLevel(role.mRoleID).ToString() + "[-]";
        #endregion
    }

    private void InitData()
    {
        ActivityItem item = ActivityManager.GetActivityItem(GetActivityId());
        if (!m_dicLottery.ContainsKey(item.configVersion))
        {
            return;
        }
        goods = ShopManager.Instance.GetGoods(m_dicLottery[item.configVersion].nGoodId);
        Label_Price.text = goods.CurrencyNum + string.Empty;
        // If the count-description lookup is positive, the goods' own DescriptionId is shown.
        // Otherwise the text depends on whether the goods are a single lottery and whether they
        // cost gems.
        int nDesID = ShopManager.Instance.GetCountItemDesc(goods.id, 0);
        if (nDesID > 0)
        {
            nDesID = goods.DescriptionId;
            Label_Content.text = Language.Lang(nDesID);
        }
        else
        {
            if (goods.shopActiveType == EShopActiveType.ESAT_LotteryOnce)
            {
                Label_Content.text = goods.currencyType == CurrencyType.CT_Gem ? Language.Lang(3200119) : Language.Lang(3200118);
            }
            else
            {
                Label_Content.text = goods.currencyType == CurrencyType.CT_Gem ? Language.Lang(3200075) : Language.Lang(3200074);
            }
        }
        // The description's parent is hidden when the chosen text is empty.
        Label_Content.transform.parent.gameObject.SetActive(Label_Content.text.Length > 0);
    }

    public void OnClickBuy()
    {
        if (goods == null)
        {
            return;
        }
        MsgBox.Show(Language.Lang(1570106, goods.CurrencyNum, 
            ShopManager.Instance.GetCurrencyTypeName(goods.currencyType), Language.Lang(goods.nameId)), MsgBox.Null, ConfirmBuy);
    }

    public void ConfirmBuy(string param = "")
    {
        // When storage is full, a warning is shown; confirming it still buys through
        // ConfirmBuyWithNoSpace.
        if (!ShopManager.Instance.CheckStore(this.goods))
        {
            MsgBox.Show(Language.Lang(1570830), ConfirmBuyWithNoSpace);
            return;
        }
        ConfirmBuyWithNoSpace( string.Empty );
    }

    private void ConfirmBuyWithNoSpace(string param)
    {
        ShopManager.Instance.BuyGoods(goods);
    }

    public static void ParseConifg(string tData)
    {
        // Clearing first makes a new parse replace the old rows.
        m_dicLottery.Clear();
        string[] strs = tData.Split('\n');
        if (strs.Length<=0)
        {
            return;
        }
        int index = 0;
        for (int i = 0; i != strs.Length; i++)
        {
            // The first line (header) and the last line are skipped, so data must sit between
            // them.
            if (i == 0 || i == strs.Length - 1)
            {
                continue;
            }
            string[] strs8 = strs[i].Split('\t');
            // Removes the carriage return left by CRLF line endings from the last field.
            strs8[strs8.Length - 1] = strs8[strs8.Length - 1].Replace("\r", string.Empty);
            index = 0;
            LotteryData lady;
            lady = new LotteryData();
            // The columns are version, goods id, type id and level; extra columns are ignored. A
            // line "3\t50\t10\t5" stores goods 50, type 10, level 5 under version 3. A non-numeric
            // field throws, and a repeated version makes Add throw.
            int nVer = int.Parse(strs8[index++]);
            lady.nGoodId = int.Parse(strs8[index++]);
            lady.nTypeID = int.Parse(strs8[index++]);
            lady.nLevel = int.Parse(strs8[index++]);
            m_dicLottery.Add(nVer, lady);
        }
    }

    static public void FlashData()
    {
        // When no lottery page is open, the call does nothing.
        if (instance == null)
        {
            return;
        }
        instance.InitData();
    }
}
