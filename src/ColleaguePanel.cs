/*
 * Shows partner groups by country in a scroll list, with a detail pane, skill icons and a fragment
 * bar for the selected partner. Start sends a debris item request while isFirstOpen is set. Init
 * then defers LoadColleagueData, which parses the country table and hands off to
 * InitColleagueByCountry and DrawScrollView. DrawScrollView builds the grid, picks a default
 * partner and reaches Item_Clicked through InitFirstItem to fill the details. LoadDebrisData,
 * UpdateData and SetOwn refresh combine counts, fragment bars and owned flags.
 * OnClick_CombineDebris checks fragments, gold and partner capacity before ConfirmCombineDebris
 * sends the combine request.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColleaguePanel : ViewPanel
{
    public UILabel DabColleague;// 可进行融合伙伴个数
    public UILabel ConveneColleague;// 已召唤伙伴数
    public UIScrollView scrollView;
    public Transform parent;
    public Transform skillParent;
  
    public UISprite quality;
    public UILabel racial;
    public UILabel ocupation;
    public UILabel mainWeapon;
    public UILabel offWeapon;
    public UILabel maxUpgrade;
    public UILabel skillName;
    public UILabel skillDetails;
    public UISprite card;
    public GameObject model;
    public UISprite debrisHp;
    public UILabel txtDebris;
    public GameObject qualityEffect;

    /// <summary>
    /// Full fragment bar width, captured in Init; SetDebrisHp scales the bar against it, so Init
    /// must run before any SetDebrisHp call.
    /// </summary>
    private int debrisHpMax = 0;

    /// <summary>
    /// Static, so it keeps its value across panel instances; it stays true until LoadDebrisData
    /// runs, and while true Start sends the debris request and DrawScrollView skips LoadDebrisData.
    /// </summary>
    public static bool isFirstOpen = true;
    public static List<ItemBase> listDebrisItem = new List<ItemBase>();

    public UIItemSkill curSkill;
 
    /// <summary>
    /// Panel that BackBtn_Clicked returns to, set by OpenPanel and defaulting to UnknownPanel.
    /// </summary>
    static ePanelType backPanelType;

    public static void OpenPanel(ePanelType paneltype = ePanelType.UnknownPanel)
    {
        backPanelType = paneltype;
        UIManager.Instance.ShowPanel(ePanelType.ColleaguePanel, 0f);
    }

    /// <summary>
    /// Highlighted grid item; Item_Clicked reads it before switching, so DrawScrollView must assign
    /// it before the first selection.
    /// </summary>
    private UIColleagueItem curColleagueItem;
    public RoleManager rm;
    private Colleague currentClg = null;
    private List<ColleagueCountry> listColleagueCountry = new List<ColleagueCountry>();
    /// <summary>
    /// Skills of the selected partner keyed by skill id, rebuilt on every selection.
    /// </summary>
    private Dictionary<int, Skill> listSkillShow = new Dictionary<int, Skill>();

    private List<UIItemSkill> listUISkills = new List<UIItemSkill>();  // 技能Item队列

    /// <summary>
    /// Blanks the detail texts and quality sprite until a partner is selected.
    /// </summary>
    private void Awake()
    {
        skillName.text = string.Empty;
        skillDetails.text = string.Empty;
        quality.spriteName = string.Empty;
    }
    
    private void Start()
    {
        if (isFirstOpen)
        {
            rpc.C2S_GetItemDatas xx = new rpc.C2S_GetItemDatas();
            xx.room = rpc.RoomType.RoomType_Debris;
            CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_GetItemDatas>(xx);
        }
        SetCanCombineColleagueCount(0);
        Init();
    }

    /// <summary>
    /// Shows the opened partner count with zero summoned, empties the item map so it can be
    /// refilled, and runs LoadColleagueData through Invoke after a short delay rather than within
    /// this call.
    /// </summary>
    public void Init()
    {
        debrisHpMax = debrisHp.width;
        SetConveneColleague(ColleagueManager.Instance.GetOpenedColleagues().Count.ToString(), "0");
        dictColleagueItem.Clear();
        Invoke ("LoadColleagueData", 0.002f);
    }

    /// <summary>
    /// Shows the return panel, re-enables Panel_PartnerComb, and only then closes this panel.
    /// </summary>
    public void BackBtn_Clicked()
    {
        UIManager.Instance.ShowPanel(backPanelType, 0f);
        UIManager.Instance.SetPanelActive(ePanelType.Panel_PartnerComb, true);
        UIManager.Instance.ClosePanel(ePanelType.ColleaguePanel, 0f);
    }
    /// <summary>
    /// Recounted from scratch on each LoadDebrisData.
    /// </summary>
    int canCombineCount = 0;//可合并的伙伴个数
    public void SetCanCombineColleagueCount(int value)
    {
        DabColleague.text = Language.Lang(1570026, value);
    }
    // 已召唤伙伴数量
    public void SetConveneColleague(string total, string value)
    {
        // The format receives the summoned value first and the total second.
        ConveneColleague.text = Language.Lang(1570027, value, total);
    }

    private Dictionary<int, Country> dictCountry = new Dictionary<int, Country>();
    private Dictionary<int, UIColleagueItem> dictColleagueItem = new Dictionary<int, UIColleagueItem>();

    /// <summary>
    /// Reads the country table as tab-separated rows of id, background sprite and foreground
    /// sprite. For example, the row "3\tbgA\tfgA\r" gives id 3, bgPic "bgA" and fgPic "fgA".
    /// </summary>
    void LoadColleagueData()
    {
        string content = GlobalConfigTable.Instance.loadConfig("Config/pet/country");
        string[] lineString = content.Split('\n');
        if (lineString.Length <= 0) {
            Debug.LogError("parse Config/pet/country error");
           
            return;
        }
        string[] sArray = null;
        Country country = null;
        // Starts at 1 so the first row, a header, is skipped.
        for (int i = 1; i < lineString.Length; i++) {
            if (string.IsNullOrEmpty(lineString[i]))
                continue;
            sArray = lineString[i].Split('\t');
            country = new Country();
            country.id = int.Parse(sArray[0]);
            country.bgPic = sArray[1];
            // Cuts a trailing carriage return left on the last column by CRLF line endings.
            country.fgPic = sArray[2].Split('\r')[0];
            dictCountry.Add(country.id, country);
        }

        InitColleagueByCountry();
    }

    /// <summary>
    /// Sorts country ids ascending and builds one group per country, taking its sprites from
    /// dictCountry, so every id returned by GetAllCountry must exist in the table. It collects
    /// opened partners whose Country matches and keeps only countries with at least one partner.
    /// </summary>
    private void InitColleagueByCountry()
    {
        List<int> listCountry = ColleagueManager.Instance.GetAllCountry();
        ColleagueCountry ccountry = null;
        listCountry.Sort();
        for (int i = 0; i < listCountry.Count; i++)
        {
            ccountry = new ColleagueCountry();
            ccountry.NameId = listCountry[i];
            ccountry.Bg = dictCountry[ccountry.NameId].bgPic;
            ccountry.Image = dictCountry[ccountry.NameId].fgPic;
            
            foreach (var item in ColleagueManager.Instance.GetOpenedColleagues())
            {
                if (listCountry[i] == item.Value.Country)
                {
                    ccountry.AddColleague(item.Value);
                }
            }

            if (ccountry.ColleagueCount > 0) listColleagueCountry.Add(ccountry);
        }

        // With no partners, nothing is drawn and no partner is selected, so the detail pane stays
        // blank.
        if (listColleagueCountry.Count <= 0) return;

        DrawScrollView();
    }

    /// <summary>
    /// Per country, loads a caption prefab and lays out a four-column grid of partner items under
    /// it. Groups stack downward by adding each group's collider height to total.
    /// </summary>
    void DrawScrollView()
    {
        MyTools.ClearItems(parent);
        float total = 0;
        // Only the first partner of the first country becomes the default selection.
        bool firstInit = true;
        foreach (ColleagueCountry ccountry in listColleagueCountry)
        {
            GameObject groupItem = GetItemAssets(true);
            ColleagueCaption caption = groupItem.GetComponent<ColleagueCaption>();
            caption.bg.spriteName = ccountry.Bg;
            caption.title.text = Language.Lang(ccountry.NameId);
            Dictionary<int, Colleague> colleagues = ccountry.GetColleagues();
            int colleaguesIndex = 0;

            UIColleagueItem uici = null;
            foreach (var item in colleagues)
            {
                GameObject itemObj = GetItemAssets();
                uici = itemObj.GetComponent<UIColleagueItem>();
                uici.Init(item.Value, RoleCache.instance.datas[item.Value.TypeId].avatorName);

                uici.itemClicked = new ItemClicked(Item_Clicked);
                itemObj.transform.parent = groupItem.transform;
                // Column is index % 4 and row is index / 4, with 3 pixels of spacing, and the grid
                // is left-aligned under the caption's centre. Example: caption 430×60, item
                // 100×100, index 5 gives x = 1*103 - 165 = -62 and y = -1*103 - 30 - 50 - 3 =
                // -186.
                itemObj.transform.localPosition = new Vector3(colleaguesIndex % 4 * (uici.bg.width + 3) - (caption.bg.width - uici.bg.width) / 2,
                                                              -colleaguesIndex / 4 * (uici.bg.height + 3) - caption.bg.height / 2 - uici.bg.height / 2 - 3, 0);
                itemObj.transform.localScale = Vector3.one;
                
                colleaguesIndex ++;
                dictColleagueItem.Add(item.Value.Id, uici);

                // 第一次进入伙伴合成时，默认选中第一个伙伴
                if (firstInit)
                {
                    firstInit = false;
                    curColleagueItem = uici;
                    currentClg = item.Value;
                }
            }

            // Height is caption height + 3 + rows * (item height + 3), where rows rounds up.
            // Example: 5 partners make 2 rows, so 60 + 3 + 206 = 269. uici is the last item
            // placed, and it is never null because every kept country has a partner.
            caption.box.size = new Vector3(caption.bg.width, caption.bg.height + 3 + (colleaguesIndex / 4 + (colleaguesIndex % 4 > 0 ? 1 : 0)) * (uici.bg.height + 3), 0);
            // Moves the collider centre down so its top lines up with the caption's top: (-269 +
            // 60) / 2 = -104.5.
            caption.box.center = new Vector3(0, (-caption.box.size.y + caption.bg.height) / 2, 0);
            groupItem.transform.parent = parent;
            groupItem.transform.localPosition = new Vector3(0, -total, 0);
            groupItem.transform.localScale = Vector3.one;
            total += caption.box.size.y;
        }

        listDebrisItem.Clear();
        GameClient.instance.GetOwnedPets();
        // After the first open, fragment data is refreshed here directly; while isFirstOpen is
        // set, LoadDebrisData is left to external callers.
        if (!isFirstOpen) LoadDebrisData();
        InitFirstItem();
        scrollView.ResetPosition();

        Resize();
    }

    void Resize()
    {
        scrollView.GetComponent<ClipPanelPlugin>().needReposition = true;
    }

    /// <summary>
    /// Hides the loading layer and selects the first partner of the first country. It passes
    /// curColleagueItem, which DrawScrollView set to that same item.
    /// </summary>
    private void InitFirstItem()
    {
        ShieldingPanel.ShowLoadingLayer(false);
        foreach (var item in listColleagueCountry[0].GetColleagues())
        {
            Item_Clicked(item.Value, curColleagueItem);
            break;
        }
    }

    /// <summary>
    /// Loads either the caption group prefab or the partner item prefab, synchronously, from the
    /// same folder.
    /// </summary>
    GameObject GetItemAssets(bool caption = false)
    {
        string itemName = string.Empty;
        if (caption)
        {
            itemName = "ColleagueGroup";
        }
        else
        {
            itemName = "ColleagueItem";
        }
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", itemName);
    }

    /// <summary>
    /// Maps job values 1, 2, 4, 8 and 16 to card sprites; any other value shows the random card.
    /// </summary>
    void SetCardName(int job)
    {
        if (job == 1)
        { card.spriteName = "UI_character_card_warrior"; }
        else if (job == 2)
        { card.spriteName = "UI_character_card_rogue"; }
        else if (job == 4)
        { card.spriteName = "UI_character_card_sorceress"; }
        else if (job == 8)
        { card.spriteName = "UI_character_card_archer"; }
        else if (job == 16)
        { card.spriteName = "UI_character_card_priest"; }
        else
        { card.spriteName = "UI_character_card_random_s"; }
    }

    /// <summary>
    /// One selection handler serves grid clicks, InitFirstItem and LoadDebrisData. It unhighlights
    /// the previous item, marking it owned again if its TypeId is in m_ListOwn, then highlights ci.
    /// It then rebuilds the role view, card, 2D model, stats, skill row and fragment bar for clg.
    /// </summary>
    void Item_Clicked(Colleague clg, UIColleagueItem ci)
    {
        currentClg = clg;
        curColleagueItem.Active = false;
        if (null != m_ListOwn && m_ListOwn.Contains(curColleagueItem.clg.TypeId))
        {
            curColleagueItem.IsOwn = true;
        }

       

        ci.Active = true;
        curColleagueItem = ci;
        if (rm != null)
        {
            // Closes the previous role view so only one exists at a time.
            rm.Close();
        }
        rm = RoleManager.Show(transform, new Vector3(296.98f, 360f, 1), clg);
        rm._RoleInfo.m_SelectNotifyHandler = null;

        SetCardName(clg.OccupationId);

        MyTools.ClearItems(model.transform);
        Game2D.ActorVo vo = new Game2D.ActorVo();
        vo.id = clg.TypeId;
        vo.level = clg.Level;
        vo.position = 20;
        vo.bAddBoxCollider = false;
        vo.bOpenBoxCollider = false;
        Game2D.Actor role = Game2D.SceneController.instance.CreateActorUI(vo, model, Vector3.one, true, true);
        // Negating the x scale mirrors the model horizontally.
        role.transform.localScale = new Vector3(role.transform.localScale.x * -1, role.transform.localScale.y, role.transform.localScale.z);

        quality.spriteName = ItemBase.GetQualityAsset(clg.Quality);

        racial.text = Language.Lang(clg.Racial);
        ocupation.text = Language.Lang(clg.OccupationNameID);
        mainWeapon.text = Equip.GetEquipTypeName((eEquipType)clg.Mainhand);
        offWeapon.text = Equip.GetEquipTypeName((eEquipType)clg.Offhand);
        maxUpgrade.text = clg.MaxUpgrade.ToString();
        qualityEffect.SetActive(false);
        // Turning the effect off first means a hero pet's effect is disabled and re-enabled on
        // each selection.
        qualityEffect.SetActive(PetCache.instance.IsHeroPet(clg.TypeId) ? true : false);
        // The detail text shows the partner's name and background until a skill is clicked.
        skillName.text = Language.Lang(currentClg.Name);
        skillDetails.text = Language.Lang(currentClg.Background);
       
		// Seven slots, three active and four passive; slots with no Skill from SkillManager are
		// dropped below.
		int[] skills = new int[]{clg.ActiveSkill1, clg.ActiveSkill2, clg.ActiveSkill3, clg.PassiveSkill1, clg.PassiveSkill2, clg.PassiveSkill3,clg.PassiveSkill4};
       
        listSkillShow.Clear();
        MyTools.ClearItems(skillParent.transform);
        listUISkills.Clear();
        for (int i = 0; i < skills.Length; i++)
        {
            Skill s = SkillManager.Instance.GetSkill(skills[i]);
            if (s != null)
            {
                listSkillShow.Add(s.id, s);
            }
        }

        int skillindex = 0;
        foreach (var item in listSkillShow)
        {
            GameObject uiskill = UIItemSkill.New();
            UIItemSkill cuis = uiskill.GetComponent<UIItemSkill>();
            cuis.Init(item.Value, null);
            cuis.handler = new SkillItemClickedHandler(SkillItem_Clicked);
            cuis.SetPetSkillLevel(-1);
            uiskill.transform.parent = skillParent;
            // The step is the icon width scaled by 0.7, matching the scale set next, plus 2.
            // Example: an icon 80 wide gives a step of 58.
            uiskill.transform.localPosition = new Vector3(skillindex * (cuis.icon.width * 0.7f + 2), 0, 0);
            uiskill.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            Game2D.SceneController.changeLayerIncludeChildren(uiskill, (int)Global.UILayer);
            listUISkills.Add(cuis);
            skillindex++;
        }

        SetDebrisHp(clg.TypeId);
    }

    /// <summary>
    /// Keeps one skill selected at a time and shows its name with a type tag. Active and Final
    /// skills use text 1700001, and all other skills use 1700002.
    /// </summary>
    void SkillItem_Clicked(UIItemSkill uis)
    {
        if (curSkill != null)
        {
            curSkill.Selected = false;
        }
        uis.Selected = true;
        curSkill = uis;

        Skill skill = curSkill.skill;
        int tid = (skill.type != SkillType.Active && skill.type != SkillType.Final) ? 2 : 1;
        skillName.text = Language.Lang(skill.nameId) + "（" + Language.Lang(tid + 1700000) + "）";
        skillDetails.text = Language.Lang(skill.describeId);

    }

    /// <summary>
    /// Unselects the skill and restores the partner's name and background text.
    /// </summary>
    public void Panel_Clicked()
    {
        if (curSkill != null)
        {
            curSkill.Selected = false;
        }
        if (currentClg != null)
        {
            skillName.text = Language.Lang(currentClg.Name);
            skillDetails.text = Language.Lang(currentClg.Background);
        }
    }

    /// <summary>
    /// Bar width is count * debrisHpMax / NeedCount in integer math, capped at the full width.
    /// Example: width 200, 3 of 10 gives 60, and 12 of 10 gives 240, capped to 200. The bar is
    /// hidden when the result is 0.
    /// </summary>
    public void SetDebrisHp(int id)
    {
        Colleague clg = ColleagueManager.Instance.GetColleagueById(id);
        if (clg == null) return;

        debrisHp.gameObject.SetActive(true);

        int count = DebrisManager.Instance.GetDebrisCountByItemId(clg.DebrisId);
        txtDebris.text = count.ToString() + "/" + clg.NeedCount;
        int val = DebrisManager.Instance.GetDebrisCountByItemId(clg.DebrisId) * debrisHpMax / clg.NeedCount;

        if (val >= debrisHpMax)
        {
            debrisHp.width = debrisHpMax;
        }
        else
        {
            debrisHp.width = val;
        }
        // 没有残片则隐藏
        if (val <= 0) debrisHp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks in order: enough fragments, then enough gold (offering the shop), then partner
    /// capacity (offering the partner panel). Only when all pass does it ask for confirmation with
    /// the partner name and gold cost.
    /// </summary>
    public void OnClick_CombineDebris()
    {
        if (currentClg == null)
        {
            return;
        }

        Colleague clg = ColleagueManager.Instance.GetColleagueById(currentClg.TypeId);

        if (clg == null) return;

        int dCount = DebrisManager.Instance.GetDebrisCountByItemId(clg.DebrisId);

        // 若残片不够
        if (clg.NeedCount > dCount)
        {
            MsgBox.Show(Language.Lang(1570035), (res) => { MsgBox.Null(res); });
            return;
        }
        if (clg.NeedGold > Account.instance.mMoney)
        {
            MsgBox.Show(Language.Lang(1570036, clg.NeedGold - Account.instance.mMoney),
                        (res) => {
                            MsgBox.Null(res);
                        },
                        GotoShopBuyGold);
            return;
        }

        if (Account.instance.mPlayer.mPetNum > GlobalConfig.Instance.maxPetNum)
        {
            MsgBox.Show(Language.Lang(1570039),GotoPartnerPanel,Language.Lang(1570040), (res) => { MsgBox.Null(res); }, Language.Lang(1570041));
            return;
        }
        MsgBox.Show(Language.Lang(1570042, Language.Lang(clg.Name), clg.NeedGold), (res) => { MsgBox.Null(res); }, ConfirmCombineDebris);
    }

    /// <summary>
    /// Opens the shop on its currency sub-shop; the dialog result is not read.
    /// </summary>
    void GotoShopBuyGold(string result)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }
    /// <summary>
    /// Closes this panel before opening the partner panel.
    /// </summary>
    void GotoPartnerPanel(string str)
    {
        UIManager.Instance.ClosePanel(ePanelType.ColleaguePanel, 0f);
        PartnerPanel.OpenPanel();
    }

    /// <summary>
    /// Remembers the item the request was made for, so UpdateData refreshes the fragment bar only
    /// if that item is still selected.
    /// </summary>
    void ConfirmCombineDebris(string result)
    {
        debrisItem = curColleagueItem;
        rpc.C2S_CombineDebris xx = new rpc.C2S_CombineDebris();
        xx.pet_id = currentClg.TypeId;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_CombineDebris>(xx);
    }

    private UIColleagueItem debrisItem = null;
    bool isAddCombineCount = false;

    /// <summary>
    /// Clears isFirstOpen, recounts combinable partners from each item's UpdateData flag, updates
    /// the label and reselects the current partner to refresh the pane. It needs currentClg and
    /// curColleagueItem set by DrawScrollView.
    /// </summary>
    public void LoadDebrisData()
    {
        if (isFirstOpen) isFirstOpen = false;
        canCombineCount = 0;
        foreach (var item in dictColleagueItem)
        {
            item.Value.UpdateData(out isAddCombineCount);
            canCombineCount += isAddCombineCount ? 1 : 0;
        }
        

        SetCanCombineColleagueCount(canCombineCount);
        Item_Clicked(currentClg, curColleagueItem);
    }

    /// <summary>
    /// Ignores -1 and ids with no colleague. Otherwise it requests owned pets, refreshes every
    /// item, then updates the bar only if the selection is unchanged since the combine request.
    /// </summary>
    public void UpdateData(int pet_id)
    {
        if (-1 == pet_id)
        {
            return;
        }
        Colleague tempCcl = ColleagueManager.Instance.GetColleagueById(pet_id);
        if (null == tempCcl)
        {
            return;
        }
        GameClient.instance.GetOwnedPets();
        LoadDebrisData();
        if (curColleagueItem != debrisItem)
        {
            return;
        }
        SetDebrisHp(pet_id);

    }


    /// <summary>
    /// TypeIds of summoned partners; it stays null until SetOwn, which Item_Clicked guards against.
    /// </summary>
    private List<int> m_ListOwn;
    /// <summary>
    /// Updates the summoned count from the list size and marks matching items owned. Items missing
    /// from the list keep any earlier IsOwn flag.
    /// </summary>
    public void SetOwn(List<int> listOwn)
    {
        m_ListOwn = listOwn;
        SetConveneColleague(ColleagueManager.Instance.GetOpenedColleagues().Count.ToString(), m_ListOwn.Count.ToString());
        foreach (var item in dictColleagueItem)
        {
            foreach (var temp in m_ListOwn)
            {
                if (temp == item.Value.clg.TypeId)
                {
                    item.Value.IsOwn = true;
                }
            }
        }
    }
}
