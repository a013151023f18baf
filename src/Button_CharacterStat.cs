/*
 * A toggle button that switches between two sprites and shows or hides a character camera. OnClick
 * flips m_Type and applies the matching look: the short look shows the camera and the long look
 * hides it. Open and Close add activating or deactivating the object to the base panel behaviour.
 */
using UnityEngine;

public class Button_CharacterStat : ViewPanel
{
    enum eType
    {
        Short,
        Long,
    }
    /// <summary>
    /// The enum default is Short, so the first click calls ShowLong and hides the camera.
    /// </summary>
    eType m_Type;

    public GameObject m_CharacterCamera;
    public UISprite m_Sprite;
    public UIButton m_Button;
	
    void Start()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public override void Open()
    {
        base.Open();

		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
    }

    public override void Close()
    {
        base.Close();

		if(gameObject.activeSelf)
			gameObject.SetActive(false);
    }
	
    public void OnClick()
    {
        if (m_Type == eType.Short)
        {
            ShowLong();
            m_Type = eType.Long;
        }
        else
        {
            ShowShort();
            m_Type = eType.Short;
        }
    }

    public void ShowShort()
    {
        m_Sprite.spriteName = "UI_character_stat_button1";
        // Copying the name into the button's normal sprite makes the button keep the new art when
        // it returns to its normal state.
        m_Button.normalSprite = m_Sprite.spriteName;
        m_Sprite.MakePixelPerfect();

        // Unity object truthiness skips this when the camera is unassigned or destroyed.
        if (m_CharacterCamera)
            m_CharacterCamera.SetActive(true);
    }

    public void ShowLong()
    {
        m_Sprite.spriteName = "UI_character_stat_button2";
        m_Button.normalSprite = m_Sprite.spriteName;
        m_Sprite.MakePixelPerfect();

        if (m_CharacterCamera)
            m_CharacterCamera.SetActive(false);
    }
}
