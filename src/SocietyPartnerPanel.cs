/*
 * The society partner panel. Opening it shows the panel and requests the partner list. Closing it
 * hides the panel and calls the stored callback with true to restore the caller's view. roleinfo
 * lists the player's own pets for publishing or recall, and societypartner lists the published
 * partners once SocietyPartnerData refreshes. The batch action publishes each chosen role and
 * plays the revive voice of one chosen role picked at random.
 */
using UnityEngine;

public class SocietyPartnerPanel : ViewPanel {

    public SocietyPartnerView roleinfo;

    public SocietyPartnerItemView societypartner;

    public UILabel partner_list;

    public UILabel tips;

    public GameObject Leveling;

    /// <summary>
    /// Kept static so the callback passed to OpenPanel is still there when OnClose_Click runs. A
    /// null callback is replaced with the default so the call never dereferences null.
    /// </summary>
    static OneParamCallback<bool> setActiveCallback = Util.DefaultOneParamCallback;

    public static void OpenPanel(OneParamCallback<bool> callback)
    {
        setActiveCallback = callback == null ? Util.DefaultOneParamCallback : callback;
        // The caller is told false before this panel is shown, and OnClose_Click later passes
        // true.
        setActiveCallback(false);
        UIManager.Instance.ShowPanel(ePanelType.SocietyPartnerPanel, 0);
        SocietyPartnerCall.Instance.SocietyGetSocietyPartner();
    }

    public void OnClose_Click()
    {
        UIManager.Instance.ClosePanel(ePanelType.SocietyPartnerPanel);
        setActiveCallback(true);
        SocietyPanel.SetNoticeCallBackPartner(false);
    }

    void Start()
    {
    }

    void Update()
    {

    }

    public override void Open()
    {
        base.Open();
        SocietyPanel.SetNoticeCallBackPartner(false);
        roleinfo.initTableViewRoles();
        SocietyPartnerCall.Instance.SocietyGetSocietyPartner();
    }

    private void setPanelActive(bool flag)
    {
        UIManager.Instance.SetPanelActive(ePanelType.SocietyPartnerPanel, flag);
    }

    public void OnLeveling_Click()
    {
        // setPanelActive is passed in so the leveling panel can hide and restore this panel.
        PartnerLevelingPanel.OpenPanel(setPanelActive);
    }

    public void setLalbel()
    {
        partner_list.text = Language.Lang(1571002, new object[] { SocietyPartnerData.Instance.number });
        tips.text = Language.Lang(1571020);
    }

    public void OnLevelingOrUndertake_Click()
    {
        
        System.Collections.Generic.List<int> roles = roleinfo.GetchooseRolesIndex();
        // With no roles chosen, a popup is shown and nothing is sent.
        if (roles.Count <= 0)
        {
            MsgPopPanel.PopMsg(1570779);
            return;
        }

        foreach (int value in roles) {
            Role role= Account.instance.mPlayer.getRoleByIdx(value);
            // Each chosen role is published through PartnerLevelingControl, not
            // SocietyPartnerCall.
            PartnerLevelingControl.Instance.SocietyPublishPartner(role.mGUID);
        }
        // Random.Range with int arguments excludes the maximum, so num is between 0 and
        // roles.Count-1.
        int num = UnityEngine.Random.Range(0,roles.Count);
        Role r =  Account.instance.mPlayer.getRoleByIdx(roles[num]);
        // roles is the same list object as chooseRolesIndex, so the random role has to be picked
        // before this clear empties it.
        roleinfo.clearChooseRoles();

        RoleData rl = RoleCache.instance.GetRoleData(r.mRoleID);
        int vaoceId = rl.voiceId;
        // A voiceId of -1 means the role has no voice, so nothing is played.
        if (vaoceId != -1)
        {
            VoiceData voided = VoiceCache.instance.GetVoiceData(vaoceId);
            MusicManager.Instance.PlayVoice(voided.reviveV);
        }
    }

}
