/*
 * Daily sign-in board. Start asks the protocol manager for the sign-in items, and init builds one
 * UIItemSignup per item in a five-column grid while counting those already claimed.
 * UpdateUIItemSignup, given a sign-in data id, marks that cell, writes the result text and clears
 * the main panel's check-in marker. The result text reads X2 if any VIP level at or below the
 * player's own doubles that day. UIItemSignup.TweenEnd then calls SignupCallback, which shows the
 * reward popup half a second later. The static Instance points to the last panel that woke.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignupPanel : ViewPanel
{
    public UILabel signupCountLabel;
    public Transform tsfGrid;
    public GameObject goResult;
    public UITexture iconItem;
    public UITexture iconDebris;
    public UITexture iconDebrisBg;
    public UITexture iconDebrisBox;
    public UITexture iconDebrisFragment;
    public UILabel signupResult;

    private SignupData curSignupData;

    private int signupCount;
    private int cols = 5;
    private int spacing = 5;
    private List<UIItemSignup> signupItemList = new List<UIItemSignup>();
    public ClipPanelPlugin clipPanelPlugin;

    public static SignupPanel Instance;

    protected virtual void OnEnable()
    {
        // Listens for activity changes only when the activity list panel is active at enable time.
        if (UIManager.Instance.GetPanelActive(ePanelType.ActivityListPanel))
        {
            ActivityListPanel.onModified += OnModified;
        }
    }

    protected virtual void OnDisable()
    {
        if (UIManager.Instance.GetPanelActive(ePanelType.ActivityListPanel))
        {
            ActivityListPanel.onModified -= OnModified;
        }
    }

    protected virtual void OnModified(UIItemActivity data)
    {
        data.ShowNewIcon(false);
        // Clears the activity's new marker and records task progress under the key data.id + 1.
        AccountTaskValue.GetInstance().SetTaskValue(TaskCycleType.Activity, data.id + 1, 1, true);
    }


    void Awake()
    {
        // The result popup starts hidden with no textures, so only a reward from this session can
        // show.
        goResult.SetActive(false);
        iconItem.mainTexture = null;
        iconDebris.mainTexture = null;
        iconDebrisBg.mainTexture = null;
        iconDebrisBox.mainTexture = null;
        iconDebrisFragment.mainTexture = null;
        Instance = this;
    }

    void Start()
    {
        SignupProtocolManager.Instance.GetSignInItem();
    }

    void Update()
    {
        // While a guide runs, its elements are cleared every frame this panel is open; OnDestroy
        // then advances the guide.
        if (GuidManager.Instance.IsDoingGuide)
        {
            GuidManager.Instance.ClearAll();
        }
    }

    void OnDestroy()
    {
        if (GuidManager.Instance.IsDoingGuide)
        {
            GuidManager.Instance.FlashStep();
        }
    }

    public void init(rpc.S2C_GetSignInItem signInMsg)
    {
        signupItemList.Clear();
        GameObject itemPrefab = null;
        UIItemSignup item = null;
        // The claimed count is rebuilt from the message's mIsGet flags.
        signupCount = 0;
        for (int i = 0; i < signInMsg.mItemList.Count; i++)
        {
            itemPrefab = UIItemSignup.New();
            item = itemPrefab.GetComponent<UIItemSignup>();
            itemPrefab.transform.parent = tsfGrid;
            // Cells are 116 by 112 plus 5 spacing and are placed left to right, then down: index 7
            // is column 2, row 1, at (242, -117, 0).
            itemPrefab.transform.localPosition = new Vector3((i % cols) * (116 + spacing), -(i / cols) * (112 + spacing), 0);
            itemPrefab.transform.localScale = Vector3.one;
            // The server day lets the cell find today's claimable item, and the callback is what
            // the cell calls from TweenEnd.
            item.init(signInMsg.mItemList[i], signInMsg.mDay, SignupCallback);
            signupItemList.Add(item);
            if (signInMsg.mItemList[i].mIsGet)
                signupCount++;
        }
        updateSignupCountLabel();
        clipPanelPlugin.needReposition = true;
    }

    public void UpdateUIItemSignup(int signDataId)
    {
        foreach (UIItemSignup item in signupItemList)
        {
            if (item.SignupData.Id == signDataId)
            {
                item.showCheckIcon();
                curSignupData = item.SignupData;
                bool isDouble = false;
                VipData[] allVipData = VipConfig.Instance.GetAllVipData();
                // A day is doubled if any VIP level up to the player's own lists it; at VIP 3, a
                // day listed for VIP 2 doubles, but one listed only for VIP 5 does not.
                for (int i = 0; i != allVipData.Length; ++i)
                {
                    VipData v = allVipData[i];
                    if (v.level <= Account.instance.VipInfo.VipLevel && v.signInDoubleGiftDays.Contains(curSignupData.Day))
                    {
                        isDouble = true;
                        break;
                    }
                }
                if (isDouble)
                    signupResult.text = Language.Lang(1570430, (Language.Lang(item.SignupData.ItemData.m_NameId) + " X2"));
                else
                    signupResult.text = Language.Lang(1570430, (Language.Lang(item.SignupData.ItemData.m_NameId)));
                signupCount++;
                updateSignupCountLabel();
                // Clears the static flag and, when a main panel exists, its check-in icon.
                MainPanel.NewCheckIn = false;
                if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                    (UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel).NewCheckInIcon = false;
                // Stops at the first cell with a matching id.
                break;
            }
        }
    }

    private void SignupCallback()
    {
        // A null curSignupData means no claim has been recorded yet, so no popup is scheduled.
        if (curSignupData != null && curSignupData.ItemData.m_ItemType != eItemType.Contract)//“契约”类型单独特殊处理
        {
            this.Invoke("ShowResult", 0.5f);
        }
    }

    private void ShowResult()
    {
        ShowResult(curSignupData);
    }

    private void updateSignupCountLabel()
    {
        // The count goes in as a colored format argument inside the localized text.
        signupCountLabel.text = "[3E3122]" + Language.Lang(1570428, "[FC3F00]" + signupCount + "[-]") + "[-]";
    }

    public void ShowPetResult()
    {
        // At or above the pet limit, a message box is shown with Delegate_GotoPartnerPanel as its
        // callback, and the pet is not shown.
        if (Account.instance.mPlayer.mPetNum >= GlobalConfig.Instance.maxPetNum)
        {
            MsgBox.Show(1570436, MsgBox.Null, Delegate_GotoPartnerPanel);
            return;
        }
        this.Invoke("ShowPet", 1.2f);
    }

    private void Delegate_GotoPartnerPanel(string result)
    {
        // Opens the partner panel, then closes both the sign-in and main panels.
        PartnerPanel.OpenPanel(ePanelType.UnknownPanel);
        UIManager.Instance.ClosePanel(ePanelType.SignupPanel);
        UIManager.Instance.ClosePanel(ePanelType.MainPanel);
    }

    private void ShowPet()
    {
        SyviZo.PartnerShowManager.Instance.showPartnerShowInfo(null, true);
        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            (UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel).newPartner.gameObject.SetActive(true);
    }

    private void ShowResult(SignupData siData)
    {
        // A partner fragment builds its picture from four layered textures, and two of the paths
        // end in the quality number: quality 3 gives Texture/Common/UI_common_kuang3. Other items
        // use one icon.
        if (siData.ItemData.m_ItemType == eItemType.PartnerFragment)
        {
            iconDebris.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + siData.ItemData.m_AssetName) as Texture;
            iconDebrisBg.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuangg" + (int)siData.ItemData.m_Quality) as Texture;
            iconDebrisBox.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuang" + (int)siData.ItemData.m_Quality) as Texture;
            iconDebrisFragment.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_Common_Fragment") as Texture;
        }
        else
        {
            iconItem.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + siData.ItemData.m_AssetName) as Texture;
        }

        // The popup stays visible until OnClick_CloseNoticeResult hides it.
        goResult.SetActive(true);
    }

    private void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.SignupPanel);
    }

    public void OnClick_CloseNoticeResult()
    {
        goResult.SetActive(false);
    }
}
