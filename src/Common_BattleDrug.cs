/*
 * Drives one battle item slot. It shows a used/max count and keeps a cooldown flag that other code
 * reads and sets through CDing. It also plays a short highlight flash over the icon: RunHighlight
 * shows the highlight sprite and schedules Highlight, which moves one frame per tick and then
 * turns itself off. UIBossBuff only loads and returns the ItemBuff prefab.
 */
using UnityEngine;

public class UIBattleDrug : MonoBehaviour
{
    public GameObject item;
    public GameObject itemLock;
    public UILabel name;
    public UILabel count;
    public UITexture icon;
    public UISprite iconHighlight;

    public Equip equip;

    private bool isCDing;

    //技能药启用次数
    public int goIndex;
    



    void Awake()
    {
        iconHighlight.gameObject.SetActive(false);
    }


    public void SetCount(int value,int max)
    {
        count.text = value.ToString() + "/" + max.ToString();
    }

    public bool CDing
    {
        get { return isCDing; }
        set { isCDing = value; }
    }

    string[] arrHighlight = new string[] { "Effect_009_0", "Effect_009_1", "Effect_009_2", "Effect_009_3", "Effect_009_2", "Effect_009_1", "Effect_009_0" };

    int index;
    /// <summary>
    /// Starts the flash. The first tick comes almost at once and the rest follow every 0.05 s, so
    /// the seven frames last about 0.35 s.
    /// </summary>
    public void RunHighlight()
    {
        iconHighlight.gameObject.SetActive(true);
        //代替协程
        InvokeRepeating("Highlight",0.001f,0.05f);
    }

    /// <summary>
    /// Frames 0 to 3 use the identity rotation and frames 4 to 6 use the other one. After the last
    /// frame the index, rotation and visibility are reset and the timer is cancelled, so the next
    /// RunHighlight starts from frame 0.
    /// </summary>
    void Highlight()
    {
        if (index <= 3)
        {
            iconHighlight.transform.localRotation = Quaternion.identity;
        }
        else
        {
            iconHighlight.transform.localRotation = new Quaternion(0, 0, 180, 0);
        }
        
        iconHighlight.spriteName = arrHighlight[index];
        ++index;
        if (index >= arrHighlight.Length)
        {
            index = 0;
            iconHighlight.transform.localRotation = Quaternion.identity;
            iconHighlight.gameObject.SetActive(false);
            CancelInvoke("Highlight");
        }
    }
}



public class UIBossBuff : MonoBehaviour
{
    public UISprite icon;

    public static GameObject New()
    {
        GameObject obj = UIManager.Instance.LoadSync(ePanelAttribution.GameUI,"NewUI/GameUI/ElementsForUI/", "ItemBuff");
        return obj;
    }



}
