/*
 * Base class for UI panels: every lifecycle hook is a virtual no-op except OnShow and OnHide,
 * which toggle the panel's GameObject active.
 */
using UnityEngine;

public class ViewPanel : MonoBehaviour
{
	public ePanelType type;

	public const string NAME = "ViewPanel";

	/// <summary>
	/// Subclasses override this to report their own name; the base returns the NAME constant's
	/// text.
	/// </summary>
	public virtual string panelName
	{
		get
		{
			return "ViewPanel";
		}
	}

	public virtual void Open()
	{
	}

	public virtual void Close()
	{
	}

	public virtual void OnActive(bool bActive)
	{
	}

	public virtual void OnOpen()
	{
	}

	public virtual void OnClose()
	{
	}

	public virtual void OnShow()
	{
		base.gameObject.SetActive(value: true);
	}

	public virtual void OnHide()
	{
		base.gameObject.SetActive(value: false);
	}

	public virtual void ShowInPanel(GameObject go)
	{
	}
}
