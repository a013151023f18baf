/*
 * Shows one small skill icon on a role card. When UIRole reports that the skill's cooldown has
 * ended, it flashes a four-frame highlight on a timer.
 */
using UnityEngine;


public class UIRoleSkill : MonoBehaviour
{
	public UITexture icon;
	public UISprite iconHighlight;
	
	public static GameObject New()
	{
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "RoleSkill");
	}
	
	private Skill _skill;
	
	public Skill Skill
	{
		get { return _skill; }
	}
	
	private int index = 0;
	
	void Awake()
	{
		iconHighlight.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Only stores the skill and loads its normal icon synchronously from the Texture folder.
	/// </summary>
	public void Init(Skill skill)
	{
		_skill = skill;
		icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + skill.iconNormal) as Texture;
	}
	
	public void RunHighlight()
	{
		// Skills with no cooldown do not flash. Otherwise a frame is shown every 0.1 seconds.
		if (_skill.coolTime == 0)
			return;
			
		
		
		iconHighlight.gameObject.SetActive(true);
		InvokeRepeating("Highlight", 0.001f, 0.1f);
	}
	
	private void Highlight()
	{
		// Frames are named by index, 0 to 3. After the fourth frame the overlay hides, the index
		// resets and the repeat is cancelled.
		iconHighlight.spriteName = "Effect_009_" + index;
		index ++;
		
		if (index >= 4)
		{
			index = 0;
			iconHighlight.gameObject.SetActive(false);
			CancelInvoke("Highlight");
		}
	}
}
