/*
 * Data record holding an id, required skill points and role level limit.
 */
using UnityEngine;
using Game2D;
using QtUtilities;

public class SkillAdd
{
	public int id;
	public int needSkillPoint;
	public int limitRoleLevel;
}
