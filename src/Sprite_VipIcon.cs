/*
 * Builds a VIP badge: New loads the badge prefab and writes the level into its label after the
 * prefix field, so prefix "V" and level 3 show "V3".
 */
using UnityEngine;

public class Sprite_VipIcon : MonoBehaviour
{
    public UILabel Label_VipLevel;
    public UISprite Sprite_Icon;

    public string prefix;

    public static Sprite_VipIcon New(int level)
    {
        GameObject obj = UIManager.Instance.LoadSync(ePanelAttribution.GameUI,"NewUI/GameUI/ElementsForUI/", "Sprite_VipIcon");
        Sprite_VipIcon sprite = obj.GetComponent<Sprite_VipIcon>();

        sprite.FlashVip(level);
        return sprite;
    }

    public void FlashVip(int level)
    {
        Label_VipLevel.text = prefix + level;
    }
}
