/*
 * Shows an in-game console with two tabs: captured Unity log messages and the output of commands
 * run through MyDebug. AddLog filters each message and colours it, then appends it to the open
 * panel or stores it in static lists. Awake makes the Log tab share those static lists, so
 * messages gathered while the panel was closed appear when it opens. Each tab keeps parallel text
 * and row-height lists that drive a UITableView. Its cells measure their label and schedule one
 * deferred reload so rows take their real height. An eight-swipe gesture sequence opens or closes
 * the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugPanel : ViewPanel
{
	MyDebug myDebug = new MyDebug();
	/// <summary>
	/// Cap on stored Log-tab messages while ShowAll is off; the oldest messages are dropped first.
	/// </summary>
	private const int MAX_LOG_NUMBER = 100;//显示log的个数上限
	/// <summary>
	/// Row height used for a message until its cell has been drawn and measured.
	/// </summary>
	private const int ONE_MSG_HEIGHT = 35;
    public UITableView TableView;
    public UIScrollBar ScrollBar;
    public UIButton[] Buttons;
    public UnityEngine.GameObject AllFlag;//全部类型是否开启
    public UIInput Input;
	private enum ShowType
	{
		Log_Type,
		Debug_Type,
	}

    /// <summary>
    /// One text list and one height list per tab, indexed by (int)ShowType; entry i of each list
    /// describes the same message.
    /// </summary>
    private List<string>[] textLists;
    private List<int>[] heightLists;

	/// <summary>
	/// Index of the tab currently shown; numFunc, sizeFunc, updateCell and OnClick_Clear all read
	/// it.
	/// </summary>
	private int showType = 0;
	/// <summary>
	/// Non-null while a deferred ReloadData from updateCell is pending, so a pass over many visible
	/// cells schedules only one reload.
	/// </summary>
	private object reloadTimer = null;

	/// <summary>
	/// When true, every log type is kept and the cap is not applied; otherwise only Assert, Error
	/// and Exception are kept.
	/// </summary>
	static private bool ShowAll = false;
	static private List<string> LogList = new List<string>();
	static private List<int> LogHeightList = new List<int>();
	
	static private List<Gesture> GestureList = new List<Gesture>();

	/// <summary>
	/// Wraps text in a colour tag from Util.ColorToHex and closes it with "[-]": red for Assert,
	/// Error and Exception, yellow for Warning, white for any other type.
	/// </summary>
	static private string SetColorByType( string text, LogType type )
	{
		Color color = Color.red;
		switch( type )
		{
		case LogType.Assert:
		case LogType.Error:
		case LogType.Exception:
			color = Color.red;
			break;
		case LogType.Warning:
			color = Color.yellow;
			break;
		default:
			color = Color.white;
			break;
		}

		return Util.ColorToHex(color) + text + "[-]";
	}

	static public void Init()
	{
		// Removing before adding keeps the handler registered once even if Init runs repeatedly.
		EasyTouch.On_SwipeEnd -= SwipeEnd;
		EasyTouch.On_SwipeEnd += SwipeEnd;
	}
	//通过手势来显示隐藏Panel
	static private void SwipeEnd(Gesture gesture)
	{
		// The first swipe of a sequence starts a 2-second timer that empties GestureList, so the
		// whole pattern has to be entered within that window.
		if( 0 == GestureList.Count )//开始计时
		{
			GameObject go = InitGame.instance.gameObject;
			float seconds = 2;
			OneParamCallback<System.Object> onTimeOutFunc = delegate(System.Object o)
			{
				GestureList.Clear();
			};
			MyTimer.SetTimeout(go, seconds, onTimeOutFunc);
		}
		GestureList.Add(gesture);

		//匹配输入
		string[] keys = new string[] {"Up", "Left", "Down", "Right", "Up", "Left", "Down", "Right"};
		// Compares the recorded swipes in order with the eight-step pattern and stops at the first
		// mismatch. Only when the eighth swipe also matches does it open the panel if closed or
		// close it if open; fewer matching swipes just wait for more.
		for( int i = 0; i < GestureList.Count; i++ )
		{
			if( GestureList[i].swipe.ToString() != keys[i] )
			{
				break;
			}
			if( i >= keys.Length-1 )
			{
				if( UIManager.Instance.GetPanel(ePanelType.DebugPanel) )
				{
					UIManager.Instance.ClosePanel(ePanelType.DebugPanel);
				}
				else
				{
					UIManager.Instance.ShowPanel(ePanelType.DebugPanel);
				}
				break;
			}
		}
	}

	//并不是所有的Log都会被显示,会根据类型过滤
	static public void AddLog( string condition, string stackTrace, LogType type )
	{
		if( ShowAll || LogType.Assert == type || LogType.Error == type || LogType.Exception == type )
		{
			// Because the open panel's Log tab is this same list, this trimming also applies when
			// the panel is open.
			while( ShowAll==false && LogList.Count >= MAX_LOG_NUMBER ) // 太多log就删除靠前的
			{
				LogList.RemoveAt(0);
				LogHeightList.RemoveAt(0);
			}

			//设置颜色
			string bigText = type.ToString() + "：" + condition + "\n" + stackTrace;
			// Removes trailing newlines, such as the one left when stackTrace is empty.
			bigText = bigText.TrimEnd("\n".ToCharArray());
			bigText = SetColorByType(bigText, type);

			// An open panel appends through addText so its table refreshes; since its Log tab
			// aliases LogList, either branch ends up in the same static lists.
			DebugPanel panel = UIManager.Instance.GetPanel(ePanelType.DebugPanel) as DebugPanel;
			if( panel != null ) 
			{
				panel.addText(bigText, ShowType.Log_Type); //直接添加文本
			}
			else
			{
				LogList.Add(bigText);
				LogHeightList.Add( ONE_MSG_HEIGHT );
			}
		}
	}

	void Awake()
	{
		AllFlag.SetActive(ShowAll);
		textLists = new List<string>[Buttons.Length];
		heightLists = new List<int>[Buttons.Length];
		for( int i = 0; i < Buttons.Length; i++ )
		{
			if( (int)ShowType.Log_Type == i )
			{
				// The Log tab aliases the static lists instead of copying them, so later AddLog
				// calls and OnClick_Clear act on the same data.
				textLists[i] = LogList;
				heightLists[i] = LogHeightList;
			}
			else
			{
				textLists[i] = new List<string>();
				heightLists[i] = new List<int>();
			}
		}
		OnClick_Log();
	}
	
	private void OnClick_Tab(ShowType type)
	{
		showType = (int)type;
		//设置显示tableview
        UITableView.ReturnIntDelegate numFunc = delegate()
        {
		   // One extra row at index 0 that updateCell leaves blank; message k is drawn in row k+1.
		   return textLists[showType].Count + 1;
        };
        UITableView.ReturnVector2Delegate sizeFunc = delegate(int index)
        {
            // Row 0 and rows past the list use the default height; e.g. with three messages, row 2
            // takes heightLists[1].
            return new Vector2(1100, index > heightLists[showType].Count || index <= 0 ? ONE_MSG_HEIGHT : heightLists[showType][index - 1]);
        };
        TableView.Init(numFunc, sizeFunc, updateCell);
		TableView.ResetPosition();

		//设置按钮颜色
		for( int i = 0; i < Buttons.Length; i++ )
		{
			UIButton btn = Buttons[i];
			// The selected tab's button is disabled and painted with its pressed colour; the
			// others stay clickable with their hover colour.
			bool isActive = showType != i;
			btn.enabled = isActive;
			btn.defaultColor = isActive ? btn.hover : btn.pressed;
			btn.GetComponent<UIWidget>().color = btn.defaultColor;
		}

		//仅在debug测试时显示下面的输入框
		Util.getChildren(gameObject, "Bottom", 0).transform.localScale = type == ShowType.Debug_Type? Vector3.one : Vector3.zero;
	}

	private void updateCell(UITableViewCell cell)
	{
		GameObject go = cell.gameObject;
		UILabel label = go.GetComponent<UILabel>();
		// Cell index is shifted by one for the blank first row; index 0 gives -1 and an empty
		// label.
		int showIndex = cell.Index - 1;
		if( showIndex < textLists[showType].Count )
		{
			if( showIndex >= 0 )
			{
				label.text = textLists[showType][showIndex];
				// Stores the label's measured height plus 10 so the next reload sizes this row to
				// fit its text.
				heightLists[showType][showIndex] = label.height + 10;
			}
			else
			{
				label.text = string.Empty;
			}
			if( reloadTimer == null )
			{
				OneParamCallback<System.Object> callback = delegate(System.Object param)
				{
					TableView.ReloadData();
					reloadTimer = null;
				};
				float seconds = 0.001f;
				// Reloads once shortly afterwards so the newly measured heights take effect.
				reloadTimer = MyTimer.SetTimeout(gameObject, seconds, callback);
			}
		}
	}

	private void addText(string text, ShowType type)
	{
		List<string> texts = new List<string>();
		texts.Add(text);
		addText(texts, type);
	}

	private void addText(List<string> texts, ShowType type)
	{
		int i = (int)type;
		for( int j = 0; j < texts.Count; j++ )
		{
			textLists[i].Add(texts[j]);
			heightLists[i].Add(ONE_MSG_HEIGHT);
		}

		if( i == showType )
		{
			// With no cells yet the table is only reset. Otherwise it is reloaded, and if the
			// scroll bar was at the bottom (at least 0.99999) it is set to 1 now and again after a
			// second reload on a short timer, so the view keeps following new messages.
			if( TableView.CellsUsed.size == 0 )
			{
				TableView.ResetPosition();
			}
			else
			{
				float scroll = ScrollBar.value;
				TableView.ReloadData();
				if( 0.99999f <= scroll )
				{
					ScrollBar.enabled = true;
					ScrollBar.value = 1;
					float seconds = 0.001f;
					OneParamCallback<System.Object> onTimeOutFunc = delegate(System.Object param)
					{
						TableView.ReloadData();
						TableView.UpdateScrollbars(true);
						ScrollBar.value = 1;
					};
					MyTimer.SetTimeout(gameObject, seconds, onTimeOutFunc);
				}
			}
		}
	}

	private void doDebug(string info)
	{
		string result = myDebug.Execute(info);
		addText(result, ShowType.Debug_Type);
	}

	public void OnClick_Log()
	{
		OnClick_Tab(ShowType.Log_Type);
	}

	public void OnClick_Debug()
	{
		OnClick_Tab(ShowType.Debug_Type);
	}

	public void OnClick_ShowAll()
	{
		// Only affects messages added after the toggle; stored messages are not refiltered.
		ShowAll = !ShowAll;
		AllFlag.SetActive(ShowAll);
	}

	public void OnClick_Clear()
	{
		// On the Log tab this also empties the static LogList shared with AddLog.
		textLists[showType].Clear();
		heightLists[showType].Clear();
		TableView.ReloadData();
	}

	public void OnClick_Do()
	{
		if( string.IsNullOrEmpty(Input.value) )
		{
			return;
		}
		// Commands run only on the Debug tab; on the Log tab the input is ignored.
		switch( (ShowType)showType )
		{
		case ShowType.Debug_Type:
			doDebug(Input.value);
			break;
		}
	}
}
