/*
 * Extends the role info cell with a card sprite chosen from the role's job, and puts back the
 * unknown-job card when the cell is cleared.
 */
using UnityEngine;
using rpc;

public class RoleCardInfoShowCell : RoleInfoShowCell
{
    public UISprite card;

    protected virtual void Reset()
    {
        base.Reset();
        card = transform.FindComponent<UISprite>("Card");
    }

    public virtual void SetInfo(int level, string name, ERoleJob job)
    {
        base.SetInfo(level, name, job);
        card.spriteName = Role.GetEquipViewCardName(job);
    }

    public virtual void Del()
    {
        base.Del();
        card.spriteName = Role.GetEquipViewCardName(ERoleJob.ERJ_Unknown); ;
    }
}
