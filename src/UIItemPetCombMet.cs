/*
 * A small selectable tile that shows either a pet, from a Role and its Colleague entry, or an item
 * with held and needed counts, along with a quality background, avatar, battle mark and checkmark.
 * The role and item Inits first check their source and destroy the tile's GameObject when it is
 * missing, so callers must not keep using the tile. When a handler is given, a click passes the
 * tile back to it, or null for a blank tile. Selection lives in IsChecked, which only toggles the
 * checkmark.
 */
using UnityEngine;

public class UIItemPetCombMet : MonoBehaviour
{
    public UISprite bgQuality;
    public UITexture iconAvatar;
    public UISprite iconMask;
    public UILabel txtPetName;

    public UILabel txtItemName;
    public UILabel txtItemCount;
    public UISprite iconQuality;
    public UISprite iconJob;

    public UILabel txtBattle;
    public UISprite iconChecked;

    public UILabel labelTip;

    /// <summary>
    /// Called on click, and set by whichever Init ran last.
    /// </summary>
    ItemPetCombMetHandler _handler;
    bool _isChecked;
    bool _isBattle;
    bool _isSimple;
    public Role _role;
    public ItemBase _ib;
    /// <summary>
    /// Only the item Init sets these counts; they are read through CurCount and NeedCount.
    /// </summary>
    int _curCount;
    int _needCount;

