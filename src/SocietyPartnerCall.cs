/*
 * Sends society-partner requests to the server through UnityNetWork and reacts to the server
 * replies. Each request method builds a C2S message, fills in any GUID fields and calls SendRPC.
 * Each On... handler casts its object argument to the matching S2C type and acts on it. Partner
 * list replies go to SocietyPartnerData, which stores and sorts them and refreshes the open
 * partner panel. Publish, recall and revert replies request the list again. Assist-fight replies
 * set the dungeon aid role and start battle through goBattlePanel, or show a popup for the failure
 * code.
 */
using UnityEngine;
using CydaVik;
using System.Collections.Generic;
using rpc;

public class SocietyPartnerCall
{

    /// <summary>
    /// Created lazily by Instance and then shared by every caller, including SocietyPartnerData,
    /// SocietyPartnerPanel and SocietyPartnerView.
    /// </summary>
    private static SocietyPartnerCall _instance;

    public List<PlayerFriendInfo> listFriend = new List<PlayerFriendInfo>();
    public List<Society_Partner> societyPartner = new List<Society_Partner>();

    public SocietyPartnerCall()
    {
       
    }

    /// <summary>
    /// The first read creates the instance, and later reads return that same object.
    /// </summary>
    public static SocietyPartnerCall Instance
    {
	    get 
		{
			if(_instance == null)
            {
				_instance = new SocietyPartnerCall();
			}
			return _instance;
		}
    }

    ~SocietyPartnerCall()
    {
    }

    /// <summary>
    /// The server answers with an S2C_SocietyGetSocietyPartner reply, which
    /// OnSocietyGetSocietyPartner passes on to SocietyPartnerData.
    /// </summary>
    public void SocietyGetSocietyPartner()
    {
        C2S_SocietyGetSocietyPartner msg = new C2S_SocietyGetSocietyPartner();
        UnityNetWork.instance.SendRPC<C2S_SocietyGetSocietyPartner>(msg);
    }

    public void OnSocietyGetSocietyPartner(object o)
    {
        // The cast throws InvalidCastException if o is some other type. A null o gets through the
        // cast, but then fails inside initSocietyPartner when msg.number is read.
        S2C_SocietyGetSocietyPartner msg=(S2C_SocietyGetSocietyPartner)o;
        SocietyPartnerData.Instance.initSocietyPartner(msg);

    }

    public void SocietyPublishPartner(long partnerGuid)
    {
        C2S_SocietyPublishPartner msg = new C2S_SocietyPublishPartner();
        msg.mPartnerGuid = partnerGuid;
        UnityNetWork.instance.SendRPC<C2S_SocietyPublishPartner>(msg);
    }

    public void OnSocietyPublishPartner(object o)
    {
       S2C_SocietyPublishPartner msg=(S2C_SocietyPublishPartner)o;
       // An mRst of 0 is treated as success, and the list is fetched again so the panel shows the
       // newly published partner. Any other code sends a revert request for the same partner GUID,
       // and that reply refreshes the list as well.
       if (msg.mRst == 0)
       {
           SocietyGetSocietyPartner();
       }
       else
       {
		   SocietyPublishPartnerBackOld(msg.mPartnerGuid);
       }
    }

    public void OnSocietyNoticeAddPartner(object o)
    {
       S2C_SocietyNoticeAddPartner msg=(S2C_SocietyNoticeAddPartner)o;
       // This notice is only logged; neither the stored data nor the UI changes.
       Debug.Log(msg.PublishGuid + "  msg.PublishGuid");
    }

    public void OnSocietyNoticePartnerSocietyChange(object o)
    {
        S2C_SocietyNoticePartnerSocietyChange msg = (S2C_SocietyNoticePartnerSocietyChange)o;
        // SetSocietyGuid returns the role it updated. SetChoosePic ignores a null role; otherwise
        // it copies the new society GUID into its cached copy of the role and reloads the table.
        Role role= Account.instance.mPlayer.SetSocietyGuid(msg.PartnerGuid, msg.SocietyGuid);
        // The pet list is patched only while the partner panel is open; otherwise the next Open
        // reloads it from the player data.
        if (UIManager.Instance.hasPanel(ePanelType.SocietyPartnerPanel))
        {
            (UIManager.Instance.GetPanel(ePanelType.SocietyPartnerPanel) as SocietyPartnerPanel).roleinfo.SetChoosePic(role);
        }
    }

    public void GetAssistFightList()
    {
        C2S_GetAssistFightList msg = new C2S_GetAssistFightList();
        UnityNetWork.instance.SendRPC<C2S_GetAssistFightList>(msg);
    }

    public void OnGetAssistFightList(object o)
    {
        S2C_GetAssistFightList msg=( S2C_GetAssistFightList)o;
        // The whole reply is passed to goBattlePanel.doShow, which is called on the type itself
        // and needs no panel instance.
        goBattlePanel.doShow(msg);
    }

    public void SocietyPartnerAssistFight(long partnerGuid)
    {
        C2S_SocietyPartnerAssistFight msg=new C2S_SocietyPartnerAssistFight();
        msg.partnerGuid = partnerGuid;
        UnityNetWork.instance.SendRPC<C2S_SocietyPartnerAssistFight>(msg);
    }

