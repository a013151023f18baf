/*
 * Shows what smelting a pet returns. Init adds up the role's total experience, scales it by a
 * configured percentage and converts it into counts of five experience potions. Potions are filled
 * greedily in slot order: each getExpNum call takes whole potions and passes the remainder on to
 * the next slot. creatItem then lays out one icon per non-zero count under parent, numbering them
 * through the shared itemCount. OK_Click passes the role Init received to GameClient.SmeltPet, so
 * Init must run first; Canel_Click only closes the panel.
 */
using UnityEngine;

/// <summary>
/// 宠物熔炼
/// </summary>
public class SmeltPanel : ViewPanel
{
    /// <summary>
    /// Set by Init and read by OK_Click; it stays null until Init runs.
    /// </summary>
    private Role mSelectRole;
    //道具个数 1 2 3
    private int itemCount = 0;
    //道具父类
    public GameObject parent;
    //五种经验药水
    public expItem expItem1 = new expItem();
    public expItem expItem2 = new expItem();
    public expItem expItem3 = new expItem();
    public expItem expItem4 = new expItem();
    public expItem expItem5 = new expItem();
    private void Awake()
    {
        // Init consumes experience in slot order, expItem1 first, so this id assignment decides
        // which potion is tried first.
        expItem1.expItemId = 10200005;
        expItem2.expItemId = 10200004;
        expItem3.expItemId = 10200003;
        expItem4.expItemId = 10200002;
        expItem5.expItemId = 10200001;
    }

    /// <summary>
    /// 只计算等级
    /// </summary>
    public void Init(Role role)
    {
        mSelectRole = role;
        // Example: level 3 with 40 experience in the current level gives
        // need(0)+need(1)+need(2)+40.
        int allExp = 0;
        for(int i = 0; i < mSelectRole.mLevel; i++)//减去当前等级的经验值（0-（n-1））
        {
            int expNeed = PetCache.instance.GetPetExp(mSelectRole.mRoleID, i);
            allExp += expNeed;
        }
        allExp += mSelectRole.mCurExperience;
        // The int cast truncates the scaled total.
        allExp = (int)(allExp * GlobalConfig.Instance.PetSmeltExpPercent);
       
        int newexp = 0;
        newexp = getExpNum(allExp, ref expItem1);
        newexp = getExpNum(newexp, ref expItem2);
        newexp = getExpNum(newexp, ref expItem3);
        newexp = getExpNum(newexp, ref expItem4);
        newexp = getExpNum(newexp, ref expItem5);
        //多给一个简单药水
        if (newexp != 0)
        {
            expItem5.expNum += 1;
        } 
        //创建各个经验药水
        creatItem(expItem1, ref itemCount);
        creatItem(expItem2, ref itemCount);
        creatItem(expItem3, ref itemCount);
        creatItem(expItem4, ref itemCount);
        creatItem(expItem5, ref itemCount);
        // Centers the row: three icons at 0, 125 and 250 put parent at −125, so they sit at −125,
        // 0 and 125.
        parent.transform.localPosition = new Vector3(-62.5f * (itemCount - 1), 25, 0);
    }
    //根据经验进行数量的初始化
    public int getExpNum(int Exp,ref expItem expitem)
    {
        int num = 0;
        ItemExppotion item = ItemFactory.Instance.getExppotionByItemId(expitem.expItemId);
        // expitem is a struct passed by ref, so this count reaches the caller's field; e.g. 2350
        // with a 1000-exp potion gives 2 and returns 350.
        expitem.expNum = Exp / item.exp;
        num = Exp % item.exp;
        return num;
    }
    //创建道具
    public void creatItem(expItem expitem, ref int index)
    {
        // Empty slots make no icon and do not advance index, so the shown icons stay contiguous.
        if (expitem.expNum != 0)
        {
            ItemBase item = ItemFactory.Instance.GetItemData(expitem.expItemId);
            GameObject expItemInfo = BagPanel.GetItemAssets(eUIItemType.Item);
            expItemInfo.name = "item";
            UIItem expItem = expItemInfo.GetComponent<UIItem>();
            expItem.Init(item, expitem.expNum);
            expItem.textCount.gameObject.SetActive(false);
            expItem.textLevel.gameObject.SetActive(false);
            expItem.textName.gameObject.SetActive(false);
            expItemInfo.GetComponent<BoxCollider>().enabled = false;
            expItemInfo.transform.parent = parent.transform;
            expItemInfo.transform.localScale = Vector3.one;
            expItemInfo.transform.localPosition = new Vector3(125 * index,  0, 0);
            index++;
        }
    }
    //道具类
    public struct expItem
    {
        public int expItemId;
        public int expNum;
    }
    /// <summary>
    /// 确定熔炼
    /// </summary>
    public void OK_Click()
    {
        GameClient.instance.SmeltPet(mSelectRole.mIndex);
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void Canel_Click()
    {
        UIManager.Instance.ClosePanel(ePanelType.SmeltPanel, 0);
    }
}
