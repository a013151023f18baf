/*
 * Holds the latest society partner list received from the server and keeps it in display order.
 * initSocietyPartner rebuilds the list from an S2C_SocietyGetSocietyPartner reply, remembers the
 * player's own entry and sorts the list with a bubble sort. It then refreshes SocietyPartnerPanel
 * if that panel is open. SocietyPartnerItemView reads society_partner by row index, and
 * SocietyPartnerPanel reads number for its count label. Both therefore show the data as of the
 * last reply.
 */
using UnityEngine;
using rpc;
using System.Collections.Generic;

public class SocietyPartnerData
{

    private static SocietyPartnerData _instance;

    public List<Society_Partner> society_partner = new List<Society_Partner>();

    /// <summary>
    /// The count the server reported, copied as it was received; it can differ from
    /// society_partner.Count only if msg.number and msg.data disagree.
    /// </summary>
    public int number;

    /// <summary>
    /// The last entry flagged bSelf in the most recent reply. It is not cleared on refresh, so a
    /// reply with no self entry leaves the previous value in place.
    /// </summary>
    public Society_Partner mySociety_partner;

    public SocietyPartnerData()
    {
       
    }

    public static SocietyPartnerData Instance
    {
	    get 
		{
			if(_instance == null)
            {
				_instance = new SocietyPartnerData();
			}
			return _instance;
		}
    }

    public void initSocietyPartner(S2C_SocietyGetSocietyPartner msg)
    {
        // The list is cleared first so that repeated replies replace the list instead of adding to
        // it.
        society_partner.Clear();
        number = msg.number;

        // The loop trusts msg.number, so msg.data must hold at least that many entries or the
        // indexing throws.
        for (int i = 0; i < msg.number; i++)
        {
            if(msg.data[i].bSelf)
            {
                mySociety_partner = msg.data[i];
            }
            society_partner.Add(msg.data[i]);
        }
        
        Society_Partner tempInfo = null;
        // Bubble sort: each outer pass moves one entry into its final slot at position j. A
        // non-self entry followed by a self entry is swapped, so self entries rise to the front
        // and keep their relative order. Two non-self entries are ordered by FightPower, then
        // Quality, Level, StrengthenTime and index, each descending. Example: [A(other, 500),
        // B(self), C(other, 900)]. With j=2, k=0 swaps A and B, and k=1 swaps A and C, giving [B,
        // C, A]. With j=1, a self entry followed by a non-self entry is not swapped.
        for (int j = society_partner.Count-1; j >= 1; j--)
        {
           
            for (int k = 0; k <= j - 1; k++)
            {


                if(!society_partner[k].bSelf&& society_partner[k+1].bSelf)
                {
                    tempInfo = society_partner[k];
                    society_partner[k] = society_partner[k + 1];
                    society_partner[k + 1] = tempInfo;

                }
                else if (!society_partner[k].bSelf && !society_partner[k + 1].bSelf)
                {
                    if (society_partner[k].FightPower < society_partner[k + 1].FightPower)
                    {
                        tempInfo = society_partner[k];
                        society_partner[k] = society_partner[k + 1];
                        society_partner[k + 1] = tempInfo;
                    }
                    else if (society_partner[k].FightPower == society_partner[k + 1].FightPower)
                    {
                        if (society_partner[k].Quality < society_partner[k + 1].Quality)
                        {
                            tempInfo = society_partner[k];
                            society_partner[k] = society_partner[k + 1];
                            society_partner[k + 1] = tempInfo;
                        }
                        else if (society_partner[k].Quality == society_partner[k + 1].Quality)
                        {
                            if (society_partner[k].Level < society_partner[k + 1].Level)
                            {
                                tempInfo = society_partner[k];
                                society_partner[k] = society_partner[k + 1];
                                society_partner[k + 1] = tempInfo;
                            }
                            else if (society_partner[k].Level == society_partner[k + 1].Level)
                            {
                                if (society_partner[k].StrengthenTime < society_partner[k + 1].StrengthenTime)
                                {
                                    tempInfo = society_partner[k];
                                    society_partner[k] = society_partner[k + 1];
                                    society_partner[k + 1] = tempInfo;
                                }
                                else if (society_partner[k].StrengthenTime == society_partner[k + 1].StrengthenTime)
                                {
                                    if (society_partner[k].index < society_partner[k + 1].index)
                                    {
                                        tempInfo = society_partner[k];
                                        society_partner[k] = society_partner[k + 1];
                                        society_partner[k + 1] = tempInfo;
                                    }
                                }
                            }
                        }
                    }
                }
               

                
            }
          
        }

        // Once sorting is done, the open panel updates its count label and rebuilds its partner
        // table from the new list.
        if (UIManager.Instance.hasPanel(ePanelType.SocietyPartnerPanel))
        {
            SocietyPartnerPanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyPartnerPanel) as SocietyPartnerPanel;
            if (panel != null)
            {
                panel.setLalbel();
                panel.societypartner.initPartnerTable();
            }
        }
    }
}
