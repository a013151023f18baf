/*
 * Extends the card cell with a strength suffix, a duty texture taken from the job's property, and
 * a main-role flag.
 */
using UnityEngine;
using rpc;

public class RoleShowAsCell : RoleCardInfoShowCell
{
    public UITexture duty;
    public GameObject mainRoleFlag;

    protected virtual void Reset()
    {
        base.Reset();
        duty = transform.FindComponent<UITexture>("Info/Duty");
        mainRoleFlag = transform.Find("Info/MainRoleFlag").gameObject;
    }

    public virtual void SetInfo(int level, string name, int strength, ERoleJob job, bool mainRole = false)
    {
        base.SetInfo(level, name, job);
        // This appends to the text the base call set, so level 12, name Ann and strength 3 give
        // "12.Ann+3".
        levelAndName.text += "+" + strength;
        string job2 = UIItem.GetPropertyResourceName(Role.GetRoleProperty(job));
        this.duty.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + job2) as Texture;
        this.mainRoleFlag.SetActive(mainRole);
    }
}
