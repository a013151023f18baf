/*
 * Test harness for a cooldown mask: a click fills it, then Update drains it by 0.01 per frame,
 * about 100 frames, whatever the frame time.
 */
using UnityEngine;

public class SkillTest : MonoBehaviour
{
    public UIEventListener eventCD;
    public UISprite cdMask;

    bool flag;

    void Awake()
    {
        eventCD.onClick = SkillCD;
    }


    void SkillCD(GameObject button)
    {
        cdMask.fillAmount=1;
        flag = true;
    }

    void Update()
    {
        if (flag)
        {
            cdMask.fillAmount -= 0.01f;
            if (cdMask.fillAmount == 0)
            {
                flag = false;
            }
        }
    }
}
