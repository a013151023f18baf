/*
 * Delegate signature receiving the int id of a skill.
 */
using UnityEngine;

public delegate void SkillCDEnd(int skillId);
