/*
 * Binds paired on and off toggles to the five stored game settings and applies each change at
 * once. Start loads the saved values and sets both toggles of each pair from them. Each Set method
 * reads only the On toggle, writes 1 or 0 into SettingData and saves it to PlayerPrefs. For music
 * and sound it also pushes the value into InitGame's audio flags. Logging out goes through the
 * platform SDK when one is in use; otherwise the client logs out directly and returns to the login
 * screen.
 */
using UnityEngine;
using CydaVik;

public class GameSettingPanel : ViewPanel
{
    public ClipPanelPlugin plugin;

    public UIToggle mMusicOnToggle;
    public UIToggle mMusicOutToggle;

    public UIToggle mSoundOnToggle;
    public UIToggle mSoundOutToggle;

    public UIToggle mSkillShowOnToggle;
    public UIToggle mSkillShowOutToggle;

    public UIToggle mSkillDialogOnToggle;
    public UIToggle mSkillDialogOutToggle;

    public UIToggle mShowFashionOnToggle;
    public UIToggle mShowFashionOutToggle;

    void Start()
    {
        plugin.needReposition = true;
        // Load must run before SetToggleState, which reads the loaded values; on first run Load
        // writes defaults taken from the current audio flags.
        SettingData.Instance.Load();
        SetToggleState();
    }

    public void Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.GameSettingPanel);
    }

    public void SetToggleState()
    {
        // Each pair comes from one stored value: 1 turns on the On toggle and 0 the Out toggle,
        // while any other value leaves both off.
        mMusicOnToggle.value = SettingData.Instance.status.music == 1;
        mMusicOutToggle.value = SettingData.Instance.status.music == 0;
        mSoundOnToggle.value = SettingData.Instance.status.sound == 1;
        mSoundOutToggle.value = SettingData.Instance.status.sound == 0;
        mSkillShowOnToggle.value = SettingData.Instance.status.skillshow == 1;
        mSkillShowOutToggle.value = SettingData.Instance.status.skillshow == 0;
        mSkillDialogOnToggle.value = SettingData.Instance.status.skilldialog == 1;
        mSkillDialogOutToggle.value = SettingData.Instance.status.skilldialog == 0;
        mShowFashionOnToggle.value = SettingData.Instance.status.showfashion == 1;
        mShowFashionOutToggle.value = SettingData.Instance.status.showfashion == 0;
    }

    public void SetMusic()
    {
        // Only the On toggle decides the stored value; the state of the Out toggle is never read.
        SettingData.Instance.status.music = mMusicOnToggle.value ? 1 : 0;
        SettingData.Instance.Save();
        InitGame.instance.OpenBGM = (SettingData.Instance.status.music == 1);
        if (InitGame.instance.OpenBGM)
        {
            // The saved track restarts only when nothing is playing, so turning music on during
            // playback does not restart the track.
            if (!MusicManager.Instance.BGM_Player.isPlaying)
                MusicManager.Instance.PlayBGM(MusicManager.Instance.saveBGM_Name, true);
        }
        else
        {
            MusicManager.Instance.StopBGM();
        }
    }

    public void SetSound()
    {
        SettingData.Instance.status.sound = mSoundOnToggle.value ? 1 : 0;
        SettingData.Instance.Save();
        InitGame.instance.OpenSE = (SettingData.Instance.status.sound == 1);
        // Voice follows the sound setting; it has no option of its own here.
        InitGame.instance.OpenVoice = InitGame.instance.OpenSE;
    }

    public void SetSkillShow()
    {
        SettingData.Instance.status.skillshow = mSkillShowOnToggle.value ? 1 : 0;
        SettingData.Instance.Save();
    }

    public void SetSkillDialog()
    {
        SettingData.Instance.status.skilldialog = mSkillDialogOnToggle.value ? 1 : 0;
        SettingData.Instance.Save();
    }

    public void SetShowFashion()
    {
        SettingData.Instance.status.showfashion = mShowFashionOnToggle.value ? 1 : 0;
        SettingData.Instance.Save();
    }

    public void ToRoleList()
    {
        MsgManager.Instance.ShowPopMsg (1570821);
    }

    public void LogOut()
    {
        if (InitGame.instance.UseSDK)
        {        
            GameClient.instance.ntModule.logoutPlatform(InitGame.instance.OnLogout);
        }
        else
        {
            // Set before Logout so the network layer sees this disconnect flagged when the
            // connection drops.
            UnityNetWork.instance.IsInitiativeDrop = true;

            GameClient.instance.Logout();
            InitGame.instance.ReturnLoginPanel();          
            Global.initState = InitState.Init_GameLogin;
        }
    }
}
