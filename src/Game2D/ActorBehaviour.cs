using UnityEngine;

namespace Game2D
{
	/// <summary>
	/// The parts of an actor prefab that Actor places things on: the body and its clothes, the
	/// effect mount points, the name and bar group, the talk bubble and the buff row.
	/// </summary>
	public class ActorBehaviour : MonoBehaviour
	{
		public GameObject body;
		public GameObject clothes;
		public GameObject dummy;
		public GameObject nameGroup;
		public UILabel nameMesh;
		public UILabel lvMesh;
		public UILabel mpMesh;
		public GameObject bubble;
		public UILabel bubbleLable;
		public GameObject buff;
		public GameObject Effect_Foot;
		public GameObject Effect_Chest;
		public GameObject Effect_Head;
		public GameObject Effect_HandL;
		public GameObject Effect_HandR;
		public GameObject Effect_WeaponMain;
		public GameObject Effect_WeaponDeputy;
	}
}
