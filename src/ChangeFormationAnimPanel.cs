/*
 * Shows a formation change effect on request and closes its own panel when AnimEnd is called.
 */
using UnityEngine;

public class ChangeFormationAnimPanel : ViewPanel
{ 
    // CONTROL FIELDS
    public GameObject Effect;

	// INTERFACE
    public void PlayEffect()
    {

        Effect.SetActive(true);
    }

    public void AnimEnd()
    {

        UIManager.Instance.ClosePanel(ePanelType.ChangeFormationAnimPanel);
    }
}
