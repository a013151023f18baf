/*
 * A formation slot that shows a role's avatar, level with strengthen count, job icon and quality
 * colour, and reports clicks. Reset finds the child widgets by name and binds the Border button to
 * OnClick, which raises onClick with this cell. Init(Role) works out the display values. The main
 * role is read from the account and its avatar is picked by job plus a clothing suffix; other
 * roles are looked up by role id. The private Init then applies these values and stores the guid.
 */
using UnityEngine;
using System;

public class FormationCell : MonoBehaviour
{
    public UISprite bg = null;
    public UITexture avatar = null;
    public UILabel levelAndStrengthen = null;
    public UISprite job = null;
    public UISprite quality = null;
    public GameObject selectFlag;

    [HideInInspector]
    public long guid;
    [HideInInspector]
    public int roleId;

    void Reset()
    {
        // Each child is looked up by a fixed name, so renaming Bg, Avatar, LevelAndStrengthen,
        // Job, Quality, Flag or Border breaks this wiring.
        bg = transform.FindComponent<UISprite>("Bg");
        avatar = transform.FindComponent<UITexture>("Avatar");
        levelAndStrengthen = transform.FindComponent<UILabel>("LevelAndStrengthen");
        job = transform.FindComponent<UISprite>("Job");
        quality = transform.FindComponent<UISprite>("Quality");
        selectFlag = transform.Find("Flag").gameObject;

        UIButton button = transform.FindComponent<UIButton>("Border");
        EventDelegate.Set(button.onClick, OnClick);
    }

    public event Action<FormationCell> onClick;

    public void Init(Role role)
    {
        // roleId always comes from the passed role, while in the main-role branch the guid and
        // stats come from the account's main role.
        roleId = role.mRoleID;

        if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
        {
            Role mainRole = Account.instance.mPlayer.getMainRole();
            // The main role's avatar data is keyed by job, not by role id.
            RoleData roleData = RoleCache.instance.GetRoleData((int)mainRole.mJob);
            string name = roleData.avatorName;
            Equip equip = mainRole.GetEquip(eEquipWearPos.Clothing_Cloth);
            // Time-limited clothing leaves the base avatar name unchanged.
            if (equip != null && !equip.IsTimeLimit)
            {
                // Only the last character of the bone texture name is tested. A name ending in "3"
                // makes the avatar name end in "_3"; a non-digit adds nothing.
                string sz = equip.m_BoneTextureName.Substring(equip.m_BoneTextureName.Length - 1, 1);
                int suffix = 0;
                if (int.TryParse(sz, out suffix))
                {
                    name = name + "_" + suffix;
                }
            }
            int strengthenTime = (int)mainRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
            Init(mainRole.mGUID 
            , (eQuality)(int)mainRole.getRoleBaseValue(rpc.AttrType.AT_Quality)
            , name
            , mainRole.mLevel
            , strengthenTime
            , mainRole.mJob);
        }
        else
        {
            RoleData roleData = RoleCache.instance.GetRoleData(role.mRoleID);
            int strengthenTime = (int)role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
            Init(role.mGUID, (eQuality)((int)role.getRoleBaseValue(rpc.AttrType.AT_Quality)), roleData.avatorName, role.mLevel, strengthenTime, role.mJob);
        }
    }

    private void Init(long guid, eQuality quality, string textureName, int level, int strengthen, rpc.ERoleJob job)
    {
        this.guid = guid;
        avatar.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + textureName) as Texture;
        // For example, level 12 with strengthen 3 reads "Lv12 +3".
        levelAndStrengthen.text = "Lv" + level + " +" + strengthen;
        this.job.spriteName = UIRole.GetFunctionAsset(job);
        bg.color = Role.GetRoleQuality(quality);
        this.quality.spriteName = ItemBase.GetQualityAsset(quality);
    }

    private void LoadIconComplite(string pkg, string name, UnityEngine.Object obj, System.Object arg)
    {
        // The Unity bool check on gameObject skips a cell that has been destroyed before the load
        // returned.
        if (!gameObject || obj == null)
            return;
        Texture tex = obj as Texture;
        avatar.mainTexture = tex;
    }

    void OnClick()
    {
        // With no subscribers, a click does nothing.
        if (onClick != null)
        {
            onClick(this);
        }
    }
}
