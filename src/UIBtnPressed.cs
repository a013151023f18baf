/*
 * Swaps a button's background to pressColor and the pressName sprite while it is held, then back
 * to the colour and sprite captured in Awake on release.
 */
using UnityEngine;

public class UIBtnPressed : UIComponent
{
	public UIEventListener pressEvent;
	public UISprite background;

    public string pressName 
    {
        get;
        set;
    }

    private string oldName;
    public string OldName
    {
        get { return oldName; }
        set { oldName = value; }
    }

    private UnityEngine.Color oldColor;
    public UnityEngine.Color pressColor =new UnityEngine.Color(0.6f,0.6f,0.6f,1);

	void Awake()
	{
		pressEvent.onPress += EventPress;
        oldName = background.spriteName;
        oldColor = background.color;
        // With no press sprite set, the original sprite is reused, so a press only changes the
        // colour.
        if(string.IsNullOrEmpty(pressName))
        {
            pressName = oldName;
        }
	}

	void EventPress(GameObject btn, bool state)
	{
		if (state)
		{
            background.color = pressColor;
			background.spriteName = pressName;
		}
		else
		{
            background.color = oldColor;
			background.spriteName = oldName;
		}
	}
}
