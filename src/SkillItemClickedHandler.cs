/*
 * Delegate signature receiving one UIItemSkill for click handling.
 */
using UnityEngine;

public delegate void SkillItemClickedHandler(UIItemSkill skill);
