/*
 * Fills one row of the society partner list from a Society_Partner record. For the player's own
 * entry it shows the assist count, the money earned and the state sprite. For other entries it
 * shows the publisher's name instead. It then builds a coloured "level.name" title with a
 * strengthen suffix, the fight power label and the role icon. SocietyPartnerItemView calls
 * showSocietyPartner for each visible cell.
 */
using UnityEngine;

public class SocietyPartnerItem : MonoBehaviour {

    public RoleItem roleItem;

    public UILabel battleablelabel;

    public UISprite Bg;

    public UILabel bottomlabel;

    public UISprite upbg;

    public UILabel uplabel;

    public UILabel receiveTimes;

    public UILabel mGetMoney;

    public UISprite state;

    private void showSocietyPartnerItem(rpc.Society_Partner SocietyPartner)
    {
        // Labels are set or emptied on both branches because row objects are reused for different
        // entries.
        if(SocietyPartner.bSelf)
        {
            state.gameObject.SetActive(true);
            receiveTimes.text = Language.Lang(1571003, new object[] { SocietyPartner.AssistTimes });
            mGetMoney.text = Language.Lang(1571004, new object[] { SocietyPartner.GetMoney });
            bottomlabel.text = string.Empty;
        }
        else
        {
            receiveTimes.text = string.Empty;
            mGetMoney.text = string.Empty;
            state.gameObject.SetActive(false);
            bottomlabel.text =Language.Lang(1571006, new object[] {SocietyPartner.PublishName });
             
        }
        

        // When the colleague table knows the RoleID, the name comes from that table. Otherwise the
        // monster table only decides whether a strengthen suffix is shown, and the name comes from
        // PartnerName.
        Colleague Row = ColleagueManager.Instance.GetColleagueById(SocietyPartner.RoleID);
        if (Row!=null)
        {
            // A StrengthenTime at or above MaxUpgrade shows "+MAX". For example, Level 30 with
            // StrengthenTime 5 and MaxUpgrade 5 gives "30.name +MAX". Values from 1 to
            // MaxUpgrade-1 show "+n", and 0 shows no suffix.
            if(SocietyPartner.StrengthenTime >= Row.MaxUpgrade)
            {
                // mColorDict is looked up by Quality to get an NGUI colour prefix, and "[-]" ends
                // that colour.
                uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1} +MAX", SocietyPartner.Level, Language.Lang(Row.Name)) + "[-]";
            }
            else if (SocietyPartner.StrengthenTime > 0)
            {
                uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1} +{2}", SocietyPartner.Level,Language.Lang(Row.Name), SocietyPartner.StrengthenTime) + "[-]";
            }
            else
            {
                uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1}", SocietyPartner.Level, Language.Lang(Row.Name )) + "[-]";
            }
        }
        else {

            var monstrer = MonsterManager.Instance.getMonsterConfigById(SocietyPartner.RoleID);
            if (monstrer!=null)
            {
                if (Row != null && SocietyPartner.StrengthenTime >= Row.MaxUpgrade)
                {
                    uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1} +MAX", SocietyPartner.Level, Language.Lang(Row.Name)) + "[-]";
                }
                else if (SocietyPartner.StrengthenTime > 0)
                {
                    uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1} +{2}", SocietyPartner.Level, SocietyPartner.PartnerName , SocietyPartner.StrengthenTime) + "[-]";
                }
                else
                {
                    uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1}", SocietyPartner.Level,SocietyPartner.PartnerName ) + "[-]";
                }

            }
            else {

                // When neither table knows the RoleID, only the level and PartnerName are shown.
                uplabel.text = ConstantManager.Instance.mColorDict[SocietyPartner.Quality] + string.Format("{0}.{1}", SocietyPartner.Level, SocietyPartner.PartnerName) + "[-]";
            }
           
        }
        
        battleablelabel.text = Language.Lang(1571005, new object[] { SocietyPartner.FightPower});
        roleItem.Init(SocietyPartner);
        // RoleItem's own name, strengthen and title labels are hidden with alpha 0, so only
        // uplabel's text shows that information.
        roleItem.name.alpha = 0;
        roleItem.strengthen.alpha = 0;
        roleItem.title.alpha = 0;
    }

    public void OnClick_Partner()
    {
        
    }
    public void showSocietyPartner(rpc.Society_Partner SocietyPartner)
    {
        showSocietyPartnerItem(SocietyPartner);
    }
}
