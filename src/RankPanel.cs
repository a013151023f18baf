/*
 * Shows a ranking list in a virtualized table view. Each row has an optional role head, a crown or
 * rank number, and three text lines. OpenPanel shows the panel and calls init, which stores the
 * rows and fills in default callbacks. The table then calls updateCell for each visible cell.
 * initBottomInfo fits a shadow under the non-empty bottom labels, and closing runs the finish
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class RankPanel : ViewPanel
{
	public class RankInfo
	{
		public rpc.RoleInfo roleInfo;
		public int rank;
		public string firstLine;
		public string secondLine;
		public string thirdLine;
	}
	
	public UILabel Title;
	public UITableView TableView;
	public GameObject Cell;
	
	public UILabel Prompt;
	
	// 底部提示相关
	public UISprite BottomShadow;
	public UILabel LeftText;
	public UILabel MiddleText;
	public UILabel RightText;
	
	private const float CellWidth	= 714;
	private const float CellHeight	= 145;
	/// <summary>
	/// Crown sprites for ranks 1 to 3, in order.
	/// </summary>
	private static string[] CROWN_RECOURCE = new string[] {"UI_top_rank1_icon", "UI_top_rank2_icon", "UI_top_rank3_icon"};
	
	private List<RankInfo> contents;
	private System.Action<RankInfo> clickCallback;
	private System.Action finishCallback;
	
	public static RankPanel OpenPanel(string title, List<RankInfo> contents, System.Action<RankInfo> clickCallback = null, System.Action finishCallback = null) {
		
		RankPanel panel = UIManager.Instance.ShowPanel(ePanelType.RankPanel) as RankPanel;		
		panel.init(title, contents, clickCallback, finishCallback);
		return panel;
	}
	
	/// <summary>
	/// Keeps the cell container off screen at 1000 for 0.1 s, then moves it back to the origin.
	/// </summary>
	void Awake()
	{
		Cell.transform.parent.localPosition		= Vector3.one * 1000;
		MyTimer.SetTimeout(gameObject, 0.1f, delegate(object param){
			Cell.transform.parent.localPosition		= Vector3.zero;
		});
	}	
	
	/// <summary>
	/// A null list or null callbacks are replaced, so updateCell and OnClick_Close can call them
	/// without checks. Cell is the hidden template, and every row has the fixed size 714 × 145.
	/// </summary>
	private void init(string title, List<RankInfo> contents, System.Action<RankInfo> clickCallback, System.Action finishCallback)
	{
		this.contents				= contents == null ? new List<RankInfo>() : contents;
		this.clickCallback			= clickCallback == null ? Util.DefaultOneParamCallback : clickCallback;
		this.finishCallback			= finishCallback == null ? Util.DefaultNoParamCallback : finishCallback;
		
		Title.text					= title;
		Cell.SetActive(false);
		UITableView.ReturnIntDelegate getNumber	= delegate()
		{
			return this.contents.Count;
		};
		UITableView.ReturnVector2Delegate getSize = delegate(int index)
		{
			return new Vector2(CellWidth, CellHeight);
		};
		TableView.Init(getNumber, getSize, updateCell);
		TableView.ResetPosition();
		
		initBottomInfo();
		
		Prompt.gameObject.SetActive(this.contents.Count <= 0);
	}
	
	/// <summary>
	/// Without roleInfo, the head is hidden by scale zero and the rank, info and first-line
	/// background shift left and widen from 430 to 530 to fill the gap.
	/// </summary>
	private void updateCell(UITableViewCell cell)
	{
		int index				= cell.Index;
		GameObject go			= cell.gameObject;
		go.SetActive(true);
		
		if (index < contents.Count)
		{
			RankInfo info = contents[index];
			bool isShowRole		= info.roleInfo != null;
			Util.getChildren(go, "Rank", 0).transform.localPosition		= isShowRole ? new Vector3(-290, 0, 0) : new Vector3(-270, 0, 0);
			Util.getChildren(go, "Head", 0).transform.localScale		= isShowRole ? Vector3.one : Vector3.zero;
			Util.getChildren(go, "Info", 0).transform.localPosition		= isShowRole ? new Vector3(-80, -10, 0) : new Vector3(-180, -10, 0);
			Util.getChildren(go, "FirstLineBG", 0).GetComponent<UISprite>().width = isShowRole ? 430 : 530;
			if (isShowRole)
			{
				UIColleagueItem.ItemAsset asset		= UIColleagueItem.GetItemAsset((eQuality)info.roleInfo.PetQuality);
				Util.getChildren(go, "HeadBG", 0).GetComponent<UISprite>().color		= asset.Bg;
				Util.getChildren(go, "Quality", 0).GetComponent<UISprite>().spriteName = ConstantManager.Instance.mQulityIcon[info.roleInfo.PetQuality];
				Util.getChildren(go, "Job", 0).GetComponent<UISprite>().spriteName = UIRole.GetFunctionAsset(info.roleInfo.RoleJob);
				UITexture icon		= Util.getChildren(go, "HeadIcon", 0).GetComponent<UITexture>();
				var roleData			= RoleCache.instance.GetRoleData(info.roleInfo.RoleId);
				if (roleData != null)
				{
	                string str          = roleData.avatorName+ArenaGameRankPanel.getClothingSuffix(info.roleInfo.c_info);
					icon.mainTexture	= ResourceManager.Instance.LoadSync("Texture/" + str) as Texture;
				}
				Util.getChildren(go, "Head", 0).GetComponent<UIEventListener>().onClick		= (HeadGo) => 
				{
					clickCallback(info);
				};
			}
			// Ranks 1 to 3 show a crown and no number, and higher ranks show the number and no
			// crown. A rank of 0 or below gives index 0, the first crown.
			Util.getChildren(go, "Rank", 0).GetComponent<UILabel>().text	= info.rank <= 3 ? string.Empty : info.rank.ToString();
			Util.getChildren(go, "Crown", 0).GetComponent<UISprite>().spriteName	= info.rank > 3 ? string.Empty : CROWN_RECOURCE[Mathf.Max(info.rank - 1, 0)];
			
			Util.getChildren(go, "FirstLine", 0).GetComponent<UILabel>().text	= info.firstLine;
			Util.getChildren(go, "SecondLine", 0).GetComponent<UILabel>().text	= info.secondLine;
			Util.getChildren(go, "ThirdLine", 0).GetComponent<UILabel>().text	= info.thirdLine;				
		}
	}
	
	/// <summary>
	/// Treats the left label as growing right from its x, the middle label as centred, and the
	/// right label as ending at its x. Example: only middle text at x = 0, width 200 gives a span
	/// of −100 to 100, so the shadow sits at 0 with width 220. With all texts empty the span stays
	/// inverted (10000 to −10000), and the shadow is hidden.
	/// </summary>
	public void initBottomInfo(string leftText = "", string middleText = "", string rightText = "")
	{
		LeftText.text	= leftText;
		MiddleText.text	= middleText;
		RightText.text	= rightText;
		
		float xLeftPos					= 10000;
		float xRightPos					= -xLeftPos;
		
		if (!string.IsNullOrEmpty(leftText))
		{
			xLeftPos					= Mathf.Min(LeftText.transform.localPosition.x, xLeftPos);
			xRightPos					= Mathf.Max(LeftText.transform.localPosition.x + LeftText.width, xRightPos);
		}	
		if (!string.IsNullOrEmpty(middleText))
		{							
			xLeftPos					= Mathf.Min(MiddleText.transform.localPosition.x - MiddleText.width * 0.5f, xLeftPos);
			xRightPos					= Mathf.Max(MiddleText.transform.localPosition.x + MiddleText.width * 0.5f, xRightPos);		
		}
		if (!string.IsNullOrEmpty(rightText))
		{
			xLeftPos					= Mathf.Min(RightText.transform.localPosition.x - RightText.width, xLeftPos);
			xRightPos					= Mathf.Max(RightText.transform.localPosition.x, xRightPos);
		}
		BottomShadow.gameObject.SetActive(xRightPos > xLeftPos);
		BottomShadow.transform.localPosition = new Vector3((xLeftPos + xRightPos) * 0.5f, 0, 0);
		BottomShadow.width = (int)(xRightPos - xLeftPos + 20);
	}
	
	/// <summary>
	/// Closes before running finishCallback, which is the default no-op when none was given.
	/// </summary>
	public void OnClick_Close()
	{
		UIManager.Instance.ClosePanel(ePanelType.RankPanel);
		finishCallback();
	}		
}
