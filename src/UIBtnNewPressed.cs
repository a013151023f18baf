/// <summary>
/// Sets a button's background to precolor while it is held and back to srccolor on release; Awake
/// subscribes to the press event and sets the starting colour. Presses change nothing while
/// Characterinfo.State is CRS_UnLock.
/// </summary>
public class UIBtnNewPressed : UIComponent
{
    public UIEventListener pressEvent;
    public UISprite background;
    public UnityEngine.Color srccolor = UnityEngine.Color.white;
    public UnityEngine.Color precolor = UnityEngine.Color.grey;

    void Awake()
    {
        pressEvent.onPress += EventPress;
        background.color = srccolor;
    }

    void EventPress(UnityEngine.GameObject btn, bool state)
    {
        if(Characterinfo.State != CreateRoleState.CRS_UnLock)
        {
            if (state)
            {
                background.color = precolor;
            }
            else
            {
                background.color = srccolor;
            }
        }
    }


}
