/*
 * Fills the value labels of a partner property panel from a Role. Intimacy comes from the role's
 * base attribute, and race, job, weapon types and strengthen limit come from the PetData looked up
 * by role ID and level. Max level comes from a separate lookup by ID alone. The caption labels are
 * never written here.
 */
using UnityEngine;

public class Partner_PropertySpecial : MonoBehaviour
{
    public UILabel Intimacy;
    public UILabel Race;
    public UILabel Job;
    public UILabel WeaponMain;
    public UILabel WeaponDeputy;
    public UILabel MaxUpgrade;
    public UILabel MaxLevel;

    public UILabel IntimacyValue;
    public UILabel RaceValue;
    public UILabel JobValue;
    public UILabel WeaponMainValue;
    public UILabel WeaponDeputyValue;
    public UILabel MaxUpgradeValue;
    public UILabel MaxLevelValue;

	void Start () {
	
	}

    public void SetRoleInfo(Role role)
    {
        PetData data = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
        IntimacyValue.text = role.getRoleBaseValue(rpc.AttrType.AT_Intimacy).ToString();
        RaceValue.text = Language.Lang(data.RaceWordID, string.Empty);

        // jobName goes through System.Convert.ToInt32 before use as a language ID, so text that is
        // not a number throws here.
        JobValue.text = Language.Lang(System.Convert.ToInt32(data.jobName), string.Empty);
        WeaponMainValue.text = Equip.GetEquipTypeName((eEquipType)data.mainWeaponType);
        WeaponDeputyValue.text = Equip.GetEquipTypeName((eEquipType)data.fuWeaponType);
        MaxUpgradeValue.text = data.strengthenLimit.ToString();
        MaxLevelValue.text = PetCache.instance.GetPetMaxLevel(role.mRoleID).ToString();
    }
}
