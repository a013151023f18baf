using UnityEngine;

namespace Game2D
{
	/// <summary>
	/// Passes a click on an actor's display to target's functionName with the clicked object. Flag
	/// off (a panel covers the scene) drops every click; BtnShelter off drops the one click that a
	/// button over the scene has already taken.
	/// </summary>
	public class ClickBehaviour : MonoBehaviour
	{
		public static bool Flag = true;
		public static bool BtnShelter = true;
		public GameObject target;
		public string functionName;

		void OnClick()
		{
			if (!BtnShelter)
			{
				BtnShelter = true;
				return;
			}
			if (!Flag || target == null || string.IsNullOrEmpty(functionName))
			{
				return;
			}
			target.SendMessage(functionName, gameObject);
		}
	}
}
