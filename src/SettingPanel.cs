/*
 * Hub of the settings menu: each public method is a button handler that opens another panel, calls
 * the platform module or ends the session. One account type gets the personal-center button and
 * the platform FAQ, while other accounts get the in-game feedback panel instead. LogOut and
 * ReturnRolesPanel reset client state in a fixed order before the login or role panel appears.
 * ShowAnnouncement clears the shared new-announcement flag and hides its marker on the main and
 * settings panels.
 */
using UnityEngine;
using CydaVik;
using rpc;

public class SettingPanel : ViewPanel
{      
    public GameObject m_PersonalCenterBtn;
    public GameObject m_ReturnBtn;

    public GameObject m_AdviceBtn;

    public UISprite newAnnouncement;

    private void Awake()
    {
        // The same account-type check in CustomerCenter chooses the platform FAQ over the feedback
        // panel.
        if (InitGame.instance.accountType == payrpc.EAccountType.EAT_Momo)
            m_PersonalCenterBtn.SetActive(true);
        else
            m_PersonalCenterBtn.SetActive(false);

        // The marker reflects the flag when the panel wakes; ShowAnnouncement hides it later.
        newAnnouncement.gameObject.SetActive(AnnouncementDataManager.instance.hasNew);
    }

    public void GameSet()
    {
        //打开游戏设置面板
        UIManager.Instance.ShowPanel(ePanelType.GameSettingPanel);
    }

    public void AccountInfo()
    {
        UIManager.Instance.ShowPanel(ePanelType.AccountInfoPanel);
    }

    public void MMBa()
    {
        // The platform's JSON reply comes back through OnMMBa.
        GameClient.instance.ntModule.enterPlatformAppBBS(OnMMBa);
    }

    public void CustomerCenter()
    {
        if (InitGame.instance.accountType == payrpc.EAccountType.EAT_Momo)
            GameClient.instance.ntModule.enterPlatformAppFAQ();
        else
        {
            // This panel closes before the feedback panel opens.
            Close();
            UIManager.Instance.ShowPanel(ePanelType.FeedbackPanel); 
        }
    }
    public void IndividualCenter()
    {
        //mm个人中心  
        GameClient.instance.ntModule.enterPlatformApp();
    }

    public void LogOut()
    {
        if (InitGame.instance.UseSDK)
        {
            GameClient.instance.ntModule.logoutPlatform(InitGame.instance.OnLogout);
        }
        else
        {
            CydaVik.UnityNetWork.instance.IsInitiativeDrop = true;

            GameClient.instance.Logout();
            InitGame.instance.ReturnLoginPanel();
            Global.initState = InitState.Init_GameLogin;
        }

        // Runs after either logout path; an open barrage panel is finished.
        BarragePanel panel = UIManager.Instance.GetPanel(ePanelType.BarragePanel) as BarragePanel;
        if (panel != null)
            panel.Finish();
    }

    public void ToRoleList()
    {
        MsgManager.Instance.ShowPopMsg(1570821);
    }

    public void Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.SettingPanel);
    }

    public void OnMMBa(string jsonStr)
    {
        JSONObject jsonObj = new JSONObject(jsonStr);

        // A message appears only for a non-empty ErrorMsgID matching one of the three codes below;
        // any other code, or no code, shows nothing.
        if (jsonObj.keys.Contains("ErrorMsgID") && !string.IsNullOrEmpty(jsonObj["ErrorMsgID"].Value))
        {
            string ErrorMsgID = jsonObj["ErrorMsgID"].Value;
            if ("1000001" == ErrorMsgID)
            {
                MsgBox.Show(Language.Instance.Get(1570814), MsgBox.Null);
            }
            else if ("1000002" == ErrorMsgID)
            {
                MsgBox.Show(Language.Instance.Get(1570815), MsgBox.Null);
            }
            else if ("1000003" == ErrorMsgID)
            {
                MsgBox.Show(Language.Instance.Get(1570816), MsgBox.Null);
            }
        }
    }

    public void ReturnRolesPanel()
    {
        // The session id is cleared to -1 first, then the client goes back to role selection, and
        // game state and init state are reset before the role panel opens.
        Account.instance.mSessionId = -1;
        GameClient.instance.ReturnSelectRoles();
        InitGame.instance.ResetGameState();
        Global.initState = InitState.None;
        UIManager.Instance.ShowPanel(ePanelType.CreateRolePanel);
    }

    public void OpenFAQ()
    {
        FAQPanel.OpenPanel(ePanelType.SettingPanel);
    }

    public void ShowAnnouncement()
    {
        AnnouncementPanel.ShowAnnouncementPanel(true);
        AnnouncementDataManager.instance.hasNew = false;
        MainPanel mainPanel = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
        if (mainPanel != null)
            mainPanel.newAnnouncement.gameObject.SetActive(false);

        // The marker is hidden on the settings panel registered with UIManager, if any, just as
        // for the main panel above.
        SettingPanel settingPanel = UIManager.Instance.GetPanel(ePanelType.SettingPanel) as SettingPanel;
        if (settingPanel != null)
            settingPanel.newAnnouncement.gameObject.SetActive(false);
    }
}
