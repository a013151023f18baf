/*
 * Fills a panel with a colleague's details, looked up by id at its current level. It shows a role
 * info view, an occupation card, an actor model, quality, race, occupation, weapon types, max
 * upgrade, name and background, and a row of skill icons. Clicking an icon selects it and replaces
 * the name and background text with the skill's name, type and description. Clicking the panel
 * puts the colleague's text back, and the role info view shows the card and info only on page 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetailsStrengthenPet : ViewPanel
{
	public UISprite card;
	public GameObject info;
	public GameObject model;
	public UISprite quality;
	public UILabel racial;
	public UILabel ocupation;
	public UILabel mainWeapon;
	public UILabel offWeapon;
	public UILabel maxUpgrade;

	public UILabel skillName;
	public UILabel skillDetails;
	public Transform skillParent;
	
	public Transform roleInfoParent;
	
	private Colleague clg;
	
	public UIItemSkill curSkill = null;
	/// <summary>
	/// Resolved skills keyed by skill id; cleared and rebuilt on each SetDetailsInfo.
	/// </summary>
	private Dictionary<int, Skill> listSkillShow = new Dictionary<int, Skill>();
	private List<UIItemSkill> listUISkills = new List<UIItemSkill>();

	public static void Show(int id)
	{
		// Any open instance is closed so a fresh panel is shown before Init.
		if( UIManager.Instance.hasPanel(ePanelType.DetailsStrengthenPet) )
		{
			UIManager.Instance.ClosePanel(ePanelType.DetailsStrengthenPet);
		}
		DetailsStrengthenPet sp = (DetailsStrengthenPet)UIManager.Instance.ShowPanel(ePanelType.DetailsStrengthenPet);
		sp.Init(id);
	}
	
	public void Init(int id)
	{
		Colleague colleague = ColleagueManager.Instance.GetCurrentLevelColleagueById(id);
		// With no colleague found, ColleaguePanel is closed and no field is filled in.
		if( colleague == null )
		{
			UIManager.Instance.ClosePanel(ePanelType.ColleaguePanel);
			return;
		}
		
		clg = colleague;
		SetDetailsInfo(colleague);
	}

    private void SetDetailsInfo(Colleague clg)
    {
        card.gameObject.SetActive(true);
		
		RoleManager rm = RoleManager.Show(roleInfoParent, new Vector3(0, 366f, 0), clg);
		rm._RoleInfo.m_SelectNotifyHandler = SelectNotify;

		SetCardName(clg.OccupationId);
		
		Game2D.ActorVo actorVo = new Game2D.ActorVo ();
		actorVo.id = clg.TypeId;
		actorVo.level = clg.Level;
		actorVo.bAddBoxCollider = false;
		actorVo.bOpenBoxCollider = false;
		Game2D.Actor actorUI = Game2D.SceneController.instance.CreateActorUI(actorVo, model, new Vector3(115, 138, 0), true, true);

        quality.spriteName = ItemBase.GetQualityAsset(clg.Quality);
        racial.text = Language.Lang(clg.Racial);
        ocupation.text = Language.Lang(clg.OccupationNameID);
        mainWeapon.text = Equip.GetEquipTypeName((eEquipType)clg.Mainhand);
        offWeapon.text = Equip.GetEquipTypeName((eEquipType)clg.Offhand);
        maxUpgrade.text = clg.MaxUpgrade.ToString();

        skillName.text = Language.Lang(clg.Name);
        skillDetails.text = Language.Lang(clg.Background);

        // Up to seven skill ids; those SkillManager cannot resolve are skipped.
        int[] skills = { clg.ActiveSkill1, clg.ActiveSkill2, clg.ActiveSkill3, clg.PassiveSkill1, clg.PassiveSkill2, clg.PassiveSkill3, clg.PassiveSkill4 };
        listSkillShow.Clear();
        MyTools.ClearItems(skillParent);//先摧毁子对象,不然会创建重复
        listUISkills.Clear();
        for (int i = 0; i < skills.Length; i++)
        {
            Skill skill = SkillManager.Instance.GetSkill(skills[i]);
            if (skill == null)
            {
                continue;
            }
            listSkillShow.Add(skill.id, skill);
        }
        int count = 0;
        foreach (KeyValuePair<int, Skill> item in listSkillShow)
        {
            GameObject go = UIItemSkill.New();
            UIItemSkill uis = go.GetComponent<UIItemSkill>();
            uis.Init(item.Value, null);
            uis.handler = SkillItem_Clicked;
            uis.SetPetSkillLevel(0);
            go.layer = skillParent.gameObject.layer;
            go.transform.parent = skillParent;
            // Icons are scaled to 0.7 and spaced by 0.7 of the icon width plus 2; e.g. width 100
            // gives 72-unit spacing, putting the third icon at x 144.
            go.transform.localPosition = new Vector3(count * (uis.icon.width * 0.7f + 2f), 0, 0);
            go.transform.localScale = new Vector3(0.7f, 0.7f, 1f);

            listUISkills.Add(uis);

            count++;
        }
    }

    private void SelectNotify(int selectPage)
    {
        card.gameObject.SetActive(1 == selectPage);
        info.SetActive(1 == selectPage);
    }

	private void SkillItem_Clicked( UIItemSkill uis )
	{
		if( curSkill != null )
		{
			curSkill.Selected = false;
		}
		uis.Selected = true;
		curSkill = uis;
		Skill skill = curSkill.skill;
        // Active and Final skills use type 1, all others 2; the label's text id is that plus
        // 1700000, so 1700001 or 1700002.
        int skillTypeId = (skill.type == SkillType.Active || skill.type == SkillType.Final) ? 1 : 2;
        skillName.text = Language.Lang(skill.nameId) + "（" + Language.Lang(skillTypeId + 1700000) + "）";
        skillDetails.text = Language.Lang(skill.describeId);
	}
	
	private void SetCardName(int job)
	{
		// Occupations not listed leave the card's sprite name empty.
		string res = string.Empty;
		switch (job)
		{
			case (int)eOccupationType.Warrior:
				res = "UI_character_card_warrior";
				break;
			case (int)eOccupationType.Thief:
				res = "UI_character_card_rogue";
				break;
			case (int)eOccupationType.Magic:
				res = "UI_character_card_sorceress";
				break;
			case (int)eOccupationType.Archer:
				res = "UI_character_card_archer";
				break;
			case (int)eOccupationType.Priest:
				res = "UI_character_card_priest";
				break;
		}
		card.spriteName = res;
	}
	
	public void OnClick_Panel()
	{
		// Deselects the current skill icon and restores the colleague's name and background.
		if( curSkill != null )
		{
			curSkill.Selected = false;
		}
		if( clg != null )
		{
			skillName.text = Language.Lang(clg.Name);
			skillDetails.text = Language.Lang(clg.Background);
		}
	}

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.DetailsStrengthenPet);
    }
}
