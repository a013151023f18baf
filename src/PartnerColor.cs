/*
 * Sets the colour on a DragonBones armature display: the colour `o` at start, then `from` through
 * PlayReverse or `to` through PlayForward, each returning the result of SetColors.
 */
using System.Linq;
using UnityEngine;
using DragonBones.Display;

public class PartnerColor : MonoBehaviour
{

    public UnityArmatureDisplay unityArmatureDisplay;
    public Color32 from = new Color32(255, 255, 255, 255);
    public Color32 to = new Color32(88, 91, 91, 255);
    public Color32 o = new Color32(88, 91, 91, 0);


	void Start () {
        unityArmatureDisplay.SetColors(o);
    }


    public bool PlayReverse()
    {
        return unityArmatureDisplay.SetColors(from);
    }


    public bool PlayForward()
    {
        return unityArmatureDisplay.SetColors(to);
    }
}
