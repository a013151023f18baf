/*
 * Game2D delegate signature taking one UnityEngine GameObject as its argument.
 */
using UnityEngine;

namespace Game2D
{
	public delegate void ActionEvent(GameObject evt);
}
