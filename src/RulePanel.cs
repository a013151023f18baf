/*
 * Shows a popup of rule text, where each line may carry its own font size, horizontal shift and a
 * row of currency rewards. ShowWithLanguage joins a range of localized strings into one text.
 * OpenPanel replaces any open rule panel, stores the close callback and calls show, which passes
 * each non-empty line to insertText. insertText removes the optional prefixes and lets createText
 * or createReward place a label below the previous one by lowering curHeight. onClickOk plays the
 * closing animation, runs the callback and then closes the panel.
 */
using UnityEngine;

public class RulePanel : ViewPanel
{
	private const int INIT_HEIGHT = -10;
	
	private const int CONTENT_WIDTH = 700;
	private const int CONTENT_HEIGHT = 560;
	
	private const string FONT_SEPARATOR = "###";
	private const string SHIFT_SEPARATOR = "##";
	private const string CURRENCY_SEPARATOR = "#";
	
	private const float SPACE_RATE = 0.4f;
	
	private const int FONT_SIZE = 22;
	
	private const int SHIFT_DISTANCE = 0;
	
	public GameObject PopWindow;
	public GameObject Shade;
	
	public GameObject Area;
	public GameObject ContentBG;
	
	public UILabel Title;
	public UILabel ItemCell;
	public UILabel RewardCell;
	
	/// <summary>
	/// Vertical position for the next label. createText lowers it after each label, so labels stack
	/// downward.
	/// </summary>
	private int curHeight = INIT_HEIGHT;
	
	private NoParamCallback callback;
	
	#region self method
	public static void ShowPlayerCombRule()
	{
		ShowWithLanguage(1250501, 1250600);
	}

	public static void ShowPartnerCombRule()
	{
		ShowWithLanguage(1250400, 1250500);
	}

	public static void ShowWithLanguage(int titleId, int endId, NoParamCallback callback = null)
	{
		string title = Language.Lang(titleId);
		string content = string.Empty;
		// Ids run from titleId + 1 up to but not including endId, so ShowPlayerCombRule reads
		// 1250502 through 1250599.
		int contentId = titleId + 1;
		while (contentId < endId)
		{
			string temp = Language.Lang(contentId);
			// A string that reads as its own id number is skipped rather than added as a line.
			if (temp != (contentId + string.Empty))
			{
				content += temp + "\n";
			}
			
			++contentId;
		}
		OpenPanel(title, content, callback);
	}	
	
	public static void OpenPanel(string title, string content, NoParamCallback callback = null)
	{
		UIManager.Instance.ClosePanel(ePanelType.RulePanel);
		RulePanel popWindow = UIManager.Instance.ShowPanel(ePanelType.RulePanel) as RulePanel;
        popWindow.callback = (callback == null) ? Util.DefaultNoParamCallback : callback;
		popWindow.show(title, content);
	}
	
	private static rpc.CurrencyType GetCurrencyType(string name)
	{
		switch(name)
		{
			case "money":	return rpc.CurrencyType.CT_Gold;
			case "gem":	return rpc.CurrencyType.CT_Gem;
			case "ticket":	return rpc.CurrencyType.CT_Challenge;
			case "friend":	return rpc.CurrencyType.CT_Friendship;
			case "vit":	return rpc.CurrencyType.CT_Vitality;
			case "honor":	return rpc.CurrencyType.CT_HonorPoint;
			case "medal":	return rpc.CurrencyType.CT_SocietyMedal;
		}
		return rpc.CurrencyType.CT_Null;
	}
	
	public static string GetCurrencySpriteName(string name)
	{
		return ConstantManager.Instance.mCurrencyIcon[GetCurrencyType(name)];
	}
	
	private UILabel createText(UILabel original, string text, int fontSize)
	{
		GameObject objNew = Instantiate(original.gameObject) as GameObject;
		objNew.SetActive(true);
		objNew.transform.parent = Area.transform;
		objNew.transform.localScale = Vector3.one;
		objNew.transform.localPosition = new Vector3(0, curHeight, 0);
		UILabel labelNew = objNew.GetComponent<UILabel>();
		labelNew.fontSize = fontSize;
		labelNew.text = text;
		// The step is the label height plus forty percent, rounded down. A label 22 high moves the
		// next one 30 lower (22 × 1.4 = 30.8).
		curHeight -= Mathf.FloorToInt(labelNew.height * (1 + SPACE_RATE));
		return labelNew;		
	}
	
