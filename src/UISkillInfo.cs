/*
 * Builds a skill description bubble. The dir flag chooses text color, background sprite and which
 * side the text is anchored on. PopSkillInfo raises handler with this bubble.
 */
using UnityEngine; 

public delegate void SkillInfoPop(UISkillInfo uisi);
 
public class UISkillInfo : MonoBehaviour 
{

	public static GameObject New() 
	{
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "ItemSkillInfo"); 
	} 
	
	public UISprite bg; 
	public UILabel txt; 
	
	public SkillInfoPop handler;
	public bool dir; 
	public void Init(Skill skill , bool dir ) 
	{ 
		// dir true gives green text, the first background sprite, left pivot and x = -268. dir
		// false gives red text, the second sprite, right pivot and x = 268.
		txt.text = ((!dir)?"[FF0000]":"[00ff84]") +Language.Lang (skill.fightDetailId)	+ "[-]";
		this.dir = dir;
		if (dir)
		{
			bg.spriteName = "UI_skill_info_bg";
			txt.pivot = UIWidget.Pivot.Left;
			txt.gameObject.transform.localPosition = new Vector3( -268, 0, 0);
		}
		else
		{
			bg.spriteName = "UI_skill_info_bg2";
			txt.pivot = UIWidget.Pivot.Right;
			txt.gameObject.transform.localPosition = new Vector3( 268, 0, 0);
		}
	} 
	
	/// <summary>
	/// Does nothing when no handler is set.
	/// </summary>
	public void PopSkillInfo()
	{
		if (handler != null)
			handler(this);
	}
}
