/*
 * Drives one slot on the role selection screen, switching it between an existing role, an open
 * slot, a priced locked slot, an unlock prompt and a role being created. Each display method
 * writes its state both to the instance field and to the static State, so State reflects whichever
 * slot was set last. The two SetMainText overloads switch between the name label showing a level
 * and the create label showing text.
 */
using UnityEngine;

public class Characterinfo : MonoBehaviour
{
    public rpc.LoginRetRoleInfo _RoleInfo = new rpc.LoginRetRoleInfo();
    /// <summary>
    /// Shared by every slot; the most recent display call wins.
    /// </summary>
    public static CreateRoleState State;
    public CreateRoleState m_CRState;
    public rpc.ERoleJob m_index;
    public UILabel m_pricelabel;
    public UILabel m_namelabel;
    public UISprite m_BoradSprite;
    public UISprite m_unBoradSprite;
    public UIBtnNewPressed m_button;
    public int roleListIndex;
    private LoginConfigData _LoginConfigDate;
    public GameObject m_gem;

    // 创建角色文字
    public UILabel createRoleLabel;

    /// <summary>
    /// Stores the role, shows "Lv." plus its level and the job icon, and records the slot's list
    /// index.
    /// </summary>
    public void UpdateData(rpc.LoginRetRoleInfo info, int index)
    {
        m_CRState = CreateRoleState.CRS_Completed;
        State = CreateRoleState.CRS_Completed;
        m_pricelabel.text = string.Empty;
        SetMainText(info.level);
        m_index = info.job;
        _RoleInfo = info;
        SetButton(m_index);
        roleListIndex = index;
        m_gem.SetActive(false);
    }

    public void DisplayOpen()
    {
        m_CRState = CreateRoleState.CRS_ToCreate;
        State = CreateRoleState.CRS_ToCreate;
        m_pricelabel.text = string.Empty;
        SetMainText(Language.Lang(1570266));
        SetSprite(0);
        m_gem.SetActive(false);
    }
    /// <summary>
    /// The price and gem icon appear only when createRoleNeedGoldMoney is above 0.
    /// </summary>
    public void DisplayUnOpen()
    {

        m_CRState = CreateRoleState.CRS_NotCreate;
        State = CreateRoleState.CRS_NotCreate;
        SetMainText(Language.Lang(1570267));
        SetSprite(1);
        if (GlobalConfig.Instance.createRoleNeedGoldMoney > 0)
        {
            m_pricelabel.text = string.Format("{0}", GlobalConfig.Instance.createRoleNeedGoldMoney);

            m_gem.SetActive(true);
        }
        else
        {
            m_pricelabel.text = string.Empty;
            m_gem.SetActive(false);

        }
    }
    public void DisplayUnLock()
    {

        m_CRState = CreateRoleState.CRS_UnLock;
        State = CreateRoleState.CRS_UnLock;
        m_pricelabel.text = string.Empty;
        SetMainText(Language.Lang(1570383, Language.Lang(1570384)));
        SetSprite(1);
        m_gem.SetActive(false);

    }

    /// <summary>
    /// Sets both board sprites to the plain slot sprite.
    /// </summary>
    public void SetSprite(int index)
    {
        m_BoradSprite.spriteName = "UI_character_button_slot_0";
        m_unBoradSprite.spriteName = "UI_character_button_slot_0";
    }

    /// <summary>
    /// Uses the first icon for the job on both sprites, so the job must be a key in mRoleIcon.
    /// </summary>
    public void SetButton(rpc.ERoleJob index)
    {
        string[] sprites = ConstantManager.Instance.mRoleIcon[index];
        m_BoradSprite.spriteName = sprites[0];
        m_unBoradSprite.spriteName = sprites[0];
    }

    /// <summary>
    /// Looks up login config by the job's integer value and shows that job's name.
    /// </summary>
    public void DisplayInitRole(rpc.ERoleJob job)
    {
        int keyId = (int)job;
        _LoginConfigDate = LoginConfigCache.instance.GetLoginConfigData(keyId);
        m_CRState = CreateRoleState.CRS_Creating;
        State = CreateRoleState.CRS_Creating;
        m_pricelabel.text = string.Empty;
        SetMainText(Language.Lang(_LoginConfigDate.m_JobId));
        m_index = job;
        SetButton(job);
        m_gem.SetActive(false);
    }

    /// <summary>
    /// Resets the stored role to level 1, an empty name and the given job, without changing the
    /// display.
    /// </summary>
    public void initRoleInfo(int job)
    {
        _RoleInfo.level = 1;
        _RoleInfo.name = "";
        _RoleInfo.job = (rpc.ERoleJob)job;
    }

    //读取角色的数据
    public rpc.ERoleJob m_job
    {
        get { return _RoleInfo.job; }
    }
    /// <summary>
    /// These accessors read _RoleInfo, so they reflect the last UpdateData or initRoleInfo.
    /// </summary>
    public string m_name { get { return _RoleInfo.name; } }
    public long m_playerguid { get { return _RoleInfo.guid; } }
    private void SetMainText(string text)
    {
        m_namelabel.gameObject.SetActive(false);
        createRoleLabel.gameObject.SetActive(true);
        createRoleLabel.text = text;
    }

    /// <summary>
    /// Example: level 12 shows "Lv.12".
    /// </summary>
    private void SetMainText(int level)
    {
        createRoleLabel.gameObject.SetActive(false);
        m_namelabel.gameObject.SetActive(true);
        m_namelabel.text = "Lv." + level;
    }

}
