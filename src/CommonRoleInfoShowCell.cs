/*
 * Fills a role cell's info block from several data sources: the quality frame, a
 * "level.name+strength" label, a property texture, the job text and icon, and a main-role tag.
 * Each typed SetInfo overload converts its source and passes it to the six-argument SetInfo, which
 * does all the drawing. Derived cells override the overloads to add to it. SetNullInfo blanks the
 * same widgets, hiding sprites through alpha and clearing text, which is why SetInfo sets alpha
 * and enabled again. Every widget SetInfo touches is null-checked, so a prefab may leave any of
 * them out.
 */
using UnityEngine;
using rpc;

public class CommonRoleInfoShowCell : CommonRoleShowCell
{
    public UISprite qualityIcon;
    public UILabel levelAndNameAndStrength;

    public UITexture dutyIcon;
    public UILabel IsMainRole;

    public UILabel job;
    public UISprite jobIcon;

    public GameObject info;

    protected override void Reset()
    {
        base.Reset();

        qualityIcon = transform.FindComponent<UISprite>("Info/QualityIcon");
        levelAndNameAndStrength = transform.FindComponent<UILabel>("Info/LevelAndNameStrength");
        dutyIcon = transform.FindComponent<UITexture>("Info/LevelAndNameStrength/Icon");
        job = transform.FindComponent<UILabel>("Info/Job");
        jobIcon = transform.FindComponent<UISprite>("Info/Job/Icon");

        IsMainRole = transform.FindComponent<UILabel>("Info/MainRole");

        // Reset needs an "Info" child; Find returning null would throw when .gameObject is read.
        info = transform.Find("Info").gameObject;
    }

    public virtual void SetInfo(PlayerData data)
    {
        // For PlayerData the job name is used as the displayed name, and the main-role flag stays
        // false.
        SetInfo(data.level, data.jobName, (ERoleJob)data.jobID, data.mStrength, (eQuality)data.quality);
    }

    public virtual void SetInfo(PartnerData data)
    {
        // Strength comes from m_StrengthenTime, and only ERT_MainRole counts as the main role.
        SetInfo(data.m_level, data.m_name, data.m_job, data.m_StrengthenTime, (eQuality)data.m_qulity, data.m_RoleType == ERoleType.ERT_MainRole);
    }

    public virtual void SetInfo(Colleague data)
    {
        SetInfo(data.Level, Language.Lang(data.Name), (ERoleJob)data.OccupationId, data.Strength, data.Quality);
    }

    public virtual void SetInfo(Role role)
    {
        // Unlike the PartnerData path, ERT_Unknown also counts as the main role here. Strength and
        // quality are read as base attribute values and cast to int.
        bool isMainRole = (role.mRoleTye == ERoleType.ERT_MainRole || role.mRoleTye == ERoleType.ERT_Unknown);
        SetInfo(role.mLevel, role.mName, role.mJob, (int)role.getRoleBaseValue(AttrType.AT_StrengthenTime), (eQuality)(int)role.getRoleBaseValue(AttrType.AT_Quality), isMainRole);
    }

    public virtual void SetInfo(team_member member)
    {
        SetInfo(member.level, member.roleName, member.roleJob, member.strengthenTime, (eQuality)member.quality);
    }

