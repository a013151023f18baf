/*
 * Describes one floating combat text: its kind, world position, amount, damage type and side.
 */
namespace Game2D
{
	public class FightFontVo
	{
		public FightFontType type;
		public UnityEngine.Vector3 position;
		public float damage;
		public FightDamageType damagetype;
		public bool isLeft;
	}
}
