/*
 * Adds a job card sprite to the role info cell. Each SetInfo overload lets the base fill the text
 * and icons, then maps the job to a card with GetCardNameByActorId. SetNullCard and Init show the
 * unknown-job card from Role.GetEquipViewCardName instead. Del hides the card after the base
 * cleanup.
 */
using UnityEngine;
using rpc;

public class CommonRoleCardInfoShowCell : CommonRoleInfoShowCell
{
    public UISprite card;

    protected override void Reset()
    {
        base.Reset();

        // The base fields are found first, then the "Card" child.
        card = transform.FindComponent<UISprite>("Card");
    }

    public override void SetInfo(PlayerData data)
    {
        base.SetInfo(data);

        // The numeric jobID is cast to ERoleJob before the lookup.
        card.spriteName = GetCardNameByActorId((ERoleJob)data.jobID);
    }

    public override void SetInfo(PartnerData data)
    {
        base.SetInfo(data);

        card.spriteName = GetCardNameByActorId(data.m_job);
    }

    public override void SetInfo(Colleague data)
    {
        base.SetInfo(data);

        card.spriteName = GetCardNameByActorId((ERoleJob)data.OccupationId);
    }

    public override void SetInfo(Role role)
    {
        base.SetInfo(role);

        card.spriteName = GetCardNameByActorId(role.mJob);
    }

    public override void SetInfo(team_member member)
    {
        base.SetInfo(member);

        card.spriteName = GetCardNameByActorId(member.roleJob);
    }

    public override void SetInfo(int level, string name, rpc.ERoleJob job, int Strength, eQuality quality, bool isMainRole = false)
    {
        base.SetInfo(level, name, job, Strength, quality, isMainRole);

        card.spriteName = GetCardNameByActorId(job);
    }

    /// <summary>
    /// With IsCloseInfo true the whole info block is hidden; with false it stays visible but is
    /// blanked by SetNullInfo. In both cases the actor root is hidden, and the card is turned back
    /// on because Del may have hidden it.
    /// </summary>
    public virtual void SetNullCard(bool IsCloseInfo = true)
    {
        card.gameObject.SetActive(true);

        if (IsCloseInfo)
        {
            info.SetActive(false);
        }
        else
        {
            base.SetNullInfo();
        }

        actorRoot.gameObject.SetActive(false);

        card.spriteName = Role.GetEquipViewCardName(ERoleJob.ERJ_Unknown);
    }

    /// <summary>
    /// Example: ERJ_Sniper gives "UI_character_card_sorceress". A job with no case returns
    /// string.Empty. ERJ_Unknown maps to the random card here, while SetNullCard and Init use
    /// Role.GetEquipViewCardName.
    /// </summary>
    public static string GetCardNameByActorId(ERoleJob job)
    {
        string icon = string.Empty;

        switch (job)
        {
            case ERoleJob.ERJ_Unknown:
                icon = "UI_character_card_random_s";
                break;

            case ERoleJob.ERJ_Frigate:
                icon = "UI_character_card_warrior";
                break;

            case ERoleJob.ERJ_Assault:
                icon = "UI_character_card_rogue";
                break;

            case ERoleJob.ERJ_Sniper:
                icon = "UI_character_card_sorceress";
                break;

            case ERoleJob.ERJ_Ghost:
                icon = "UI_character_card_archer";
                break;

            case ERoleJob.ERJ_Oracle:
                icon = "UI_character_card_priest";
                break;
        }
        return icon;
    }

    public virtual void Init(int guid)
    {
        // Stores the guid that SetModeinfo later passes to the base Init.
        this.guid = guid;
        card.spriteName = Role.GetEquipViewCardName(ERoleJob.ERJ_Unknown);        
    }

    public override void Del()
    {
        base.Del();

        card.gameObject.SetActive(false);
    }
}
