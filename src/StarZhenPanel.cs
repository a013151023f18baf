/*
 * Runs the star-graph screen. Opening it hides the caller's panel and object, builds one menu
 * entry per star graph and shows the player's star level. Centering a menu entry slides the
 * background graph and sets lastStarGrah, which the prev/next buttons and the first tab read. The
 * first tab loads that graph's content prefab on demand and caches it, and any toggle change
 * refreshes the upgrade buttons. Activating a star level asks for confirmation, checks three
 * currencies and sends the request; the server reply refreshes the view and drops every cached
 * graph.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using rpc;
using CydaVik;

public class StarZhenPanel : ViewPanel
{
	#region static
	/// <summary>
	/// Shared by all instances so the return target survives between openings; OnClick_Back
	/// restores it and then clears it.
	/// </summary>
	static ePanelType backPanelType;
	static GameObject backGameObject;

	/// <summary>
	/// A zero panel type or a null object keeps the previously stored value, so a no-argument call
	/// reopens with the same return target as before.
	/// </summary>
	public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null)
	{
		backPanelType = panelType == 0 ? backPanelType : panelType;
		backGameObject = go == null ? backGameObject : go;

		DoOpenPanel();
	}

	/// <summary>
	/// Hides the stored caller panel and object before showing this panel, then builds the menu
	/// through Init.
	/// </summary>
	public static void DoOpenPanel()
	{
		UIManager.Instance.SetPanelActive(backPanelType, false);
		Util.HideGameObject(backGameObject);

		StarZhenPanel panel = UIManager.Instance.ShowPanel(ePanelType.StarZhenPanel) as StarZhenPanel;
		panel.Init();
	}
	#endregion

	public GameObject itemStarZhenPrefab;
	public UIGrid starZhenMenu;
	public Transform tsfAccount;

	public CenterOnChildEx centerOnChildEx;
	public ClipPanelPlugin clipPanelPlugin;

	public GameObject StarGraphBg;

	public GameObject TotalAttrib;
	public UILabel TotalAttribLabel;

	public UILabel StarLevelLabel;
	public GameObject Click;
    public GameObject ClickEnter;
    public GameObject ClickUpgradeLevel;
    public GameObject UpgradeLevelEff;
	public UILabel UpgradeLevelAttribLabel;
	
	public UIEventListener panelEvent;
	public TweenAlpha taPrev;
	public TweenAlpha taNext;
	public UIToggle[] tabs;

	/// <summary>
	/// Starts true so the first Update recenters the menu exactly once.
	/// </summary>
	bool centerNow = true;
	/// <summary>
	/// 1-based graph number of the graph that is currently centered; it is the start point of the
	/// next slide and the base for prev/next.
	/// </summary>
	int lastStarGrah = 1;
	/// <summary>
	/// Graph number to its loaded content instance, filled lazily by OnToggleChange and emptied
	/// after each activation reply.
	/// </summary>
	Dictionary<int, GameObject> contentList = new Dictionary<int, GameObject>();
	Dictionary<int, GameObject> menuList = new Dictionary<int, GameObject>();

	bool isPressed;

	void Awake()
	{
		panelEvent.onPress = Panel_Press;
	}

	void OnEnable()
	{
        foreach (var toggle in tabs)
            toggle.onChange.Add(new EventDelegate(OnToggleChange));

        StarZhen.onRecvActivateStarLevel += OnRecvActivateStarLevel;
	}

	void OnDisable()
	{
        foreach (var toggle in tabs)
            toggle.onChange.Remove(new EventDelegate(OnToggleChange));

        StarZhen.onRecvActivateStarLevel -= OnRecvActivateStarLevel;
	}

	private void Start()
	{
		centerOnChildEx.onModifiedStarZhen = new CenterOnChildEx.OnModifiedStarZhen(OnModified);
		UICount.Show(tsfAccount, new UICountType[] { UICountType.StarChen, UICountType.StarDebris, UICountType.Gold });
	}

	private void Update()
	{
		if (centerNow) {
			centerNow = false;
			centerOnChildEx.Recenter ();
		}
	}

	/// <summary>
	/// Fades the prev/next arrows in while the panel is held and back out on release; isPressed
	/// stops a repeated press from restarting the fade.
	/// </summary>
	private void Panel_Press(GameObject go, bool state)
	{
		if (state){
			if (isPressed) {
				return;
			}
			if (!isPressed) {
				isPressed = true;
			}

			taPrev.PlayForward();
			taNext.PlayForward();
		} else {
			isPressed = false;

			taPrev.Play(false);
			taNext.Play(false);
		}
	}

	/// <summary>
	/// Graph numbers are 1-based, so graph n is child n-1. Negating the child's local position
	/// moves the background so that child sits at the origin: with graph 1 at (200,0) and graph 2
	/// at (400,0), moving from 1 to 2 tweens from (-200,0) to (-400,0).
	/// </summary>
	void AjustStarGraphPos(int nextStarGraph)
	{
		Transform tsfAreaBg = StarGraphBg.transform.FindChild("SelectAreaBg");
		Transform nextGraph = tsfAreaBg.GetChild(nextStarGraph - 1);
		Transform lastGraph = tsfAreaBg.GetChild(lastStarGrah - 1);

		TweenPosition tp = StarGraphBg.GetComponent<TweenPosition>();
		tp.from = -lastGraph.localPosition;
		tp.to = -nextGraph.localPosition;

		Click.SetActive(false);
        UpgradeLevelEff.SetActive(false);

		// Set replaces earlier callbacks, so only this tween's finish brings the click area back.
		EventDelegate.Set(tp.onFinished, delegate() {
			Click.SetActive(true);
		});

		tp.ResetToBeginning();
		tp.PlayForward();
	}

	/// <summary>
	/// Must slide before storing the new graph, because AjustStarGraphPos reads lastStarGrah as the
	/// starting graph.
	/// </summary>
	void OnModified(ItemStarZhen data)
	{
		AjustStarGraphPos(data.starGraph);
		lastStarGrah = (int)data.starGraph;
	}

	/// <summary>
	/// Each graph number becomes a menuList key through Dictionary.Add, which throws on a repeated
	/// key, so the list is expected to hold distinct numbers.
	/// </summary>
	public void Init()
	{
		List<int> lists = StarZhen.Instance.GetStarGraphList();
		foreach (int starGraph in lists)
		{
			GameObject go = NGUITools.AddChild(starZhenMenu.gameObject, itemStarZhenPrefab);
			ItemStarZhen item = go.GetComponent<ItemStarZhen>();
			item.Init(starGraph);

			menuList.Add(starGraph, go);
		}

		Refresh();

		starZhenMenu.Reposition();
		// Marks the clip panel for repositioning after the grid has laid out the new entries.
		clipPanelPlugin.needReposition = true;
    }
	
	/// <summary>
	/// Shows the enter button, or the upgrade button with its bonus text when an upgrade is ready.
	/// </summary>
	void Refresh()
	{
        int starLevel = StarZhen.Instance.GetStarLevel();
		StarLevelLabel.text = Language.Lang(1000001219, new object[] { starLevel });

		if (StarZhen.Instance.IsUpgradeReady()) {
			ClickEnter.SetActive(false);
			ClickUpgradeLevel.SetActive(true);

			RefreshUpgradeLevelAttrib();
		}
		else
		{
			ClickEnter.SetActive(true);
			ClickUpgradeLevel.SetActive(false);
		}
	}

	/// <summary>
	/// Type and value lists are read in parallel by index. Fight capacity is skipped, each other
	/// value becomes a line with two decimals and a percent sign, and a skill-point line is added
	/// only when the bonus is positive.
	/// </summary>
	void RefreshUpgradeLevelAttrib()
	{
		int starLevel = StarZhen.Instance.GetStarLevel();
		StarLevelData data = StarZhen.Instance.GetStarLevelData(starLevel);
		if (data == null) {
			return;
		}

		string str = Language.Lang(1000000788);
		str += "\n";

		for (int i = 0; i < data.starProperty.PropertyTypeList.Count; ++i) {
			AttrType type = data.starProperty.PropertyTypeList[i];
			float value = data.starProperty.PropertyValueList[i];

			if (type == AttrType.AT_FightCapacity) {
				continue;
			}

			str += Equip.GetSuiText(type) + " " + MyTools.Fmt(value, 2) + "%\n";
		}

		if (data.addSkillPoint > 0) {
			str += Language.Lang(1000001225, new object[] { data.addSkillPoint });
		}
		
		UpgradeLevelAttribLabel.text = str;
	}

	/// <summary>
	/// Clearing the statics afterwards means the next OpenPanel call starts without a stored return
	/// target.
	/// </summary>
	public void OnClick_Back()
	{
		UIManager.Instance.ShowPanel(backPanelType);
		Util.ShowGameObject(backGameObject);
		UIManager.Instance.ClosePanel(ePanelType.StarZhenPanel);

		backPanelType = ePanelType.UnknownPanel;
		backGameObject = null;
	}

	/// <summary>
	/// Runs on every tab's change; graph content loads only when the first tab is switched on.
	/// Other loaded graphs are hidden, and a missing one is loaded as StarGraph_ followed by its
	/// number, cached and initialized; a null load leaves nothing shown.
	/// </summary>
	void OnToggleChange()
	{
        UpgradeLevelEff.SetActive(false);

        if (UIToggle.current == tabs[0] && UIToggle.current.value)
        {
			foreach(var pair in contentList)
				NGUITools.SetActiveSelf(pair.Value, false);
			if(contentList.ContainsKey(lastStarGrah)){
				NGUITools.SetActiveSelf(contentList[lastStarGrah], true);
			}else{
				GameObject tsfContent = base.transform.FindChild("StarArea/StarGraphs").gameObject;
				GameObject obj = ResourceManager.Instance.LoadSync("NewUI/GameUI/ComponentsForUI/StarZhen/StarGraph_" + lastStarGrah) as GameObject;
				if(obj != null){
					GameObject go = NGUITools.AddChild(tsfContent, obj);
					contentList.Add(lastStarGrah, go);
					go.GetComponent<StarGraph>().Init (lastStarGrah);
				}
			}
		}

		Refresh();
	}

	public static int SortByRight(sStarShowAttrib a, sStarShowAttrib b)
	{
		return a.right.CompareTo(b.right);
	}

	/// <summary>
	/// Sorts by the display weight from GetShowAttribRight in ascending order. Fight capacity uses
	/// its own format string, and an empty result shows a centered placeholder text instead.
	/// </summary>
	void ShowAttribInfo()
	{
		Dictionary<AttrType, float> allAttrib = StarZhen.Instance.GetTotalAttrib();

		List<sStarShowAttrib> showAttribList = new List<sStarShowAttrib>();
		foreach (KeyValuePair<AttrType, float> pair in allAttrib)
		{
			sStarShowAttrib attrib = new sStarShowAttrib();
			attrib.type = pair.Key;
			attrib.value = pair.Value;
			attrib.right = StarZhen.Instance.GetShowAttribRight(pair.Key);

			showAttribList.Add(attrib);
		}

		showAttribList.Sort(SortByRight);

		string str = string.Empty;
		foreach (sStarShowAttrib attrib in showAttribList) {
			if (attrib.type == AttrType.AT_FightCapacity) {
				str += Language.Lang(1571005, new object[] { MyTools.Fmt(attrib.value, 2) }) + Equip.GetPercent(attrib.type) + "\n";
			}
			else{
				str += Equip.GetSuiText(attrib.type) + "：" + MyTools.Fmt(attrib.value, 2) + Equip.GetPercent(attrib.type) + "\n";
			}
		}

		// nonAttrib
		if (string.IsNullOrEmpty(str)) {
			TotalAttribLabel.alignment = NGUIText.Alignment.Center;
			TotalAttribLabel.text = Language.Lang(1000001224);
		}
		else{
			TotalAttribLabel.alignment = NGUIText.Alignment.Left;
			TotalAttribLabel.text = str;
		}
	}

	/// <summary>
	/// Setting a tab's value raises OnToggleChange, which does the switching.
	/// </summary>
	public void OnClick_BackSub()
	{
		tabs[1].value = true;
	}

	public void OnClick_Enter()
	{
		tabs[0].value = true;
	}

	public void OnClick_ShowAttribInfo()
	{
		TotalAttrib.SetActive(true);
		ShowAttribInfo();
	}

	public void OnClick_HideAttribInfo()
	{
		TotalAttrib.SetActive(false);
	}

	/// <summary>
	/// Only the confirm choice of the cost dialog reaches ActivateStarLevel; the three cost fields
	/// are shown next to their currency names.
	/// </summary>
	public void OnClick_ActivateStarLevel()
	{
        if(StarZhen.Instance.IsUpgradeReady()){
            StarLevelData startLevelData = StarZhen.Instance.GetStarLevelData(StarZhen.Instance.GetStarLevel());
            if(startLevelData == null){
                return;
            }

            string starChenTypeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarChen);
            string starDebrisTypeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarDebris);
            string goldTypeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_Gold);
            MsgBox.Show(Language.Lang(1000000693, new object[] { starChenTypeName, startLevelData.activateCost1, starDebrisTypeName, startLevelData.activateCost2, goldTypeName, startLevelData.activateCost3 }), MsgBox.Null, ActivateStarLevel);
        }
	}

	/// <summary>
	/// Stays put at the first graph, where no menu entry exists for the lower number.
	/// </summary>
	public void OnClick_Prev()
	{
		int showIndex = lastStarGrah - 1;
		if(!menuList.ContainsKey(showIndex)){
			return;
		}
		
		centerOnChildEx.CenterOn(menuList[showIndex].transform);
	}
	
	public void OnClick_Next()
	{
		int showIndex = lastStarGrah + 1;
		if (!menuList.ContainsKey(showIndex)) {
			return;
		}
		
		centerOnChildEx.CenterOn(menuList[showIndex].transform);
    }

    /// <summary>
    /// Currencies are checked in order and the first shortfall stops with the same message. The
    /// effect is turned off and on so it restarts, and the request carries no fields, so the server
    /// works out the level.
    /// </summary>
    void ActivateStarLevel(string param)
    {
        StarLevelData startLevelData = StarZhen.Instance.GetStarLevelData(StarZhen.Instance.GetStarLevel());
        if (startLevelData == null)
            return;

        if(Account.instance.mStarChen < startLevelData.activateCost1){
            string starChenTypeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarChen);
            MsgBox.Show(Language.Lang(1000000670), MsgBox.Null);
            return;
        }

        if(Account.instance.mStarDebris < startLevelData.activateCost2){
            string starDebrisTypeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarDebris);
            MsgBox.Show(Language.Lang(1000000670), MsgBox.Null);
            return;
        }

        if(Account.instance.mMoney < startLevelData.activateCost3){
            string goldTypeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_Gold);
            MsgBox.Show(Language.Lang(1000000670), MsgBox.Null);
            return;
        }
        UpgradeLevelEff.SetActive(false);
        UpgradeLevelEff.SetActive(true);

        C2S_ActivateStarLevel send = new C2S_ActivateStarLevel();
        UnityNetWork.instance.SendRPC<C2S_ActivateStarLevel>(send);
    }

    /// <summary>
    /// Every cached graph is destroyed, including the visible one, so the next switch to the first
    /// tab reloads its content under the new level.
    /// </summary>
    void OnRecvActivateStarLevel(S2C_ActivateStarLevel msg)
    {
        Refresh();

        foreach (var pair in contentList)
            NGUITools.DestroyImmediate(pair.Value);
        contentList.Clear();
    }
}
