/*
 * Shows a skill icon with a level label, a lock mask and a selection border. Pressing swaps in the
 * pressed texture unless the item is selected. Selected and Active change the border and the mask.
 * Clicks go to the handler delegate.
 */
using UnityEngine;

public delegate void SkillItemClickedHandler(UIItemSkill uis);

public class UIItemSkill : MonoBehaviour
{
	public UITexture icon;
	public UITexture border;
	public GameObject mask;
	public UILabel level;
	
	public SkillItemClickedHandler handler;
	
	// skill
	public Skill skill;
	
	/// <summary>
	/// Loads the skill item prefab synchronously from the GameUI element folder.
	/// </summary>
	public static GameObject New()
	{
		return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Skill");
	}
	
	/// <summary>
	/// Every item starts with an empty level text and a hidden border until Init or Selected
	/// changes them.
	/// </summary>
	void Awake()
	{
		level.text = string.Empty;
		border.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Active is only ever set to true here. An item for an unlearned skill keeps whatever mask
	/// state it already had.
	/// </summary>
	public void Init(Skill skill, Role m_Role)
	{
		this.skill = skill;
		LoadIcon(skill.iconNormal);
		if (skill.isLearned)
		{
			Active = true;
		}
		SetLevel(skill.level, skill.levelMax);
	}
	
	public void OnClicked()
	{
		if (handler != null)
			handler(this);
	}
	
	public void OnPressed()
	{
		// While the item is selected, press and release leave the pressed icon in place. Without a
		// skill both do nothing.
		if (!_selected && skill != null)
		{
			Debug.Log("selected skill id : " + skill.id);
			LoadIcon(skill.iconPress);
		}
	}
	
	public void OnReleased()
	{
		if (!_selected && skill != null)
		{
			LoadIcon(skill.iconNormal);
		}
	}
	
	private bool _selected = false;
	/// <summary>
	/// Assumes Init has already run, because it reads the skill's icon names without a null check.
	/// </summary>
	public bool Selected
	{
		set
		{
			_selected = value;
			if (_selected)
			{
				LoadIcon(skill.iconPress);
				border.gameObject.SetActive(true);
			}
			else
			{
				LoadIcon(skill.iconNormal);
				border.gameObject.SetActive(false);
			}
		}
	}
	
	private bool _active = false;
	public bool Active
	{
		get { return _active; }
		set
		{
			_active = value;
			if (_active)
			{
				mask.SetActive(false);
			}
			else
			{
				mask.SetActive(true);
			}
		}
	}
	
	public void SetLevel(int curLevel, int maxLevel)
	{
		level.text = curLevel.ToString() + "/" + maxLevel.ToString();
	}
	
	/// <summary>
	/// Passing 0 keeps the skill's current level. The "LV.n" text appears only for a positive level
	/// on a skill whose max level is above 1, and the text is cleared otherwise.
	/// </summary>
	public void SetPetSkillLevel(int curlevel = 0)
	{
		if (curlevel != 0)
		{
			skill.level = curlevel;
		}
		
		if (skill.level > 0 && skill.levelMax > 1)
		{
			level.text = "LV."+skill.level;
		}
		else
		{
			level.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Icons are loaded synchronously from the Texture resource folder. If the load returns no
	/// Texture, the icon is left with no texture.
	/// </summary>
	private void LoadIcon(string name)
	{
		icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + name) as Texture;
	}
}
