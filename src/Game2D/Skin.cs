/*
 * Constant names for an actor's skin parts: main, weapon and cloak.
 */
using UnityEngine;

namespace Game2D
{
	public class Skin
	{
		public const string Main = "Main";
		public const string Weapon = "Weapon";
		public const string Cloak = "Cloak";
	}
}
