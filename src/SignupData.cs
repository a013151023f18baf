/*
 * Holds one sign-in reward row, parsed from columns as id, month, day and item id, and exposes the
 * item and a background sprite name chosen by the item's quality.
 */
using System;

/// <summary>
/// 签到Schema
/// </summary>
public class SignupData
{
    private int _id;
    private int _month;
    private int _day;
    private int _itemID;

    private SignupData() { }

    /// <summary>
    /// Needs at least four columns and ignores any extra ones; a non-numeric cell throws
    /// FormatException.
    /// </summary>
    public SignupData(string[] cols)
    {
        if (cols.Length < 4)
        {
            throw new ArgumentException("SignupData init error");
        }

        _id = Int32.Parse(cols[0]);
        _month = Int32.Parse(cols[1]);
        _day = Int32.Parse(cols[2]);
        _itemID = Int32.Parse(cols[3]);
    }
    public int Id { get { return _id; } }
    public int Month { get { return _month; } }
    public int Day { get { return _day; } }
    /// <summary>
    /// Not cached: each read asks ItemFactory again, and each QualityAsset read does this once.
    /// </summary>
    public ItemBase ItemData
    {
        get
        {
            return ItemFactory.Instance.GetItemData(_itemID);
        }
    }
    /// <summary>
    /// 本奖品品质对应的背景资源
    /// </summary>
    public string QualityAsset
    {
        get
        {
            switch (ItemData.m_Quality)
            {
                case eQuality.C: return "UI_qiandao_bg_bai";
                case eQuality.B: return "UI_qiandao_bg_lv";
                case eQuality.A: return "UI_qiandao_bg_lan";
                case eQuality.S: return "UI_qiandao_bg_zi";
                case eQuality.SS: return "UI_qiandao_bg_cheng";
                case eQuality.SSS: return "UI_qiandao_bg_hong";
                // Any other quality uses the same background as C.
                default:
                    return "UI_qiandao_bg_bai";
            }

        }
    }

}
