/*
 * Sizes a speech bubble sprite around its label and keeps the bubble inside a 1280 by 720 area
 * centred on UIRootAnchor.
 */
using UnityEngine;
/// <summary>
/// 说明气泡框
/// </summary>
public class TextBubble : MonoBehaviour
{
    public UILabel label;

    private string text = null;

    private void Update()
    {
        // Polling the label every frame means text set on it elsewhere resizes the bubble, and the
        // equality check stops the layout from being redone every frame.
        SetTalkBubbleText(label.text);
    }

    public void SetTalkBubbleText(string text)
    {
        if (this.text == text )
            return;
        this.label.text = this.text = text;
        UISprite sprite = this.GetComponentInChildren<UISprite>();
        sprite.enabled = true;
        int padding = 40;
        int width = this.label.width + padding;
        int padding_H = 30;
        // Example: a 200 by 24 label gives a 240 by 78 sprite and places the label at y 99.
        int height = this.label.height * 2 + padding_H;
        sprite.SetDimensions(width, height);
        Vector3 lpos = this.label.transform.localPosition;
        lpos.y = 60 + height / 2f;

        this.label.transform.localPosition = lpos;
        if (this.transform.parent.name == "Guide_Battle_Item1")
        {
            return;
        }
        Transform oldParent = this.transform.parent;
        // Reparenting under UIRootAnchor keeps the world position, so the clamp works in root
        // coordinates, and restoring the parent afterwards keeps the clamped world position.
        this.transform.parent = GameObject.Find("UIRootAnchor").transform;
        Vector3 localPosition = this.transform.localPosition;
        if (localPosition.x - width / 2 < -640)
        {
            localPosition.x = -640 + width / 2;
        }
        else if (localPosition.x + width / 2 > 640)
        {
            localPosition.x = 640 - width / 2;
        }
        if (localPosition.y - height / 2 < -360)
        {
            localPosition.y = -360 + height / 2;
        }
        else if (localPosition.y + height / 2 > 360)
        {
            localPosition.y = 360 - height / 2;
        }
        this.transform.localPosition = localPosition;
        this.transform.parent = oldParent;
    }
}
