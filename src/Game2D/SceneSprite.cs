using UnityEngine;

namespace Game2D
{
	/// <summary>
	/// A sprite of the scene atlas drawn in scene units (an actor's blood, mana and level bars). It
	/// grows from its pivot, by default the left edge, so a bar shortens from the right.
	/// </summary>
	public class SceneSprite : MonoBehaviour
	{
		public string spriteName;
		public int width;
		public int height;
		public UIWidget.Pivot pivot = UIWidget.Pivot.Left;
	}
}
