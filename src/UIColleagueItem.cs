/*
 * Fills one colleague cell. Init takes a Colleague and an icon path, colours the background and
 * border, sets the grade sprite from the colleague's quality, shows the newDebris badge when a
 * matching item is listed, and loads the icon texture. The Active and IsOwn setters then switch
 * the mask, the selection frame and the effect, and a click is passed to itemClicked with the
 * colleague and this cell.
 */
using System;
using UnityEngine;

public class UIColleagueItem : MonoBehaviour
{
    public UISprite bg;
    public UITexture icon;
    public UISprite border;
    public UISprite quality;
    public UISprite type;
    public UILabel debrisCount;
    public UILabel newDebris;
    public UISprite mask;
    public UISprite select;
    public ItemClicked itemClicked;
    public GameObject iconEffect;

    public Colleague clg;

    void Awake()
    {
        // Clears grade, type and count and hides the badge and selection frame, so a cell shows
        // nothing until Init runs.
        quality.spriteName = string.Empty;
        type.spriteName = string.Empty;
        debrisCount.text = string.Empty;
        newDebris.gameObject.SetActive(false);
        select.gameObject.SetActive(false);
    }

    public void Init(Colleague clg, string icon)
    {
        this.clg = clg;

        // Example: quality B gives a dark green background and border and the UI_Common_class_B
        // grade sprite.
        ItemAsset asset = GetItemAsset(clg.Quality);

        bg.color = asset.Bg;
        border.color = asset.Border;
        quality.spriteName = asset.Level;

        type.spriteName = string.Empty;
        type.gameObject.SetActive(false);

        SetNewIcon();

        // The effect is activated only when IsHeroPet is true, but it starts at zero scale, so it
        // stays invisible until Active or IsOwn is set true.
        iconEffect.SetActive(PetCache.instance.IsHeroPet(clg.TypeId));
        iconEffect.transform.localScale = Vector3.zero;

        // The icon argument is a path under Texture/; the result is cast with as, so a loaded
        // asset of another type leaves the texture null.
        this.icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + icon) as Texture;
    }

    /// <summary>
    /// Turns the newDebris badge on when any item in ColleaguePanel.listDebrisItem has the
    /// colleague's DebrisId. It never turns the badge off, so the hidden state comes from Awake.
    /// </summary>
    private void SetNewIcon()
    {
        if (ColleaguePanel.listDebrisItem.Count <= 0)
        {
            return;
        }

        // The colleague is looked up again by TypeId to read its DebrisId; no match leaves the
        // badge as it is.
        Colleague c = ColleagueManager.Instance.GetColleagueById(clg.TypeId);
        if (c == null)
        {
            return;
        }

        foreach (ItemBase item in ColleaguePanel.listDebrisItem)
        {
            if (item.m_Id == c.DebrisId)
            {
                newDebris.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The out flag is set to false before the lookup, as C# requires on every return path.
    /// </summary>
    public void UpdateData(out bool canCombineCount)
    {
        canCombineCount = false;

        Colleague c = ColleagueManager.Instance.GetColleagueById(clg.TypeId);
        if (c == null)
        {
            return;
        }
    }

    /// <summary>
    /// True shows the selection frame, hides the mask and scales the effect to full size; false
    /// does the reverse.
    /// </summary>
    public bool Active
    {
        set
        {
            mask.gameObject.SetActive(!value);
            select.gameObject.SetActive(value);
            // Scale is used instead of SetActive, so the IsHeroPet choice made in Init is kept.
            iconEffect.transform.localScale = !value ? Vector3.zero : Vector3.one;
        }
    }

    /// <summary>
    /// Works like Active but leaves the selection frame alone.
    /// </summary>
    public bool IsOwn
    {
        set
        {
            mask.gameObject.SetActive(!value);
            iconEffect.transform.localScale = !value ? Vector3.zero : Vector3.one;
        }
    }

    public void Item_Clicked()
    {
        if (itemClicked != null)
        {
            itemClicked(clg,this);
        }
    }

    /// <summary>
    /// Maps a quality to a background sprite name. All eight SSS tiers share one sprite, and any
    /// other value gives an empty string.
    /// </summary>
    public static string getQualityResource(eQuality quality)
    {
        string name = string.Empty;
        switch (quality)
        {
            case eQuality.C:
                name = "P_Back_Normal";
                break;
            case eQuality.B:
                name = "P_Back_Magic";
                break;
            case eQuality.A:
                name = "P_Back_Rare";
                break;
            case eQuality.S:
                name = "P_Back_Epic";
                break;
            case eQuality.SS:
                name = "P_Back_Legend";
                break;
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                name = "P_Back_SLegend";
                break;
            default:
                break;
        }

        return name;
    }

    /// <summary>
    /// Returns a new ItemAsset on each call, holding the background colour, border colour and grade
    /// sprite for the quality. The Color32 bytes become Color channels divided by 255, so 24
    /// becomes about 0.094.
    /// </summary>
    public static ItemAsset GetItemAsset(eQuality quality)
    {
        ItemAsset asset = new ItemAsset();
        switch (quality)
        {
            case eQuality.C:
                asset.Bg = new Color32(255, 255, 255, 255);
                asset.Border = new Color32(255, 255, 255, 255);
                asset.Level = "UI_Common_class_C";
                break;
            case eQuality.B:
                asset.Bg = new Color32(24, 96, 0, 255);
                asset.Border = new Color32(24, 96, 0, 255);
                asset.Level = "UI_Common_class_B";
                break;
            case eQuality.A:
                asset.Bg = new Color32(53, 62, 148, 255);
                asset.Border = new Color32(53, 62, 148, 255);
                asset.Level = "UI_Common_class_A";
                break;
            case eQuality.S:
                asset.Bg = new Color32(119, 53, 148, 255);
                asset.Border = new Color32(119, 53, 148, 255);
                asset.Level = "UI_Common_class_S";
                break;
            case eQuality.SS:
                asset.Bg = new Color32(184, 78, 39, 255);
                asset.Border = new Color32(184, 78, 39, 255);
                asset.Level = "UI_Common_class_SS";
                break;
            // The SSS tiers all use the same red and differ only in the grade sprite suffix, 0 to
            // 7.
            case eQuality.SSS:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border =new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_0";
                break;
            case eQuality.SSS1:
                asset.Bg =new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_1";
                break;
            case eQuality.SSS2:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_2";
                break;
            case eQuality.SSS3:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_3";
                break;
            case eQuality.SSS4:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_4";
                break;
            case eQuality.SSS5:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_5";
                break;
            case eQuality.SSS6:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_6";
                break;
            case eQuality.SSS7:
                asset.Bg = new Color32(184, 39, 39, 255);
                asset.Border = new Color32(184, 39, 39, 255);
                asset.Level = "UI_Common_class_SSS_7";
                break;
            // An unlisted quality leaves both colours at their zeroed default and Level null.
            default:
                break;
        }
        return asset;
    }

    private string GetItemType(eMark type)
    {
        switch (type)
        {
            case eMark.None:
                return string.Empty;
            case eMark.Master:
                return "UI_colleague_master_icon";
            case eMark.New:
                return "UI_colleague_new_icon";
            case eMark.Debris:
                return "UI_colleague_debris_icon";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Plain holder for one quality's colours and sprite names; GetItemAsset never sets Type.
    /// </summary>
    public class ItemAsset
    {
        public Color Bg { get; set; }
        public Color Border { get; set; }

        private string _level;

        public string Level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _type;

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
