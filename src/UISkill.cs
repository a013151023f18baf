/*
 * Shows a skill as a pressable button with a border. Init or Start fills the normal and pressed
 * sprite names. The Active setter then switches the button's resting sprite and the border, and
 * clicks go to handler.
 */
using UnityEngine;

public delegate void SkillItem_Clicked(UISkill us);

public class UISkill : MonoBehaviour
{
	public UISprite icon;
	public UISprite border;
	
	public UIBtnPressed btnPressed;
	
	public SkillItem_Clicked handler;

	public Skill skill;
	
	private string iconNormal;
	private string iconPressed;
	private bool isActive;
	
	void Start()
	{
		// Read back from the button only when Init has not already set the names.
		if (skill == null)
		{
			iconNormal = btnPressed.background.spriteName;
			iconPressed = btnPressed.pressName;
		}
		// Applies any Active value set before Start. Until Active is first set, isActive is false,
		// so the border starts hidden.
		border.gameObject.SetActive(isActive);
	}
	
	/// <summary>
	/// This does not touch the border, and it sets the button's resting, old and pressed sprite
	/// names from the skill.
	/// </summary>
	public void Init(Skill skill)
	{
		this.skill = skill;
		iconNormal = this.skill.iconNormal;
		iconPressed = this.skill.iconPress;
		btnPressed.background.spriteName = iconNormal;
		btnPressed.OldName = iconNormal;
		btnPressed.pressName = iconPressed;
	}
	
	public void Item_Clicked()
	{
		if (handler != null)
			handler(this);
	}
	
	/// <summary>
	/// While active, the pressed sprite becomes both the shown sprite and OldName, so the button
	/// stays pressed-looking. pressName is left as Init set it.
	/// </summary>
	public bool Active
	{
		set
		{
			isActive = value;
			if (value)
			{
				btnPressed.background.spriteName = iconPressed;
				btnPressed.OldName = iconPressed;
				border.gameObject.SetActive(true);
			}
			else
			{
				btnPressed.background.spriteName = iconNormal;
				btnPressed.OldName = iconNormal;
				border.gameObject.SetActive(false);
			}
		}
	}
}
