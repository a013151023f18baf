/*
 * Delegate signature receiving one UISkill for click handling.
 */
using UnityEngine;

public delegate void SkillItem_Clicked(UISkill uiSkill);
