/*
 * Holds a stack of reward icons and plays them one at a time. Each currency or item reward becomes
 * an icon under itemGrid, scaled to zero and inserted at the front of m_ItemList, so the newest
 * reward plays first. PlayTween scales up the front icon, and when that tween ends a 30-second
 * countdown starts. NextTween, reached through PlayNextTween or through the countdown in Update,
 * destroys that icon and plays the next one, closing the panel once the list is empty. Close
 * raises the static close event before the base close runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using rpc;

public class RewardPopPanel : ViewPanel
{
    /// <summary>
    /// List.Remove matches these entries by their wrapped GameObject, so the same icon must be
    /// passed back to remove it.
    /// </summary>
    public struct PopItem
    {
        public GameObject item;
    }

    /// <summary>
    /// Seconds left before the current icon is advanced automatically; it is reset to RemoveTime
    /// whenever a tween ends or an icon advances.
    /// </summary>
    public float removetime = RemoveTime;

    private PopItem playingItem;

    public List<PopItem> m_ItemList = new List<PopItem>();
    public GameObject itemGrid;
    public ItemGrid grid;
    public Vector3 fromV;
    public Vector3 toV;

    // 注意这一段是自动删除用的
    public const float RemoveTime = 30f;
    public bool countdown = false;

    private bool isPlaying = false;

    private void RemoveReward(PopItem pItem)
    {
        if (m_ItemList.Count == 0) return;

        m_ItemList.Remove(pItem);
        // 销毁item
        DestroyObject(pItem.item, 0.4f);
        // 判断关闭条件
        if (m_ItemList.Count == 0) {
            UIManager.Instance.ClosePanel(ePanelType.RewardPopPanel, 0.5f);
        }
            
    }

    // 外部添加
    public void AddReward(int itemType, int itemId, int itemNum = 1)
    {
        _addReward(itemType,itemId,itemNum);
    }

    private void _addReward(int itemType,int itemId,int itemNum)
    {
        // 如果是货币什么。。。
        if (itemType == (int)eAchievementAwardType.Currency)
        {
            // 货币ID
            CurrencyType type = (CurrencyType)itemId;

            GameObject itemAssets = AchievementRewardManager.Instance.GetItemAssets();
            itemAssets.transform.parent = this.itemGrid.transform;
            itemAssets.transform.localPosition = Vector3.zero;
            // The icon starts at zero scale and gets its size only through its TweenScale.
            itemAssets.transform.localScale = Vector3.zero;
            // 设置图标
            RewardData rd = itemAssets.GetComponent<RewardData>();
            rd.SetCurrencyData(type);
            rd.showNum(itemNum);
            rd.mNum = itemNum;

            PopItem tempItem = new PopItem();
            tempItem.item = itemAssets;
            m_ItemList.Insert(0, tempItem);

            UIMusic.Instance.PlayUISound(eMusicType.PopMailReward);

        }
        
        // 如果是道具什么
        else if( itemType == (int)eAchievementAwardType.Item )
        {
            // 查询数据
            ItemBase itemData = ItemFactory.Instance.GetItemData(itemId);

            // Contract items, and ids with no item data, are left out while partners are shown in
            // automatic mode, so they produce no icon and no sound.
            if (itemData == null || itemData.m_ItemType == eItemType.Contract)
            {
                if (RewardPopManager.Instance.ShowPartnerWithPartnerShowManager)
                {
                    return;
                }
            }
    
            GameObject itemAssets = AchievementRewardManager.Instance.GetItemAssets();
            itemAssets.transform.parent = this.itemGrid.transform;
            itemAssets.transform.localPosition = Vector3.zero;
            itemAssets.transform.localScale = Vector3.zero;
            // 设置图标
            RewardData rd = itemAssets.GetComponent<RewardData>();
            rd.SetItemData(itemId);
            rd.showNum(itemNum);
            rd.mNum = itemNum;

            PopItem tempItem = new PopItem();
            tempItem.item = itemAssets;
            m_ItemList.Insert(0, tempItem);

            UIMusic.Instance.PlayUISound(eMusicType.PopMailReward);

        }
    }

    public void PlayTween()
    {
        // Only the first call starts playback; later icons are advanced by NextTween.
        if (isPlaying)
        {
            return;
        }

        isPlaying = true;

        if (m_ItemList.Count != 0)
        {
            playingItem = m_ItemList[0];
            // EndTween runs when the scale-up finishes and starts the auto-advance countdown
            // instead of advancing at once.
            playingItem.item.GetComponent<TweenScale>().SetOnFinished(new EventDelegate.Callback(EndTween));
            playingItem.item.GetComponent<TweenScale>().PlayForward();
        }
    }

    public void PlayNextTween()
    {
        NextTween();
    }

    private void EndTween()
    {
        removetime = RemoveTime;
        // 自动清理开始倒计时
        countdown = true;
    }

    private void NextTween()
    {
        removetime = RemoveTime;
        countdown = false;

        // An empty list means nothing is on show, so the panel just closes.
        if (m_ItemList.Count == 0) { UIManager.Instance.ClosePanel(ePanelType.RewardPopPanel,0.1f); return; }

        // After this removal, index 0 holds the newest remaining reward, which may have been added
        // while the last one was showing.
        m_ItemList.Remove(playingItem);
        DestroyObject(playingItem.item, 0.1f);
        // 添加声音

        UIMusic.Instance.PlayUISound(eMusicType.PopMailReward);

        if (m_ItemList.Count != 0)
        {
            playingItem = m_ItemList[0];
            playingItem.item.GetComponent<TweenScale>().SetOnFinished(new EventDelegate.Callback(EndTween));
            playingItem.item.GetComponent<TweenScale>().PlayForward();
        }
        else
        {
            UIManager.Instance.ClosePanel(ePanelType.RewardPopPanel, 0.1f);
        }
    }

   
    public override void Open()
    {
        base.Open();
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }


    public override void Close()
    {
        // 成就系统可以开始检查
        if (close != null)
        {
            close();
        }
        
         
         
        base.Close();
    }

    public static event Action close;

#region 自动清理

    public void Update()
    {
        // The countdown runs only between the end of one tween and the next advance; reaching zero
        // advances exactly as a request for the next icon would.
        if (countdown)
        {
            removetime -= Time.deltaTime;

            if (removetime <= 0)
            {
                NextTween();
            }
        }
    }

    #endregion
}
