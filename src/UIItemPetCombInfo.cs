/*
 * Fills a detail panel for a role or pet with a name line, job, duty and job icons, card and
 * quality sprites, a 2D model and base stats. ResetData and SetRandomData show a blank card with
 * "???" stats. The three SetRoleInfo overloads fill real data from a live Role, from a Role with a
 * given PlayerData, or from a Colleague template. Each of them clears roleRoot and places a fresh
 * model there, so only one model shows at a time. Strength suffixes and limits come from
 * PlayerData looked up by quality, level and job.
 */
using UnityEngine;

public class UIItemPetCombInfo : MonoBehaviour
{
    public UISprite iconDuty;
    public UILabel txtJob;
    public UILabel txtName;
    public UISprite iconCard;
    public GameObject roleRoot;
    public UISprite iconQuality;
    public UISprite iconJob;
    public UILabel txtFight;
    public UILabel txtMaxStrength;
    public UILabel txtAttack;
    public UILabel txtDefense;
    public UILabel txtAttackSpeed;
    public UILabel txtMaxHp;

    void Awake()
    {
        // Every panel starts in the blank state until a fill method runs.
        ResetData();
    }

    public void ResetData()
    {
        iconDuty.spriteName = string.Empty;
        txtJob.text = string.Empty;
        txtName.text = string.Empty;
        // The blank state uses the random card and the SS quality frame.
        iconCard.spriteName = "UI_character_card_random_s";
        MyTools.ClearItems(roleRoot.transform);
        iconQuality.spriteName = ItemBase.GetQualityAsset(eQuality.SS);
        iconJob.spriteName = string.Empty;
        txtMaxStrength.text = "???";
        txtFight.text = string.Empty;
        txtAttack.text = "???";
        txtDefense.text = "???";
        txtAttackSpeed.text = "???";
        txtMaxHp.text = "???";
    }

    public void SetRandomData(int id)
    {
        // An unknown id leaves the panel unchanged.
        Colleague clg = ColleagueManager.Instance.GetColleagueById(id);
        if (clg == null)
            return;

        iconDuty.spriteName = string.Empty;
        txtJob.text = string.Empty;
        txtName.text = string.Empty;
        iconCard.spriteName = "UI_character_card_random_s";
        MyTools.ClearItems(roleRoot.transform);
        // Unlike ResetData, the quality frame here is the enum value one above the colleague's own
        // quality.
        iconQuality.spriteName = ItemBase.GetQualityAsset((eQuality)((int)clg.Quality + 1));
        iconJob.spriteName = string.Empty;
        txtFight.text = string.Empty;
        txtMaxStrength.text = "???";
        txtAttack.text = "???";
        txtDefense.text = "???";
        txtAttackSpeed.text = "???";
        txtMaxHp.text = "???";
    }

