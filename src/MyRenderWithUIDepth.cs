/*
 * Each physics step, copies the render queue of a UIWidget's draw call onto a SetRenderQueue.
 * Before that, it fills in a missing SetRenderQueue, then a missing widget, from its own
 * GameObject, one per step.
 */
using UnityEngine;

public class MyRenderWithUIDepth : MonoBehaviour
{
	public SetRenderQueue srq;
	public UIWidget WT;
	public UIWidget wt
	{
		set{ 
			WT = value;
		}
		get{
			return WT;
		}
	}

	public static void SetRole_Render (GameObject go, SetRenderQueue srq, UIWidget wt)
	{
		MyRenderWithUIDepth myRenderWithUIDepth = go.AddComponent<MyRenderWithUIDepth> ();
		myRenderWithUIDepth.srq = srq;
		myRenderWithUIDepth.wt = wt;
	}

	void FixedUpdate()
	{
		if (!srq) {
			srq = Util.GetComponentEnsured<SetRenderQueue> (gameObject);
		}
		else if (!wt) {
			wt = gameObject.GetComponent<UIWidget> ();
		}
		else if (wt.drawCall) {
			srq.RenderQueue = wt.drawCall.renderQueue;
		}
	}
}