    public virtual void SetInfo(int level, string name, ERoleJob job, int Strength, eQuality quality, bool isMainRole = false)
    {
        if (qualityIcon)
        {
            qualityIcon.alpha = 1;
            qualityIcon.enabled = true;
            qualityIcon.spriteName = ItemBase.GetQualityAsset(quality);
        }

        // PD is used only for strengthenLimit, and it is read only when Strength > 0.
        PlayerData PD = PlayerDataManager.Instance.GetPlayerData((int)quality, level, job);
        string strStrength = string.Empty;
        // Example: Strength 0 adds no suffix. Strength 3 with a limit of 10 gives "+3", so the
        // label reads "25.Name+3" at level 25. Strength 10 or more with a limit of 10 gives
        // "+Max".
        if (Strength > 0)
        {
            strStrength = "+" + (Strength < PD.strengthenLimit ? Strength.ToString() : "Max");
        }
        if (levelAndNameAndStrength)
        {
            levelAndNameAndStrength.text = level + "." + name + strStrength;
            levelAndNameAndStrength.color = Role.GetRoleQuality(quality);
        }

        // The property comes from the job, and its texture is loaded synchronously from the
        // Texture folder on every call.
        string propertyIconName = UIItem.GetPropertyResourceName(Role.GetRoleProperty(job));
        if (dutyIcon)
        {
            dutyIcon.alpha = 1f;
            dutyIcon.enabled = true;
            dutyIcon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + propertyIconName) as Texture;
        }        
        if (this.job)
        {
            this.job.text = Role.GetRoleJob(job);
        }
        if (jobIcon)
        {
            jobIcon.alpha = 1;
            jobIcon.enabled = true;
            jobIcon.spriteName = UIRole.GetFunctionAsset(job);
        }

        // The main-role label is set for the main role and emptied otherwise; SetNullInfo empties it too.
        if (isMainRole && IsMainRole)
        {
            // The text is prefixed with entry 6 of the shared colour dictionary, and the label
            // colour is also set to red.
            IsMainRole.text = ConstantManager.Instance.mColorDict[6] + Language.Lang(1570720);
            IsMainRole.color = Color.red;
        }
        else if (IsMainRole)
        {
            IsMainRole.text = string.Empty;
        }

        if (info)
        {
            info.SetActive(true);
        }
    }

    /// <summary>
    /// Sprites are hidden with alpha 0 instead of being disabled, so SetInfo's alpha 1 brings them
    /// back. The info object itself stays active.
    /// </summary>
    public virtual void SetNullInfo()
    {
        if (qualityIcon)
        {
            qualityIcon.alpha = 0;
        }
        if (levelAndNameAndStrength)
        {
            levelAndNameAndStrength.text = string.Empty;
        }
        if (dutyIcon)
        {
            dutyIcon.alpha = 0;
        }
        if (job)
        {
            job.text = string.Empty;
        }
        if (jobIcon)
        {
            jobIcon.alpha = 0;
        }
        if (IsMainRole)
        {
            IsMainRole.text = string.Empty;
        }
    }

    /// <summary>
    /// Both overloads call RoleShowCell.Init with the guid stored on this cell; in the second,
    /// cloth defaults to null.
    /// </summary>
    public void SetModeinfo(int templateId, Game2D.ActorVo cloth, bool bUiScale = false)
    {
        base.Init(templateId, cloth, bUiScale, guid);
    }

    public void SetModeinfo(int templateId, ClothingInfo cloth = null, bool bUiScale = false)
    {
        base.Init(templateId, cloth, bUiScale, guid);
    }
    /// <summary>
    /// Adds hor to x and ver to y on top of the current position, so repeated calls add up. Scale
    /// is set, not multiplied. Example: ver 10, hor -5, scal 0.8 moves each transform by (-5, 10,
    /// 0) and sets its scale to (0.8, 0.8, 0.8).
    /// </summary>
    public static void AdjustPos(Transform[] tra, int ver = 0, int hor = 0, float scal = 1f)
    {
        foreach (Transform transform in tra)
        {
            transform.localPosition += new Vector3(hor, ver);
            transform.localScale = new Vector3(scal, scal, scal);
        }
    }
    public static void ConcealInfo(GameObject[] obj)
    {
        foreach (GameObject gameobj in obj)
        {
            // Deactivates every object in the array.
            gameobj.SetActive(false);
        }
    }

    public override void Del()
    {
        base.Del();

        // After the base cleanup, the whole info block is hidden.
        info.SetActive(false);
    }
}
