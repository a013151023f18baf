/*
 * Adds a text block to the actor cell showing level and name, job name, job icon and a quality
 * colour. Del hides this block along with the actor.
 */
using UnityEngine;
using rpc;

public class RoleInfoShowCell : RoleShowCell
{
    public UILabel levelAndName;
    public UILabel job;
    public UISprite jobIcon;
    public GameObject info;

    protected virtual void Reset()
    {
        base.Reset();
        levelAndName = transform.FindComponent<UILabel>("Info/LevelAndName");
        job = transform.FindComponent<UILabel>("Info/Job");
        jobIcon = transform.FindComponent<UISprite>("Info/JobIconBg/Icon");
        info = transform.Find("Info").gameObject;
    }

    public virtual void SetInfo(int level, string name, ERoleJob job)
    {
        // Level and name are joined with a dot, so level 12 and name Ann give "12.Ann".
        this.levelAndName.text = level + "." + name;
        this.job.text = Role.GetRoleJob(job);
        this.jobIcon.spriteName = UIRole.GetFunctionAsset(job);
        this.info.SetActive(true);
    }

    public virtual void SetQuality(eQuality quality)
    {
        this.levelAndName.color = Role.GetRoleQuality(quality);
    }

    public virtual void Del()
    {
        base.Del();
        info.SetActive(false);
    }
}
