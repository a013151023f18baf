/*
 * Queues marquee messages and scrolls them one at a time, as single lines, across a box. addText
 * schedules play, which picks the next entry that still has plays left. playAnim tweens that entry
 * and sets timers whose last one calls playAnimCompleted, which returns to play. When the queue is
 * empty, the end callback runs; AddText sets it to close the panel after a delay.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;

public class MarqueePanel : ViewPanel
{
	public UISprite Box;
	public UILabel Text;
	private bool isPlaying;
	private int index;
	private int speed;
	/// <summary>
	/// Pause in seconds between one scroll finishing and the next starting; the setter clamps
	/// negative values to 0.
	/// </summary>
	private int interval;
	private NoParamCallback endCallback = Util.DefaultNoParamCallback;
	private OneParamCallback<bool> playCallback = Util.DefaultOneParamCallback;

	private List<TextConfig> textList = new List<TextConfig>();

	public static void DealMsg(S2C_SendText msg)
	{
		if(msg.tab != SendTextTabType.STTT_Marquee)
		{
			return;
		}
		string text = OnS2C_SendText.ToString (msg);
		AddText (text, 1);
	}

	public static void AddText(string text, int times)
	{
		MarqueePanel data = UIManager.Instance.ShowPanel (ePanelType.MarqueePanel) as MarqueePanel;
		data.setEndCallback (Util.ConstructNoParamCallback<object>(UIManager.Instance.DelayClosePanel, ePanelType.MarqueePanel));
		data.addText (text, times, 0.5f);
	}

	/// <summary>
	/// A queued entry, where times counts the plays left: 0 marks it for removal, and a negative
	/// value never reaches 0, so it repeats until clear.
	/// </summary>
	private class TextConfig
	{
		public string text;
		public int times;
		public TextConfig(string text, int times)
		{
			this.text = text;
			this.times = times;
		}
	}

	public int Speed
	{
		get
		{
			return speed;
		}
		set
		{
			speed = value;
		}
	}

	public int Interval
	{
		get
		{
			return interval;
		}
		set
		{
			interval = Mathf.Max(value, 0);
		}
	}

	public void setEndCallback(NoParamCallback callback)
	{
		endCallback = callback ?? Util.DefaultNoParamCallback;
	}

	public void setPlayCallback(OneParamCallback<bool> callback)
	{
		playCallback = callback ?? Util.DefaultOneParamCallback;
	}

	void Awake()
	{
		speed = Text.fontSize * GlobalSetting.Instance.MarqueeSpeed;
		Interval = GlobalSetting.Instance.MarqueeInterval;
		GameObject window = Util.getChildren (gameObject, "Window");
		MyTween.BeginPosition (window, 0, Vector3.one * 2000);
		MyTween.BeginPosition (window, 0, Vector3.zero, 0.1f);
	}

	public void addText(string text, int times, float delay = 0f)
	{
		// 去掉多余的换行只显示一行
		text = text.Split("\r\n".ToCharArray())[0];
		textList.Add (new TextConfig (text, times));
		if (!isPlaying)
		{
			MyTimer.SetTimeout(gameObject, Mathf.Max(delay, 0.01f), Util.ConstructOneObjectCallback(play));
		}
	}

	/// <summary>
	/// Returns at once while a scroll runs. Once index passes the end, entries with 0 plays are
	/// pruned and index wraps to 0. Zero-count entries met mid-pass are skipped by recursing with
	/// the next index, and an empty list fires the end callback.
	/// </summary>
	private void play()
	{
		if (!isPlaying)
		{
			if (index >= textList.Count)
			{
				for (int i = textList.Count - 1; i >= 0; i--)
				{
					if (textList[i].times == 0)
					{
						textList.RemoveAt(i);
					}
				}
				index = 0;
			}
			if (textList.Count > 0)
			{
				if (textList[index].times == 0)
				{
					index ++;
					play();
				}
				else
				{
					Text.text = textList[index].text;
					// Floors the count at -1: an entry added with times 1 becomes 0 and is pruned
					// at the next wrap, while -1 stays -1.
					textList[index].times = Mathf.Max(textList[index].times - 1, -1);
					Text.transform.localPosition = Vector3.zero;
					playAnim();
					index ++;
				}
			}
			else
			{
				endCallback();
			}
		}
	}

	private void playAnim()
	{
		playCallback (true);
		// The label starts at x 0 and ends past the box's left edge, so it travels box width plus
		// label width; e.g. box 400, label 200, speed 100 gives 6 s.
		float distance = Box.width + Text.transform.localPosition.x + Text.width;
		float time = distance / speed;
		TweenPosition.Begin(Text.gameObject, time, new Vector3(-Text.width - Box.width, 0, 0));
		isPlaying = true;
		MyTimer.SetTimeout(gameObject, time, Util.ConstructOneObjectCallback(playCallback), false);
		MyTimer.SetTimeout(gameObject, time + Interval, playAnimCompleted);
	}

	private void playAnimCompleted(object param)
	{
		isPlaying = false;
		play();
	}

	public void clear()
	{
		textList.Clear();
		isPlaying = false;
		index = 0;
		DestroyImmediate(gameObject.GetComponent<MyTimer>());
	}
}
