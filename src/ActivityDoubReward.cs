/*
 * Double-reward activity panel (id 4) with three buttons. One returns to the world map; the other
 * two open the endless-mode selection. Start disables each button on the weekdays listed in the
 * hideWeek of activities 7, 6 and 5 respectively, then shows the grid after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ActivityDoubReward : Activity
{
	public UILabel descContentLabel;

	public UIButton commonButton;
	public UIButton endless1Button;
	public UIButton endless2Button;

	public GameObject grid;

	protected override int GetActivityId()
	{
        return 4;
	}

	void Start()
	{
		System.DateTime dt = GlobalManager.Instance.GetTime();
		System.DayOfWeek day = dt.DayOfWeek;
		// Only the presence of today's weekday as a key matters; the bool values are never read.
		Dictionary<System.DayOfWeek , bool> daysDic = ActivityManager.Instance.GetActivityData (7).hideWeek;
		if (daysDic.ContainsKey (day)) 
		{
			commonButton.isEnabled = false;
		} else 
		{
			commonButton.isEnabled = true;
		}
		   
		daysDic = ActivityManager.Instance.GetActivityData (6).hideWeek;
		if (daysDic.ContainsKey (day)) 
		{
			endless1Button.isEnabled = false;
		} else 
		{
			endless1Button.isEnabled = true;
		}

		daysDic = ActivityManager.Instance.GetActivityData (5).hideWeek;
		if (daysDic.ContainsKey (day)) 
		{
			endless2Button.isEnabled = false;
		} else 
		{
			endless2Button.isEnabled = true;
		}

		StartCoroutine(startReset());
	}

	IEnumerator startReset()
	{
		// The grid becomes active about 0.12 seconds after Start.
		yield return new WaitForSeconds (0.12f);
		NGUITools.SetActive (grid, true);
	}
	public void Common_Click()
    {
        UIManager.Instance.ClosePanel(ePanelType.ActivityListPanel);
        UIManager.Instance.ShowPanel(ePanelType.WorldMapPanel);
	}

	/// <summary>
	/// Both endless handlers close the activity list and open InfiniteSelectPanel with
	/// WorldMapPanel as its argument.
	/// </summary>
	public void Endless1_Click()
	{
        UIManager.Instance.ClosePanel(ePanelType.ActivityListPanel);
        InfiniteSelectPanel.OpenPanel(ePanelType.WorldMapPanel);
    }

	public void EndLess2_Click()
	{
        UIManager.Instance.ClosePanel(ePanelType.ActivityListPanel);
        InfiniteSelectPanel.OpenPanel(ePanelType.WorldMapPanel);
	}	
}
