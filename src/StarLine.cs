/*
 * A tween that grows a line sprite's width from 0 to the target width over 0.1 s, at a fixed
 * height of 20. StarGraph calls Init to set the rotation, target width and start delay.
 */
using UnityEngine;

public class StarLine : UITweener
{   
    int m_From;
    int m_To;

    UISprite m_LineSprite;

    void Awake()
    {        
        m_LineSprite = GetComponent<UISprite>();        
    }

    void Start () {
	
	}

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // Example: with m_To 50 at factor 0.5 the width is 25; fractions are truncated.
        int width = (int)(m_From * (1f - factor) + m_To * factor);
        m_LineSprite.SetDimensions(width, 20);
    }

    public void Init(float angle, int width, float delay)
    {
        transform.localEulerAngles = new Vector3(0f, 0f, angle);
        m_From = 0;
        m_To = width;
        this.duration = 0.1f;
        this.delay = delay;
    }
}
