/*
 * Shows one reward slot as a currency icon, an item or a pet, with an optional count label. The
 * SetData overloads reduce each reward form to type, id and count, then dispatch on the type as
 * MailItemType. Each path resets the slot and records type and id in rewardInfo. A click on the
 * slot passes rewardInfo to IconTipsPanel.
 */
using rpc;
using UnityEngine;

public class RewardData : MonoBehaviour
{
    private GameObject itemobj;
    public UISprite icon;
    public UILabel Num;
    public int mNum;
    /// <summary>
    /// Type, id and count of the reward last shown, read by the click handler. The setters write
    /// typeId 2 for currency, 1 for items and 3 for pets.
    /// </summary>
    private Reward rewardInfo;

    public RewardData()
    {
        this.rewardInfo = default(Reward);
    }

    private void Awake()
    {
        // Adds a 122 by 122 collider and an event listener if they are missing, so the slot takes
        // clicks. The assignment replaces any onClick handler the listener already had.
        BoxCollider collider = base.gameObject.GetComponent<BoxCollider>();
        if (collider == null)
        {
            collider = base.gameObject.AddComponent<BoxCollider>();
        }
        collider.size = new Vector2(122f, 122f);
        UIEventListener listener = base.gameObject.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = base.gameObject.AddComponent<UIEventListener>();
        }
        listener.onClick = new UIEventListener.VoidDelegate(this.defaultEvent);
    }

    private void defaultEvent(GameObject go)
    {
        IconTipsPanel.ShowPanel(this.rewardInfo.typeId, this.rewardInfo.id, this.rewardInfo.num);
    }

    /// <summary>
    /// Hides the icon and its parent and clears the count text.
    /// </summary>
    public void deletedata()
    {
        if (this.icon != null)
        {
            this.icon.transform.parent.gameObject.SetActive(false);
            this.icon.transform.gameObject.SetActive(false);
        }
        this.Num.text = string.Empty;
    }

    /// <summary>
    /// Resets the slot: the icon's parent is shown, the icon is hidden, the count is cleared, and
    /// any earlier item object is hidden.
    /// </summary>
    public void initData()
    {
        if (this.icon != null)
        {
            this.icon.transform.parent.gameObject.SetActive(true);
            this.icon.transform.gameObject.SetActive(false);
        }
        this.Num.text = string.Empty;
        if (this.itemobj != null)
        {
            this.itemobj.SetActive(false);
        }
    }

    public void SetCurrencyData(CurrencyType type)
    {
        this.initData();
        this.icon.transform.gameObject.SetActive(true);
        this.icon.spriteName = ConstantManager.Instance.mCurrencyIcon[type];
        // Records only type and id; the count is set by showNum.
        this.rewardInfo.typeId = 2;
        this.rewardInfo.id = (int) type;
    }

    public void SetData(int typeId, int id, int num)
    {
        MailItemType type = (MailItemType) typeId;
        // Types other than currency, item and pet leave the slot unchanged.
        switch (type)
        {
            case MailItemType.MIT_Currency:
                this.initData();
                this.SetCurrencyData((CurrencyType) id);
                this.showNum(num);
                break;

            case MailItemType.MIT_Item:
                this.initData();
                this.SetItemData(id);
                this.showNum(num);
                break;

            case MailItemType.MIT_Pet:
                this.initData();
                this.SetPetData(id);
                this.showNum(num);
                break;
        }
    }

    public void SetData(Reward reward)
    {
        this.SetData(reward.typeId, reward.id, reward.num);
    }

    public void SetData(RewardObject reward)
    {
        this.SetData((int) reward.RewardType, reward.Id, reward.Num);
    }

    /// <summary>
    /// Shows a fixed experience sprite and leaves rewardInfo as it was.
    /// </summary>
    public void SetExpData()
    {
        this.initData();
        this.icon.transform.gameObject.SetActive(true);
        this.icon.spriteName = "UI_achievement_complete_exp";
    }

    public void SetItemData(int id)
    {
        this.initData();
        ItemBase base2 = ItemFactory.Instance.GetItemData(id);
        // An id with no item data leaves the slot empty and rewardInfo unchanged.
        if (base2 == null)
        {
            return;
        }
        // Creates a new item view under this slot. Its name, count and level texts are hidden and
        // its collider is off, so it does not take clicks itself.
        this.itemobj = BagPanel.GetItemAssets(eUIItemType.Item);
        this.itemobj.name = "item";
        this.itemobj.transform.parent = base.transform;
        this.itemobj.transform.localPosition = Vector3.zero;
        this.itemobj.transform.localScale = Vector3.one;
        UIItem item = this.itemobj.GetComponent<UIItem>();
        item.Init(base2, 0);
        item.textName.gameObject.SetActive(false);
        item.textCount.gameObject.SetActive(false);
        item.textLevel.gameObject.SetActive(false);
        item.GetComponent<BoxCollider>().enabled = false;
        this.rewardInfo.typeId = 1;
        this.rewardInfo.id = id;
    }

    /// <summary>
    /// Does not call initData itself; the SetData path resets the slot first. Quality comes from a
    /// colleague with this id, or else from the monster configuration. With neither, the pet icon
    /// is not set.
    /// </summary>
    public void SetPetData(int id)
    {
        string str;
        Colleague colleague;
        MonsterManager.MonsterConfig config;
        this.itemobj = BagPanel.GetItemAssets(eUIItemType.Item);
        this.itemobj.name = "item";
        this.itemobj.transform.parent = base.transform;
        this.itemobj.transform.localPosition = Vector3.zero;
        this.itemobj.transform.localScale = Vector3.one;
        UIItem item = this.itemobj.GetComponent<UIItem>();
        item.textName.gameObject.SetActive(false);
        item.textCount.gameObject.SetActive(false);
        item.textLevel.gameObject.SetActive(false);
        item.GetComponent<BoxCollider>().enabled = false;
        str = RoleCache.instance.GetRoleIcon(id);
        colleague = ColleagueManager.Instance.GetColleagueById(id);
        if (colleague != null)
        {
            item.initPetIcon(str, colleague.Quality);
        }
        else
        {
            config = MonsterManager.Instance.getMonsterConfigById(id);
            if (config != null)
            {
                item.initPetIcon(str, config.quality);
            }
        }
        this.rewardInfo.typeId = 3;
        this.rewardInfo.id = id;
    }

    /// <summary>
    /// Counts above 10000 are shown in whole units of 10000 with a W suffix, truncated: 25000 shows
    /// as 2W, while 10000 itself shows in full. The text is wrapped in an NGUI colour tag.
    /// </summary>
    public void setNumLabel()
    {
        string str;
        if (this.mNum > 10000)
        {
            str = (this.mNum / 10000).ToString() + "W";
            this.Num.text = string.Format("[fde6c4]X {0}[-]", str);
        }
        else
        {
            this.Num.text = string.Format("[fde6c4]X {0}[-]", this.mNum);
        }
    }

    public void showNum(int num)
    {
        string str;
        if (num > 10000)
        {
            str = (num / 10000).ToString() + "W";
            this.Num.text = string.Format("[fde6c4]X {0}[-]", str);
        }
        else
        {
            this.Num.text = string.Format("[fde6c4]X {0}[-]", num);
        }
        // Unlike setNumLabel, this also stores the count in rewardInfo for the tooltip.
        this.rewardInfo.num = num;
    }

    public struct Reward
    {
        public int typeId;
        public int id;
        public int num;
    }
}
