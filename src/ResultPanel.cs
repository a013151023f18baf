/*
 * Plays the end-of-dungeon reward screen as a timed sequence. OpenPanel hides the battle panel and
 * map, shows this panel and calls init. Each play helper schedules its tweens and timers to start
 * at a given delay and returns how long its part lasts. init adds these lengths into the shared
 * delay field, so parts appear one after another: the title, the win count, an optional record
 * mark, currency rows, item icons and finally the button, after which complete hides Skip and
 * resets the time scale. onClick_Button puts back what OpenPanel hid and leaves the dungeon.
 */
using System.Collections.Generic;
using rpc;
using UnityEngine;

public class ResultPanel : ViewPanel
{
    /// <summary>
    /// Static so that OpenPanel can store them before the panel instance exists; onClick_Button
    /// reads them to restore the battle panel and the map.
    /// </summary>
    private static ePanelType backPanelType;
    private static GameObject backMap;
    public GameObject TimerObject;
    public UILabel PassesTitle;
    public UILabel PassesTitle1;
    public UILabel Pasees;

    public GameObject HistoryMark;

    public GameObject Skip;

    public GameObject ShowLayer;

    public UIButton Button;

    /// <summary>
    /// Running total, in seconds, of the schedule built by init. onClick_Skip also uses it as a
    /// time scale.
    /// </summary>
    private float delay = 0;

    /// <summary>
    /// The back panel and the map must be saved before they are hidden. init can only run once
    /// ShowPanel has returned the instance.
    /// </summary>
    public static void OpenPanel(s2c_player_dungeon_rewards_info info)
    {
        backPanelType = ePanelType.BattlePanel;
        backMap = SceneManager.instance.scene.map.gameObject;
        UIManager.Instance.SetPanelActive(backPanelType, false);
        Util.HideGameObject(backMap);
        var panel = UIManager.Instance.ShowPanel(ePanelType.ResultPanel, 0) as ResultPanel;
        panel.init(info);
        UIMusic.Instance.PlayUISound(eMusicType.WuJinResult);
    }

    void Awake()
    {
        PassesTitle.text = Language.Lang(1570723);
        PassesTitle1.text = Language.Lang(1000000981);
    }

    /// <summary>
    /// Sums Num over entries that share both type and Id, for example Item 5 x2 plus Item 5 x3
    /// gives one Item 5 x5. The first object seen for a key keeps the total, so that object in the
    /// input list is changed as well.
    /// </summary>
    public static List<RewardObject> MergeRewardList(List<RewardObject> rewardList)
    {
        var rewardDict = new Dictionary<string, RewardObject>();
        RewardObject reward;
        string key;
        for (int i = 0; i < rewardList.Count; ++i)
        {
            reward = rewardList[i];
            key = reward.RewardType + "_" + reward.Id;
            if (rewardDict.ContainsKey(key))
                rewardDict[key].Num += reward.Num;
            else
                rewardDict.Add(key, reward);
        }

        var result = new List<RewardObject>();
        result.AddRange(rewardDict.Values);
        return result;
    }

    /// <summary>
    /// A zero-length alpha tween to 0 makes the object invisible at once while it stays active.
    /// </summary>
    private void hideGo(GameObject go)
    {
        MyTween.BeginAlpha(go, 0, 0, 0, TimerObject);
    }

    private void changeParent(GameObject go, GameObject parent, float delay = 0)
    {
        MyTimer.SetTimeout(TimerObject, delay, delegate(object param)
        {
            go.transform.parent = parent.transform;
        }, null);
    }

    /// <summary>
    /// Makes the object invisible, then shows it at delay and scales it to 1.6x over half the
    /// duration, then back to its original scale over 0.3 of the duration. With 0.3 it grows for
    /// 0.15s and shrinks for 0.09s, yet it returns the full 0.3.
    /// </summary>
    private float playStamp(GameObject go, float delay, float duration = 0.3f)
    {
        float totalDelay = 0;

        Vector3 originScale = go.transform.localScale;
        MyTween.BeginAlpha(go, 0, 0, 0, TimerObject);
        MyTimer.SetTimeout(TimerObject, delay + totalDelay, Util.ShowGameObject,
            go);
        MyTween.BeginAlpha(go, 0, 1, delay + totalDelay, TimerObject);
        MyTween.BeginScale(go, duration * 0.5f, originScale * 1.6f,
            delay + totalDelay, TimerObject);
        totalDelay += duration * 0.5f;
        MyTween.BeginScale(go, duration * 0.3f, originScale * 1f,
            delay + totalDelay, TimerObject);
        totalDelay += duration * 0.3f;
        return duration;
    }

    /// <summary>
    /// The label starts empty and counts up to number over 0.5s from delay. The return value is
    /// that fixed 0.5.
    /// </summary>
    private float rollNumber(UILabel label, int number, float delay)
    {
        var duration = 0.5f;
        label.text = string.Empty;
        MyTween.BeginNumber(label, duration, number, delay, TimerObject);
        return duration;
    }


