/*
 * Popup that presents one obtained item. SetData stores the item and builds a UIItem icon under
 * the title's parent, with its count, name, mask and click collider turned off. It then writes a
 * message that depends on whether the item is a star stone, other equipment or anything else, and
 * plays the coin sound except for partner fragments. OnClick_Ok closes the popup.
 */
using UnityEngine;

public class ItemShow : ViewPanel
{
    public UILabel titleLB;
    public UILabel textLB;
    public GameObject btn_OK;

    private ItemBase item;

    void Awake()
    {
      
    }

    public void SetData(ItemBase item)
    {
        this.item = item;
        // A null item only logs a warning; no icon or text is set.
        if (this.item == null)
        {
            Debug.LogWarning("未找到道具！");
            return;
        }

        if (item.m_ItemType == eItemType.Medicine_Battle || item.m_ItemType == eItemType.Medicine_Normal)
        {
            // This writes to the passed item object itself, so medicine is shown as a single unit.
            item.m_OverlayNumber = 1;
        }

        UnityEngine.GameObject uIitemGO = BagPanel.GetItemAssets(eUIItemType.Item);
        uIitemGO.name = "item";
        UIItem uiItem = uIitemGO.GetComponent<UIItem>();
        uiItem.m_globalId = item.m_GlobalId;
        uiItem.Init(item);
        uiItem.textCount.gameObject.SetActive(false);
        uiItem.textName.gameObject.SetActive(false);
        uiItem.mask.gameObject.SetActive(false);

        uIitemGO.transform.parent = titleLB.transform.parent;
        uIitemGO.transform.localPosition = Vector3.zero;
        uIitemGO.transform.localScale = Vector3.one;
        // The collider is disabled so the icon takes no clicks inside the popup.
        uIitemGO.GetComponent<BoxCollider>().enabled = false;

        if (item.m_ItemType == eItemType.Equip)
        {
            Equip equip = item as Equip;
            // Star stones show their level and name; other equipment shows a quality name indexed
            // by the integer value of m_Quality.
            if (Equip.IsStartStone(equip))
            {
                textLB.text = Language.Lang(1000000310, Equip.GetStarStoneLevel(equip), Language.Lang(equip.m_NameId));
            }
            else
            {
                textLB.text = Language.Lang(1570113, Language.Lang(1570114, ConstantManager.Instance.mQulityName[(int)equip.m_Quality], Language.Lang(equip.m_NameId)));
            }
            UIMusic.Instance.PlayUISound(eMusicType.CoinGet);
        }
        else
        {
            // Non-equipment reuses the title label's current text, and its icon background is
            // hidden.
            textLB.text = Language.Lang(1570113, titleLB.text);
            uiItem.bg.gameObject.SetActive(false);

            // Partner fragments play no sound; every other item plays the coin sound.
            if (item.m_ItemType != eItemType.PartnerFragment)
            {
                UIMusic.Instance.PlayUISound(eMusicType.CoinGet);
            }
        }       
    }

    public void OnClick_Ok()
    {
        UIManager.Instance.ClosePanel(ePanelType.ItemShow);
    }

}