    /// <summary>
    /// Loads the tile prefab synchronously through UIManager.
    /// </summary>
    public static GameObject New()
    {
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "ItemCombPetMet");
    }

    void Awake()
    {
        Init(null, null, string.Empty);
    }

    /// <summary>
    /// Puts every widget back to blank, hiding the battle label and the checkmark, and hooks the
    /// click only when a handler is given.
    /// </summary>
    public void Init(ItemPetCombMetHandler handler, Texture avatarTexture = null, string textCount = "")
    {
        bgQuality.spriteName = string.Empty;
        iconAvatar.mainTexture = avatarTexture;
        iconMask.gameObject.SetActive(false);
        txtPetName.text = string.Empty;
        txtItemName.text = string.Empty;
        txtItemCount.text = textCount;
        iconQuality.spriteName = string.Empty;
        iconJob.spriteName = string.Empty;
        txtBattle.text = Language.Lang(1570745);
        txtBattle.gameObject.SetActive(false);
        iconChecked.gameObject.SetActive(false);
        _handler = handler;
        if (_handler != null)
        {
            // Assigning onClick replaces any earlier delegate, so repeated Init calls do not stack
            // handlers.
            UIEventListener ud = gameObject.GetComponent<UIEventListener>();
            if (ud != null)
                ud.onClick = OnClick_Check;
            else
                gameObject.AddComponent<UIEventListener>().onClick = OnClick_Check;
        }
    }

    public void Init(Role role, bool isSimple, bool isBattle, ItemPetCombMetHandler handler)
    {
        _role = role;
        // A null role, or a role without a Colleague entry, removes the tile entirely.
        if (role == null)
        {
            Destroy(gameObject);
            return;
        }
        Colleague clg = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
        if (clg == null)
        {
            Destroy(gameObject);
            return;
        }
        _isSimple = isSimple;
        _isBattle = isBattle;
        _handler = handler;
        if (_handler != null)
        {
            UIEventListener ud = gameObject.GetComponent<UIEventListener>();
            if (ud != null)
                ud.onClick = OnClick_Check;
            else
                gameObject.AddComponent<UIEventListener>().onClick = OnClick_Check;
        }
        Equip equip = role.GetEquip(eEquipWearPos.Clothing_Cloth);
        bgQuality.spriteName = GetQualityBgAsset(clg.Quality);
        iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + RoleCache.instance.datas[role.mRoleID].avatorName) as Texture;
        // Simple tiles stop after the background and avatar.
        if (isSimple)
            return;

        PetData data = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
        int strengthen = (int)role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
        // Shows "LV.15", the localized name and a strength line on separate lines in the quality
        // colour. The strength line reads "+MAX" once strengthening reaches the PetData limit, and
        // "+0" when none has been done.
        txtPetName.text = ConstantManager.Instance.mColorDict[(int)clg.Quality] + "LV." + role.mLevel.ToString() + "\n" + Language.Lang(clg.Name) + "\n+" + (strengthen < data.strengthenLimit ? strengthen.ToString() : "MAX");
        iconQuality.spriteName = ItemBase.GetQualityAsset(clg.Quality);
        iconJob.spriteName = ConstantManager.Instance.mFunctionPicAsset[role.mJob];
        // When isBattle is set, the label is shown and a mask covers the avatar.
        if (_isBattle)
        {
            txtBattle.gameObject.SetActive(true);
            iconMask.gameObject.SetActive(true);
        }
    }

    public void Init(int id, int countValue, int countNeed, bool isSimple, ItemPetCombMetHandler handler)
    {
        // The bag copy is used first, with the item template as fallback, and the tile is
        // destroyed if neither exists.
        ItemBase ib = BagManager.Instance.GetItemByTemplateId(id);
        if (ib == null)
            ib = ItemFactory.Instance.GetItemData(id);
        _ib = ib;
        if (ib == null)
        {
            Destroy(gameObject);
            return;
        }
        // The tile is blanked first and the handler attached afterwards, so the blank call passes
        // none.
        Init(null, null, string.Empty);
        _isSimple = isSimple;
        _handler = handler;
        if (_handler != null)
        {
            UIEventListener ud = gameObject.GetComponent<UIEventListener>();
            if (ud != null)
                ud.onClick = OnClick_Check;
            else
                gameObject.AddComponent<UIEventListener>().onClick = OnClick_Check;
        }
        bgQuality.spriteName = GetQualityBgAsset(ib.m_Quality);
        iconAvatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + ib.m_AssetName) as Texture;
        if (isSimple)
        {
            // Simple tiles show held over needed, in red when short: 3 of 5 gives a red "3/5", and
            // 5 of 5 a green one.
            txtItemCount.text = (countValue < countNeed ? "[FF0000]" : "[00FF00]") + countValue.ToString() + "/" + countNeed.ToString() + "[-]";
            _curCount = countValue; _needCount = countNeed;
            return;
        }
        txtItemName.text = ItemBase.ColorFormat(Language.Lang(ib.m_NameId), ib.m_Quality);
        // Full tiles show only the held count, coloured by the same rule.
        txtItemCount.text = (countValue < countNeed ? "[FF0000]" : "[00FF00]") + countValue.ToString() + "[-]";
        _curCount = countValue; _needCount = countNeed;
        // With nothing held the avatar is greyed, but only if the grey shader can be found.
        if (countValue <= 0)
        {
            Shader shader = Shader.Find("Unlit/Transparent Colored (Gray)");
            if (shader != null)
            {
                this.iconAvatar.shader = shader;
                this.iconAvatar.color = new Color32(118, 118, 118, 255);
            }
        }
    }

    /// <summary>
    /// Any unlisted quality falls back to the C background.
    /// </summary>
    private string GetQualityBgAsset(eQuality quality)
    {
        if (quality == eQuality.C)
            return "UI_Common_Clothes_C";
        if (quality == eQuality.B)
            return "UI_Common_Clothes_B";
        if (quality == eQuality.A)
            return "UI_Common_Clothes_A";
        if (quality == eQuality.S)
            return "UI_Common_Clothes_S";
        if (quality == eQuality.SS)
            return "UI_Common_Clothes_SS";
        if (quality == eQuality.SSS)
            return "UI_Common_Clothes_SSS";
        return "UI_Common_Clothes_C";
    }

    void OnClick_Check(GameObject go)
    {
        if (_handler == null)
            return;
        // Item and pet tiles pass themselves, and a tile with neither passes null.
        if (_ib != null)
            _handler(this);
        else if (_role != null)
            _handler(this);
        else
            _handler(null);
    }

    public bool IsBattle { get { return _isBattle; } }

    public bool IsChecked
    {
        get { return _isChecked; }
        set
        {
            _isChecked = value;
            if (_isChecked)
                this.iconChecked.gameObject.SetActive(true);
            else
                this.iconChecked.gameObject.SetActive(false);
        }
    }

    public int CurCount { get { return _curCount; } }

    public int NeedCount { get { return _needCount; } }
}
