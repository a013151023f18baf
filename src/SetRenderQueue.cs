using UnityEngine;

/// <summary>
/// Holds the render queue a model is drawn at, so it sorts between NGUI draw calls (see
/// MyRenderWithUIDepth).
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
	public int RenderQueue = 3000;
}
