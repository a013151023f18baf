/*
 * Controls the snowman activity icon on the main UI. It listens to account task value pushes from
 * Awake until OnDestroy, so updates arrive even while the icon is disabled. An activity-open push
 * passes the icon to SnowmanManager.SetMainPanelIcon, and a new or final-awards push refreshes the
 * marker. Enabling the icon repeats both refreshes, and clicking it opens the snowman panel once
 * the main role passes the level check.
 */
using UnityEngine;

public class SnowmanEntrance : MonoBehaviour
{
    struct TalkInfo
    {
        public float time;
        public int langId;

        public TalkInfo(float time, int langId)
        {
            this.time = time;
            this.langId = langId;
        }
    }

    public GameObject newSnowman;

    public GameObject New()
    {
        // Loads the Snowman prefab from the main UI folder synchronously and returns it.
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ComponentsForUI/Main", "Snowman");
    }

    void OnHandleS2C(int group, int id, int value)
    {
        if (group != TaskData.eCategoryType.SNOWMAN)
        {
            return;
        }

        // Guards against a push that arrives after the object is destroyed.
        if (!gameObject)
        {
            return;
        }

        if (id == TaskData.eValueId.SNOWMAN_ACTIVITY_OPEN)
        {
            SnowmanManager.instance.SetMainPanelIcon(gameObject);
            return;
        }

        if (id == TaskData.eValueId.SNOWMAN_NEW ||
            id == TaskData.eValueId.SNOWMAN_FINAL_AWARDS)
        {
            SetNewIcon();
        }
    }

    void OnClick()
    {
        // Roles below level 1 get a message instead of the panel.
        if (Account.instance.mPlayer.getMainRole().mLevel < 1)
        {
            MsgBox.Show(Language.Lang(1000000439), new OneParamCallback<string>(MsgBox.Null));
            return;
        }
        SnowmanPanel.OpenPanel(ePanelType.MainPanel);
    }

    /// <summary>
    /// Run from the component's context menu to wire newSnowman and the icon's click handler.
    /// </summary>
    [ContextMenu("MyReset")]
    void MyReset()
    {
        newSnowman = transform.Find("new").gameObject;

        UIButton btn = transform.FindComponent<UIButton>("Icon");
        EventDelegate.Set(btn.onClick, OnClick);
    }

    void Awake()
    {
        AccountTaskValue.onHandleS2C += OnHandleS2C;
    }

    void OnEnable()
    {
        SnowmanManager.instance.SetMainPanelIcon(gameObject);
        SetNewIcon();
    }

    void OnDestroy()
    {
        AccountTaskValue.onHandleS2C -= OnHandleS2C;
    }

    private void SetNewIcon()
    {
        if (!newSnowman)
        {
            return;
        }

        int newValue = AccountTaskValue.GetInstance().GetTaskValue(
              TaskData.eCategoryType.SNOWMAN,
              TaskData.eValueId.SNOWMAN_NEW);
        int finalAwardsValue = AccountTaskValue.GetInstance().GetTaskValue(
                TaskData.eCategoryType.SNOWMAN,
                TaskData.eValueId.SNOWMAN_FINAL_AWARDS);
        // The marker shows when either the new flag or the final-awards flag equals 1; any other
        // value hides it.
        if (newValue == 1 || finalAwardsValue == 1)
        {
            newSnowman.SetActive(true);
        }
        else
        {
            newSnowman.SetActive(false);
        }
    }
}
