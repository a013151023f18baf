using UnityEngine;

/// <summary>
/// Draws the renderers under this object at a given render queue, so a model sorts between NGUI
/// draw calls (MyRenderWithUIDepth keeps it at its widget's queue).
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
	private int renderQueue = 3000;

	public int RenderQueue
	{
		get { return renderQueue; }
		set
		{
			renderQueue = value;
			foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
			{
				foreach (Material m in r.materials)
				{
					m.renderQueue = value;
				}
			}
		}
	}
}