    public void OnSocietyPartnerAssistFight(object o)
    {
       S2C_SocietyPartnerAssistFight msg=( S2C_SocietyPartnerAssistFight)o;

        // Battle starts only when the reply is not null and rst is 0. Any other reply is silently
        // ignored.
        if (msg!=null&&msg.rst==0) {

            if (UIManager.Instance.hasPanel(ePanelType.goBattlePanel))
            {
                (UIManager.Instance.GetPanel(ePanelType.goBattlePanel) as goBattlePanel).ToBattle();
            }
                
        }

    }

    /// <summary>
    /// Recalls a published partner. The reply is handled in OnSocietyPowerBackPartner.
    /// </summary>
    public void SocietyPowerBackPartner(long partnerGuid)
    {
        C2S_SocietyPowerBackPartner msg = new C2S_SocietyPowerBackPartner();
        msg.mPartnerGuid = partnerGuid;
        UnityNetWork.instance.SendRPC<C2S_SocietyPowerBackPartner>(msg);
    }
    public void OnSocietyPowerBackPartner(object o)
    {
        S2C_SocietyPowerBackPartner msg = (S2C_SocietyPowerBackPartner)o;

        Debug.Log(msg.mRst + "  msg.mRst");

        // The list is refreshed before the result code is checked, so it happens for every result.
        // The switch only logs two known codes, and any other code is ignored.
        SocietyGetSocietyPartner();
        switch (msg.mRst)
        {
            case (int)EmSocietyResult.Em_Society_Success:
               Debug.Log(" 召回成功");
                break;
            case (int)EmSocietyResult.Em_Society_PartnerError:
               Debug.Log(" 伙伴不存在");
                break;
        }     
        
    }

    public void SocietyPublishPartnerBackOld(long partnerGuid)
    {
        var msg = new C2S_SocietyPublishPartnerBackOld();

        msg.mPartnerGuid = partnerGuid;

        UnityNetWork.instance.SendRPC<C2S_SocietyPublishPartnerBackOld>(msg);
    }
    public void OnSocietyPublishPartnerBackOld(object o)
   {
        S2C_SocietyPublishPartnerBackOld msg = (S2C_SocietyPublishPartnerBackOld)o;
        // This refresh runs for every result code, so on success the list is requested a second
        // time. On failure the code is only logged.
        SocietyGetSocietyPartner();
        if (msg.mRst == 0)
        {
            SocietyGetSocietyPartner();
        }
        else
        {
            Debug.Log(msg.mRst + "发布异常");
        }

   }

    /// <summary>
    /// Both GUIDs are sent, and the reply says whether a friend or a society partner was used.
    /// </summary>
    public void AssistFight(long friendguid, long partnerguid)
    {
        C2S_AssistFight msg = new C2S_AssistFight();
        msg.FriGuid = friendguid;
        msg.PartnerGuid = partnerguid;

        UnityNetWork.instance.SendRPC<C2S_AssistFight>(msg);
    }

    public void OnAssistFight(object o)
    {
        S2C_AssistFight msg = (S2C_AssistFight)o;
        Debug.Log(msg.rst + "  msg.rst ");
        // rst is cast to EAssistFightRst. A value that has no case falls through the switch and
        // nothing happens.
        switch ((EAssistFightRst)msg.rst)
        {
            case EAssistFightRst.EAFR_Success:                

                // The friend result is checked first, so if both results carry roleinfo, the
                // friend's role is used. If neither carries one, AidRole is set to null, so the
                // role from an earlier assist does not carry over.
                if (msg.friendRst !=null && msg.friendRst.roleinfo!=null)
                {
                    Role role = new Role(msg.friendRst.roleinfo);
                    DungeonManager.instance.AidRole = role;

                }
                else if (msg.societyPartnerRst != null && msg.societyPartnerRst.roleinfo != null)
                {
                    Role role = new Role(msg.societyPartnerRst.roleinfo);
                    DungeonManager.instance.AidRole = role;
                }
                else
                {

                    DungeonManager.instance.AidRole = null;
                }
                // ToBattle only runs if goBattlePanel exists. Without it, AidRole is set but no
                // battle starts from here.
                if (UIManager.Instance.hasPanel(ePanelType.goBattlePanel))
                {
                    (UIManager.Instance.GetPanel(ePanelType.goBattlePanel) as goBattlePanel).ToBattle();
                }
                
                break;
            case EAssistFightRst.EAFR_friUnFriend:
                // Each failure code maps to one fixed popup text ID from the language table.
                MsgManager.Instance.ShowPopMsg(1571022);
                break;
            case EAssistFightRst.EAFR_friAssistTime:
                MsgManager.Instance.ShowPopMsg(1571023);
                break;
            case EAssistFightRst.EAFR_friUnMainRole:
                MsgManager.Instance.ShowPopMsg(1571021);
                break;
            case EAssistFightRst.EAFR_sUnSociety:
                MsgManager.Instance.ShowPopMsg(1570522);
                break;
            case EAssistFightRst.EAFR_sUnPartner:
                MsgManager.Instance.ShowPopMsg(1571017);
                break;
            case EAssistFightRst.EAFR_Unknown:
                Debug.Log("未知错误");
                break;
        }
    }

}
