using UnityEngine;

namespace Game2D
{
	/// <summary>
	/// A map prefab's layers, back to front, and its size in scene units (one tile is 1360 wide).
	/// </summary>
	public class MapInfo : MonoBehaviour
	{
		public Vector2 size = new Vector2(1360f, 720f);
		public GameObject back;
		public GameObject back2;
		public GameObject back3;
		public GameObject middle;
		public GameObject front;
	}
}
