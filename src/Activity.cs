/*
 * Base for activity panels. Awake writes the "ContentTitle" label according to the activity's
 * showTimeStyle. While the component is enabled it listens to ActivityListPanel.onModified, whose
 * default handler hides the entry's new icon and records a task value. Subclasses supply the id
 * through GetActivityId.
 */
using UnityEngine;
using CydaVik;
using rpc;

public abstract class Activity : MonoBehaviour 
{
	protected abstract int GetActivityId();

	protected virtual void Awake()
	{
		ActivityData data = ActivityManager.Instance.GetActivityData(GetActivityId());
		rpc.ActivityItem item = ActivityManager.GetActivityItem(GetActivityId());
		// Styles 0 and 2 or above each show fixed text. Only style 1 adds the item's end time,
		// converted to local time as yyyy/MM/dd and followed by a 00:00 line.
		if(data.showTimeStyle == 0)
		{
			transform.FindComponent<UILabel>("ContentTitle").text = Language.Lang(1571253);
		}
		else if(data.showTimeStyle == 1)
		{
			transform.FindComponent<UILabel>("ContentTitle").text = Language.Lang(1571252) + "\n" + GlobalManager.Instance.GetLocalTime(item.endTime).ToString("yyyy/MM/dd") + "\n 00:00";
		}
		else
		{
			transform.FindComponent<UILabel>("ContentTitle").text = Language.Lang(1571254);
		}
	}
	
	protected virtual void OnEnable()
	{
		ActivityListPanel.onModified += OnModified;
	}
	
	protected virtual void OnDisable()
	{
		ActivityListPanel.onModified -= OnModified;
	}
	
	protected virtual void OnModified(UIItemActivity data)
	{
		data.ShowNewIcon(false);
		// Calls SetTaskValue with 4, the entry id plus one, and 1.
		AccountTaskValue.GetInstance().SetTaskValue(4, data.id + 1, 1, true);
	}
}
