/*
 * Fills a fixed array of BtnGoods_Big buttons from a goods list in order, hides the buttons past
 * the list's end, and can refresh them all in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartnerAndEquip_3rdPage : MonoBehaviour
{
    public BtnGoods_Big[] btnGoodsBigs;

    /// <summary>
    /// Rebinds each button to its current goods, recomputing the free and limit state; hidden
    /// buttons get null again.
    /// </summary>
    public void FlashData()
    {
        for (int i = 0; i != this.btnGoodsBigs.Length; i++)
        {
            this.btnGoodsBigs[i].InitData(this.btnGoodsBigs[i].goods);
        }
    }

    /// <summary>
    /// Each button with goods is named from the Guide_BtnGoods_Big_ prefix plus the goods id;
    /// hidden buttons keep their previous name.
    /// </summary>
    public void InitData(List<Goods> goodsList)
    {
        for (int i = 0; i != this.btnGoodsBigs.Length; i++)
        {
            if (i >= goodsList.Count)
            {
                this.btnGoodsBigs[i].InitData(null);
            }
            else
            {
                this.btnGoodsBigs[i].InitData(goodsList[i]);
                this.btnGoodsBigs[i].name = "Guide_BtnGoods_Big_" + goodsList[i].id;
            }
        }
    }
}
