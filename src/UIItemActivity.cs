/*
 * One entry in the activity list: Init looks up the activity's config by id and fills its icon,
 * title, new marker and position text.
 */
using UnityEngine;
using rpc;

public class UIItemActivity : MonoBehaviour 
{
    public UISprite noOpenState;
    public UISprite closeState;
    public UISprite newIcon;
    public UILabel title;
    public UILabel count;
    public int id;

    public void Init(rpc.ActivityItem item,int index,int totalCount)
    {
        id = item.Id;
        ActivityData activityData = ActivityManager.Instance.GetActivityData(id);
        // With no config, the id is still stored but the visuals keep their previous content.
        if (activityData == null) return;
        UITexture texture = this.GetComponent<UITexture>();
        texture.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/" + activityData.iconName) as Texture;
        // The new marker shows while key id + 1 in LTG_Activity is 0.
        var newio = AccountTaskValue.GetInstance().GetTaskValue((int)eTaskValueGroup.LTG_Activity, id + 1) == 0;
        ShowNewIcon(newio);
        title.text = Language.Lang(activityData.name);
        // The position text reads index/total, for example 2/5.
        count.text = string.Format("{0}/{1}",index,totalCount);
    }
    public void ShowNewIcon(bool show)
    {
        if (show)
        {
            NGUITools.SetActive(newIcon.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(newIcon.gameObject, false);
        }
    }
}
