/*
 * Wraps a UIItemSkill for the main role's skill slot. Init hands the skill to the inner item, and
 * the inner item's clicks are re-raised as this wrapper through handler. RunHighlight plays a
 * short sprite animation on a timer, and the animation stops itself at the end.
 */
using UnityEngine;

public delegate void MainRoleSkillSkillItemClickedHandler(UIMainRoleSkill uis);

public class UIMainRoleSkill : MonoBehaviour
{
	public UIItemSkill icon;
	public GameObject goSkill;
	public GameObject iconLock;
	public UILabel limitLv;
	public UISprite iconHighlight;
	
	private bool isCDing = false;
	
	public MainRoleSkillSkillItemClickedHandler handler;
	
	/// <summary>
	/// Seven frames play 0, 1, 2, 3 and then back down to 0, one frame per invoke tick.
	/// </summary>
	private string[] arrHighlight = new string[]{"Effect_009_0", "Effect_009_1", "Effect_009_2", "Effect_009_3", "Effect_009_2", "Effect_009_1", "Effect_009_0"};
	/// <summary>
	/// This is the next frame to show. It is reset to 0 when the animation ends, so a later run
	/// starts from the beginning.
	/// </summary>
	private int index = 0;
	
	private Skill _skill;
	
	public Skill Skill
	{
		get {return _skill;}
	}
	
	void Awake()
	{
		iconHighlight.gameObject.SetActive(false);
	}
	
	public void Init(Skill skill)
	{
		_skill = skill;
		icon.Init(skill, Account.instance.mPlayer.getMainRole());
		icon.handler = ItemClicked;
	}
	
	public bool CDing
	{
		get { return isCDing; }
		set { isCDing = value; }
	}
	
	/// <summary>
	/// Skills with no cooldown never flash. Otherwise Highlight is repeated every 0.05 seconds
	/// until all seven frames have played.
	/// </summary>
	public void RunHighlight()
	{
		if (_skill.coolTime == 0)
			return;
			
		iconHighlight.gameObject.SetActive(true);
		InvokeRepeating("Highlight", 0.001f, 0.05f);
	}
	
	private void Highlight()
	{
		// Frames at positions 0 to 3 are drawn with identity rotation and positions 4 to 6 with a
		// different rotation. The rotation is reset to identity when the run ends.
		if (index <= 3)
			iconHighlight.transform.localRotation = Quaternion.identity;
		else
			iconHighlight.transform.localRotation = new Quaternion(0, 0, 180,0);
		
		iconHighlight.spriteName = arrHighlight[index];
		index ++;
		
		if (index >= arrHighlight.Length)
		{
			index = 0;
			iconHighlight.transform.localRotation = Quaternion.identity;
			iconHighlight.gameObject.SetActive(false);
			CancelInvoke("Highlight");
		}
	}
	
	/// <summary>
	/// Turns the inner item's click into a click on this wrapper, so listeners get the slot object
	/// and its Skill.
	/// </summary>
	private void ItemClicked(UIItemSkill uis)
	{
		if (handler != null)
			handler(this);	
	}
}