    public UIScrollView CurrencyScroll;
    public GameObject CurrencyCollider;
    public GameObject CurrencyCell;

    /// <summary>
    /// Holds the rows created by playCurrency in creation order. init relies on index 0 being the
    /// experience row.
    /// </summary>
    private List<GameObject> currencyGoList = new List<GameObject>();

    /// <summary>
    /// Clones the template row under the same parent, 80 units lower per index, so index 2 sits at
    /// y -160. The underline fade is not added to the returned time. Without scrolling a row
    /// returns 0.3 + 0.3 + 0.5 = 1.1s.
    /// </summary>
    private float playCurrency(string spriteName, int number, int index,
        float delay)
    {
        var go = Instantiate(CurrencyCell) as GameObject;
        go.transform.parent = CurrencyCell.transform.parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, index * -80, 0);
        currencyGoList.Add(go);
        var icon = Util.getChildren(go, "Icon")
            .GetComponent<UISprite>();
        var numberText = Util.getChildren(go, "Number")
            .GetComponent<UILabel>();
        var connector = Util.getChildren(go, "Connector")
            .GetComponent<UILabel>();
        var line = Util.getChildren(go, "Underline")
            .GetComponent<UISprite>();
        icon.spriteName = spriteName;
        var totalDelay = 0f;
        // From the sixth row on, the list first scrolls up by one row height. This adds 0.25s, so
        // such a row returns 1.35s.
        if (index >= 5)
        {
            var scrollDuration = 0.2f;
            MyTween.BeginScroll(CurrencyScroll,
                scrollDuration, new Vector3(0, 80),
                delay, TimerObject);
            totalDelay += scrollDuration + 0.05f;
        }
        hideGo(line.gameObject);
        MyTween.BeginAlpha(line.gameObject, 0.2f, 1,
            delay + totalDelay, TimerObject);
        totalDelay += playStamp(icon.gameObject, delay + totalDelay, 0.3f);
        totalDelay += playStamp(connector.gameObject, delay + totalDelay, 0.3f);
        totalDelay += rollNumber(numberText, number, delay + totalDelay);
        return totalDelay;
    }

    public UIScrollView PropScroll;
    public GameObject PropCollider;
    public GameObject PropCell;
    public GameObject PropEffect;
    public UILabel PropTitle;

    /// <summary>
    /// Lays out icons in four columns, 130 wide and 128 tall, so index 5 lands at (130, -128). A
    /// cloned effect pops in over 0.2s with a sound. At 0.3s the real icon shows and the effect
    /// fades for 0.1s, then the effect is destroyed. Each icon returns 0.4s.
    /// </summary>
    private float playProp(int propId, int index, float delay)
    {
        var go = InfiniteResultPanel.createPropIcon(propId, Account.instance.mPlayer.getMainRole());
        go.transform.parent = PropCell.transform.parent;
        go.transform.localScale = Vector3.one * 0.95f;
        go.transform.localPosition = new Vector3(index % 4 * 130, index / 4 * -128, 0);
        var totalDelay = 0f;
        // Scrolls by one row only when a new row starts past the fourth, that is at indexes 16, 20
        // and so on. Such an icon returns 0.65s.
        if (index >= 16 && index % 4 == 0)
        {
            var scrollDuration = 0.2f;
            MyTween.BeginScroll(PropScroll,
                scrollDuration, new Vector3(0, 134f),
                delay, TimerObject);
            totalDelay += scrollDuration + 0.05f;
        }
        var effect = Util.CloneGameObject(PropEffect);
        effect.transform.parent = PropEffect.transform.parent;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = go.transform.localPosition;
        Util.HideGameObject(go);

        MyTween.BeginAlpha(effect, 0, 0, 0, TimerObject);
        MyTween.BeginScale(effect, 0, Vector3.zero, 0, TimerObject);

        MyTween.BeginAlpha(effect, 0.2f, 1, delay + totalDelay,
            TimerObject);
        MyTween.BeginScale(effect, 0.2f, Vector3.one, delay + totalDelay,
            TimerObject);

        MyTimer.SetTimeout(gameObject, delay + totalDelay,
            delegate(object param) { UIMusic.Instance.PlayUISound(eMusicType.WuJinResultPlayProp); }, null);
        totalDelay += 0.3f;
        MyTimer.SetTimeout(TimerObject, delay + totalDelay, Util.ShowGameObject,
            go);
        MyTween.BeginAlpha(effect, 0.1f, 0, delay + totalDelay, TimerObject);
        totalDelay += 0.1f;
        MyTimer.SetTimeout(TimerObject, delay + totalDelay,
            Util.ConstructOneObjectCallback<GameObject>(Destroy), effect);
        return totalDelay;
    }

    private void init(s2c_player_dungeon_rewards_info info)
    {
        delay += playStamp(PassesTitle.gameObject, delay, 0.3f);

        delay += rollNumber(Pasees, info.playerWinTimes, delay);
        bool newMaxWave = false;
        // A new record is checked only in Infinite mode with a non-zero id, against the best wave
        // stored for that id.
        if (BattlePanel.battleType == Game2D.MapScaleType.Infinite && InfinitePanel.InfiniteId != 0)
        {
            newMaxWave = info.playerWinTimes > InfiniteSelectPanel.GetWinWave(InfinitePanel.InfiniteId);
        }
        // Always hidden first, so the mark stays invisible unless it is stamped.
        hideGo(HistoryMark);
        if (newMaxWave)
        {
            delay += playStamp(HistoryMark, delay, 0.3f);
        }

        int currencyIndex = 0;
        List<RewardObject> rewardList = new List<RewardObject>();
        rewardList.AddRange(info.player_rewards);
        rewardList.AddRange(info.progressRewards);
        // Merging first means each reward type and Id pair is played once, with its summed amount.
        rewardList = MergeRewardList(rewardList);
        RewardObject reward;
        // Only the first experience reward gets a row, because of the break. Since it is the first
        // row created, currencyGoList[0] is its row, and its icon is resized and moved 8 units
        // down.
        for (int i = 0; i < rewardList.Count; ++i)
        {
            reward = rewardList[i];
            if (reward.RewardType == ERewardType.ERewardType_Experience)
            {
                delay += playCurrency("UI_labyrinth_icon_exp", reward.Num,
                    currencyIndex++, delay);
                var icon = Util.getChildren(currencyGoList[0], "Icon")
                    .GetComponent<UISprite>();
                icon.SetDimensions(72, 36);
                icon.transform.localPosition += new Vector3(0, -8, 0);
                break;
            }
        }
        // Adds one row per money reward, after experience. The icon comes from the currency table,
        // using the reward Id as a CurrencyType.
        for (int i = 0; i < rewardList.Count; ++i)
        {
            reward = rewardList[i];
            if (reward.RewardType == ERewardType.ERewardType_Money)
            {
                delay += playCurrency(
                    ConstantManager.Instance.mCurrencyIcon[(CurrencyType)reward.Id],
                    reward.Num, currencyIndex++, delay);
            }
        }
        // The template is hidden only after all clones are made. The collider shows at the end of
        // the schedule only when there are more than five rows, the case where scrolling took
        // place.
        CurrencyCell.SetActive(false);
        Util.HideGameObject(CurrencyCollider);
        if (currencyIndex > 5)
        {
            MyTimer.SetTimeout(TimerObject, delay, Util.ShowGameObject,
                CurrencyCollider);
        }

        int rewardIndex = 0;
        Util.HideGameObject(PropTitle.gameObject);
        for (int i = 0; i < rewardList.Count; ++i)
        {
            reward = rewardList[i];
            if (reward.RewardType == ERewardType.ERewardType_Item)
            {
                // Shows one icon per unit, so Num 3 gives three icons. The title is stamped only
                // before the first icon.
                for (int j = 0; j < reward.Num; ++j)
                {
                    if (rewardIndex == 0)
                        delay += playStamp(PropTitle.gameObject, delay, 0.3f);
                    delay += playProp(reward.Id, rewardIndex++, delay);
                }
            }
        }
        PropTitle.text = Language.Lang(1570278, string.Empty);
        PropCell.SetActive(false);
        PropEffect.SetActive(false);
        Util.HideGameObject(PropCollider);
        // The collider shows at the end only when there are more than 16 icons, the case where
        // scrolling took place.
        if (rewardIndex > 16)
        {
            MyTimer.SetTimeout(TimerObject, delay, Util.ShowGameObject,
                PropCollider);
        }
        // The button comes last. complete runs once its stamp has finished.
        delay += playStamp(Button.gameObject, delay, 0.3f);
        MyTimer.SetTimeout(TimerObject, delay, complete, null);
    }

    private void complete(object param)
    {
        Util.HideGameObject(Skip);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Sets Time.timeScale to the whole-second part of the full schedule length, for example 7.8
    /// becomes 7. complete sets it back to 1.
    /// </summary>
    public void onClick_Skip()
    {
        Time.timeScale = (int)delay;
    }

    /// <summary>
    /// Restores the panel and map that OpenPanel hid, leaves the dungeon, and then closes this
    /// panel.
    /// </summary>
    public void onClick_Button()
    {
        UIManager.Instance.SetPanelActive(backPanelType, true);
        Util.ShowGameObject(backMap);
        DungeonManager.instance.Leave();
        DungeonManager.instance.DoDungeonAction();
        UIManager.Instance.ClosePanel(ePanelType.ResultPanel);
    }
}