    public void SetRoleInfo(Role role, bool bShowStrength = true)
    {
        if (role == null)
            return;

        string name = string.Empty;
        eQuality quality = eQuality.C;
        // Main roles take their name from the role and their quality from its PlayerData. Any
        // other role takes a localized name and its quality from its Colleague entry, and the
        // method stops here if that entry is missing.
        if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
        {
            PlayerData pd = PlayerDataManager.Instance.GetPlayerData((int)role.getRoleBaseValue(rpc.AttrType.AT_Quality), role.mLevel, role.mJob);
            name = role.mName;
            quality = (eQuality)pd.quality;
        }
        else
        {
            Colleague clg = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
            if (clg == null)
                return;
            name = Language.Lang(clg.Name);
            quality = clg.Quality;
        }

        // The previous model is removed before the new one is created 120 units below the root's
        // centre at 0.7 scale.
        MyTools.ClearItems(roleRoot.transform);
        iconCard.spriteName = role.GetEquipViewCardName();
        Game2D.ActorVo actor = role.actorVo;
        Game2D.Actor actorUI = Game2D.SceneController.instance.CreateActorUI(actor, roleRoot, new Vector3(0, -120, 0), true, true);
        actorUI.gameObject.transform.localScale = new Vector3(0.7f, 0.7f);
        iconDuty.spriteName = ConstantManager.Instance.mFunctionIcon[role.mDuty];
        txtJob.text = "[FFFF00]" + Role.GetRoleJob(role.mJob) + "[-]";
        string strength = string.Empty;
        string strengthLimit = "???";
        PlayerData pData = null;
        // PlayerData is looked up again with the resolved quality, so colleagues use their table
        // quality here.
        pData = PlayerDataManager.Instance.GetPlayerData((int)quality, role.mLevel, role.mJob);
        if (pData != null)
        {
            strengthLimit = pData.strengthenLimit.ToString();
            // Strength suffix: with a limit of 10, a count of 4 gives "+4", a count of 10 or more
            // gives "+MAX", and 0 adds nothing.
            if (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) > 0)
            strength = "+" + (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= pData.strengthenLimit ? "MAX" : role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime).ToString());
        }
        // The colour prefix comes from mColorDict by quality and "[-]" closes it, so level 20 and
        // name Ann with +4 give the prefix followed by "20.Ann+4[-]". When bShowStrength is false
        // the suffix is dropped.
        txtName.text = ConstantManager.Instance.mColorDict[(int)quality] + role.mLevel.ToString() + "." + name + (bShowStrength ? strength : string.Empty) + "[-]";

        iconCard.spriteName = role.GetEquipViewCardName();
        iconQuality.spriteName = ItemBase.GetQualityAsset(quality);
        iconJob.spriteName = ConstantManager.Instance.mFunctionPicAsset[role.mJob];
        txtFight.text = string.Empty;
        if (pData != null)
            txtMaxStrength.text = strengthLimit;
        // These stats are the role's own computed base values, truncated to int.
        txtAttack.text = ((int)role.getRoleBaseAttack()).ToString();
        txtDefense.text = ((int)role.getRoleCalValue(rpc.AttrType.AT_Defense, PropertyType.PT_Base)).ToString();
        txtAttackSpeed.text = ((int)role.getRoleCalValue(rpc.AttrType.AT_DamageSpeed, PropertyType.PT_Base)).ToString();
        txtMaxHp.text = ((int)role.getRoleCalValue(rpc.AttrType.AT_Health, PropertyType.PT_Base)).ToString();
    }

    /// <summary>
    /// Uses the caller's PlayerData for quality and for every stat, ignoring the role's computed
    /// attributes. If either argument is null the panel is left unchanged.
    /// </summary>
    public void SetRoleInfo(Role role, PlayerData pd, bool bShowStrength = true)
    {
        if (role == null || pd == null)
            return;

        string name = role.mName;
        eQuality quality = (eQuality)pd.quality;

        MyTools.ClearItems(roleRoot.transform);
        iconCard.spriteName = role.GetEquipViewCardName();
        Game2D.ActorVo actor = role.actorVo;
        Game2D.Actor actorUI = Game2D.SceneController.instance.CreateActorUI(actor, roleRoot, new Vector3(0, -120, 0), true, true);
        actorUI.gameObject.transform.localScale = new Vector3(0.7f, 0.7f);
        iconDuty.spriteName = ConstantManager.Instance.mFunctionIcon[role.mDuty];
        txtJob.text = "[FFFF00]" + Role.GetRoleJob(role.mJob) + "[-]";
        string strength = string.Empty;
        string strengthLimit = "???";
        PlayerData pData = null;
        // The strength limit and suffix still come from a fresh lookup by pd's quality, not from
        // pd itself.
        pData = PlayerDataManager.Instance.GetPlayerData((int)quality, role.mLevel, role.mJob);
        if (pData != null)
        {
            strengthLimit = pData.strengthenLimit.ToString();
            if (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) > 0)
                strength = "+" + (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= pData.strengthenLimit ? "MAX" : role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime).ToString());
        }
        txtName.text = ConstantManager.Instance.mColorDict[(int)quality] + role.mLevel.ToString() + "." + name + (bShowStrength ? strength : string.Empty) + "[-]";

        iconCard.spriteName = role.GetEquipViewCardName();
        iconQuality.spriteName = ItemBase.GetQualityAsset(quality);
        iconJob.spriteName = ConstantManager.Instance.mFunctionPicAsset[role.mJob];
        txtFight.text = string.Empty;
        txtMaxStrength.text = strengthLimit;
        // Attack is twice the job's main attribute plus the mean of min and max attack, so agility
        // 30 with attacks 40 and 50 gives 60 + 45 = 105.
        txtAttack.text = (GetMainProperty(role.mJob, pd) * 2 + (pd.mMinAttack + pd.mMaxAttack) / 2).ToString() + string.Empty;
        // Defense adds strength to defense, for example 12 + 8 = 20.
        txtDefense.text = (pd.mStrength * 1 + pd.mDefense).ToString() + string.Empty;
        txtAttackSpeed.text = ((int)pd.mAttackSpeed).ToString();
        // Each vitality point is worth 32 HP, so 10 gives 320.
        txtMaxHp.text = (pd.mVit * 32).ToString() + string.Empty;
    }

    /// <summary>
    /// Assault and Ghost use agility, Frigate uses strength, and Oracle and Sniper use wit. Any
    /// other job returns 0, so attack is only the mean damage.
    /// </summary>
    private int GetMainProperty(rpc.ERoleJob roleJob, PlayerData pd)
    {
        switch (roleJob)
        {
            case rpc.ERoleJob.ERJ_Assault: return pd.mAgility;
            case rpc.ERoleJob.ERJ_Frigate: return pd.mStrength;
            case rpc.ERoleJob.ERJ_Ghost: return pd.mAgility;
            case rpc.ERoleJob.ERJ_Oracle: return pd.mWit;
            case rpc.ERoleJob.ERJ_Sniper: return pd.mWit;
        }
        return 0;
    }

    /// <summary>
    /// Builds the panel from a Colleague template alone, and the model uses a new ActorVo with only
    /// id and level set. A Role is needed only for the strength limit and suffix; without one they
    /// stay "???" and empty.
    /// </summary>
    public void SetRoleInfo(Colleague clg, bool bShowStrength = true, Role role = null)
    {
        if (clg == null)
            return;

        MyTools.ClearItems(roleRoot.transform);
        Game2D.ActorVo actor = new Game2D.ActorVo();
        actor.id = clg.TypeId;
        actor.level = clg.Level;
        Game2D.Actor actorUI = Game2D.SceneController.instance.CreateActorUI(actor, roleRoot, new Vector3(0, -120, 0), true, true);
        actorUI.gameObject.transform.localScale = new Vector3(0.7f, 0.7f);

        string strength = string.Empty;
        string strengthLimit = "???";
        if (role != null)
        {
            PlayerData pData = null;
            // The colleague's quality is combined with the role's level and job for this lookup.
            pData = PlayerDataManager.Instance.GetPlayerData((int)clg.Quality, role.mLevel, role.mJob);
            if (pData != null)
            {
                strengthLimit = pData.strengthenLimit.ToString();
                if (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) > 0)
                    strength = "+" + (role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= pData.strengthenLimit ? "MAX" : role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime).ToString());
            }
        }
        iconDuty.spriteName = ConstantManager.Instance.mFunctionIcon[clg.DutyType];
        txtJob.text = "[FFFF00]" + Role.GetRoleJob((rpc.ERoleJob)clg.OccupationId) + "[-]";
        txtName.text = ConstantManager.Instance.mColorDict[(int)clg.Quality] + clg.Level.ToString() + "." + Language.Lang(clg.Name) + (bShowStrength ? strength : string.Empty) + "[-]";
        // The card comes from the occupation id through GetJobAsset, not from a Role.
        iconCard.spriteName = GetJobAsset(clg.OccupationId);
        iconQuality.spriteName = ItemBase.GetQualityAsset(clg.Quality);
        iconJob.spriteName = ConstantManager.Instance.mFunctionPicAsset[(rpc.ERoleJob)clg.OccupationId];
        txtFight.text = string.Empty;
        txtMaxStrength.text = strengthLimit;
        txtAttack.text = (GetMainProperty((rpc.ERoleJob)clg.OccupationId, clg) * 2 + (clg.MinAttack + clg.MaxAttack) / 2).ToString() + string.Empty;
        txtDefense.text = (clg.Strength * 1 + clg.Defense).ToString() + string.Empty;
        txtAttackSpeed.text = ((int)clg.AttackSpeed).ToString();
        // Unlike the PlayerData overload, HP here also adds MaxHealth, so Physical 10 and
        // MaxHealth 100 give 420.
        txtMaxHp.text = (clg.Physical * 32 + clg.MaxHealth).ToString() + string.Empty;
    }

    /// <summary>
    /// Uses the same job mapping as the PlayerData version, with Intelligence in place of wit.
    /// </summary>
    private int GetMainProperty(rpc.ERoleJob roleJob, Colleague clg)
    {
        switch (roleJob)
        {
            case rpc.ERoleJob.ERJ_Assault: return clg.Agility;
            case rpc.ERoleJob.ERJ_Frigate: return clg.Strength;
            case rpc.ERoleJob.ERJ_Ghost: return clg.Agility;
            case rpc.ERoleJob.ERJ_Oracle: return clg.Intelligence;
            case rpc.ERoleJob.ERJ_Sniper: return clg.Intelligence;
        }
        return 0;
    }

    /// <summary>
    /// Occupation ids are the single-bit values 1, 2, 4, 8 and 16. Any other value, including a
    /// combination of them, gives an empty name.
    /// </summary>
    public string GetJobAsset(int jobId)
    {
        if (jobId == 1)
            return "UI_character_card_warrior";
        if (jobId == 2)
            return "UI_character_card_rogue";
        if (jobId == 4)
            return "UI_character_card_sorceress";
        if (jobId == 8)
            return "UI_character_card_archer";
        if (jobId == 16)
            return "UI_character_card_priest";
        return string.Empty;
    }
}