	private UILabel createReward(string text, string rewardsText, int fontSize)
	{
		UILabel labelNew = createText(RewardCell, text, fontSize);
		const int EXTRA_WIDTH = 60;
		// Rewards start after the text: its width rounded down to a multiple of 40, plus 60. A
		// label 130 wide puts them at 180.
		int width = labelNew.width / 40 * 40 + EXTRA_WIDTH;
		GameObject objRaw = labelNew.gameObject;
		GameObject objChild = Util.getChildren(objRaw, "Node");
		objChild.transform.localPosition = new Vector3(width, 0, 0);
		
		GameObject cell = Util.getChildren(objRaw, "RewardItemCell");
		string[] rewards = rewardsText.Split(';');
		for (int i = 0; i < rewards.Length; i++)
		{
			// Entries are name:value pairs split on ';'. One without exactly two parts is skipped,
			// but its slot still counts, leaving a 140-unit gap.
			string[] reward = rewards[i].Split(':');
			if (reward.Length == 2)
			{
				GameObject newCell = Instantiate(cell) as GameObject;
				newCell.transform.parent = cell.transform.parent;
				newCell.transform.localPosition = new Vector3(i * 140, 0, 0);
				newCell.transform.localScale = Vector3.one;
				Util.getChildren(newCell, "Icon").GetComponent<UISprite>().spriteName = GetCurrencySpriteName(reward[0]);
				Util.getChildren(newCell, "Value").GetComponent<UILabel>().text = "* " + reward[1];
			}
		}
		// The template cell is hidden once cloning is done, so only the clones show.
		cell.SetActive(false);
		return labelNew;
	}
	
	private void insertText(string param)
	{
		// A line without a size prefix gets the default added, so the split always yields a size
		// part, and a non-numeric size falls back to 22. The shift prefix works the same way with
		// a default of 0. "###" is removed before "##" is searched for, and "##" before "#". For
		// example, "30###40##Gain#gem:5;money:100" gives size 30, shift 40, text "Gain" and two
		// rewards.
		if (param.IndexOf(FONT_SEPARATOR) == -1)
		{
			param = FONT_SIZE + FONT_SEPARATOR + param;
		}
		string[] temp = Util.Split(param, FONT_SEPARATOR);
		int fontSize = !Util.isNumber(temp[0]) ? FONT_SIZE : int.Parse(temp[0]);
		param = temp[1];
		
		if (param.IndexOf(SHIFT_SEPARATOR) == -1)
		{
			param = SHIFT_DISTANCE + SHIFT_SEPARATOR + param;
		}
		temp = Util.Split(param, SHIFT_SEPARATOR);
		int shift = !Util.isNumber(temp[0]) ? SHIFT_DISTANCE : int.Parse(temp[0]);
		param = temp[1];
		
		temp = Util.Split(param, CURRENCY_SEPARATOR);
		UILabel labelNew = null;
		// Text after '#' makes the line a reward row; without it the line is plain text.
		if (temp.Length > 1)
		{
			labelNew = createReward(temp[0], temp[1], fontSize);
		}
		else
		{
			labelNew = createText(ItemCell, temp[0], fontSize);
		}
		labelNew.transform.localPosition += new Vector3(shift, 0, 0);
	}
	
	private void show(string title, string content, int index = 0)
	{
		Title.text = title;
		content = content.Replace("\r", string.Empty);
		string[] params_ = content.Split('\n');
		for (int i = index; i < params_.Length; i++)
		{
			if (params_[i].Length > 0)
			{
				// A literal backslash-n inside a line becomes a real line break within the same
				// label.
				insertText(params_[i].Replace("\\n", "\n"));
			}
		} 
		
		// The window scales from zero to full size over 0.2 seconds while the shade fades in to
		// 220/255.
		MyTween.BeginScale(PopWindow, 0, Vector3.zero, 0, gameObject);
		MyTween.BeginScale(PopWindow, 0.2f, Vector3.one, 0, gameObject);
		MyTween.BeginAlpha(Shade, 0, 0, 0, gameObject);
		MyTween.BeginAlpha(Shade, 0.2f, 220.0f / 255, 0, gameObject);

		MyTween.BeginPosition(gameObject,  0, Vector3.one * 2000f, 0, gameObject);
		MyTween.BeginPosition(gameObject, 0,  Vector3.zero, 0.01f, gameObject);
	}
	#endregion
	
	#region UI响应
	public void onClickOk()
	{
		MyTween.BeginScale(PopWindow, 0.2f, Vector3.zero, 0, gameObject);
		MyTween.BeginAlpha(Shade, 0.15f, 0, 0.1f, gameObject);
		// The callback runs at 0.2 seconds, when the scale-out ends. The panel closes at 0.3
		// seconds, after the shade's 0.1 second delay and 0.15 second fade.
		MyTimer.SetTimeout(gameObject, 0.2f, (param) =>
        {
			callback();
			return;
		}, null);
		MyTimer.SetTimeout(gameObject, 0.3f, UIManager.Instance.DelayClosePanel, ePanelType.RulePanel);
    }
	#endregion
	
}
