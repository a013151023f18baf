/*
 * Holds data and library version constants.
 */
namespace DragonBones.Core
{
	public class DragonBones
	{
		public const string DATA_VERSION = "2.3";
		public const string VERSION = "2.4";
		public const int VERSION_NUMBER = 2400;
		public DragonBones()
		{
		}
	}
}
