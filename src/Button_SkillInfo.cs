/*
 * A skill icon button that locks the skill behind a mask and a required-level label until the role
 * is high enough. Init copies the skill's icon names into this component and into its UIBtnPressed
 * sibling, then sets Active. The Clicked setter switches between the normal and pressed icon,
 * keeps UIBtnPressed's base name in step with it, and shows the selection border.
 */
using UnityEngine;
using rpc;

public class Button_SkillInfo : MonoBehaviour
{
    public UISprite m_Icon;
	
    public UILabel	level;
    public UISprite border;
	public UISprite mask;
    public Skill skill;
    string iconNormal, iconPress;
    bool _clicked = false;
    bool _active = false;
	
    void Start()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public void Init(Skill skill,Role m_Role)
    {        
        this.skill = skill;
        iconNormal = skill.iconNormal;
        iconPress = skill.iconPress;
        m_Icon.spriteName = iconNormal;
        // Init needs a UIBtnPressed on the same object.
        gameObject.GetComponent<UIBtnPressed>().OldName = iconNormal;
        gameObject.GetComponent<UIBtnPressed>().pressName = iconPress;
        // Example: at role level 8 with skill level 10 the label shows "Lv 10" and the mask is
        // shown. At role level 10 the label is empty and the mask is hidden.
        if (m_Role.mLevel < skill.level)
        {
            level.text = "Lv " + skill.level;
            Active = false;
        }
        else
        {
            level.text = string.Empty;
            Active = true;
        }
    }
	
    public bool Clicked
    {
        set
        {            
            _clicked = value;
            if (_clicked)
            {
                m_Icon.spriteName = iconPress;
                // UIBtnPressed's stored name follows the selection, so the selected icon stays in
                // place.
                gameObject.GetComponent<UIBtnPressed>().OldName = iconPress;
                border.gameObject.SetActive(true);
            }
            else
            {
                m_Icon.spriteName = iconNormal;
                gameObject.GetComponent<UIBtnPressed>().OldName = iconNormal;
                border.gameObject.SetActive(false);
            }
        }
    }
	
    public bool Active
    {
        set
        {
            // When the skill is inactive the mask covers the icon.
            _active = value;
            if(_active)
            {
                mask.gameObject.SetActive(false);
            }
            else
            {
                mask.gameObject.SetActive(true);
            }
           
        }
    }
}
