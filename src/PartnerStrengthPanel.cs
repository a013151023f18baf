/*
 * Runs the partner strengthening screen, where the player picks up to 12 other roles to consume
 * into one target role, sees a preview of the gain and then commits it. Init stores the target,
 * draws its head card and progress bar, and fills a sorted three-column grid of candidates. Every
 * change to the selection (clicks, confirm dialogs, auto-choose) edits chooseRolesIndex and
 * chooseUIRole and, when the selection is not empty, calls PetCall.GetStrengthenPetInfoEx.
 * LoadStrengthDate renders a preview message into the labels, the green bar and the marks, and
 * keeps it in preInfo for the limit and money checks. OnClickStrength sends StrengthenPetEx;
 * LoadStrengthResult plays the effects on the consumed cards, Update waits 0.5 s, and
 * FlashStrengthResult then drives the TweenProcess bar, whose callbacks update the level label.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using rpc;


public class PartnerStrengthPanel : ViewPanel
{
	/// <summary>
	/// Full pixel width of both progress bars. A ratio of 1.0 maps to 437, and 0.5 maps to 218
	/// after the int cast.
	/// </summary>
	private const int MAX_LINE_WIDE = 437;
	private const int MAX_LINE_HEIGHT = 22;
	/// <summary>
	/// Cap on selected roles. RoleItemClick checks it, and AutoChooseRole uses it as the number of
	/// sorted entries it scans.
	/// </summary>
	private const int MAX_CHOOSE_PET = 12;
	/// <summary>
	/// Auto-choose keeps only candidates whose quality is strictly below this value.
	/// </summary>
	private const eQuality AUTO_CHOOES_QUALITY = eQuality.S;

	      
	public GameObject HeadIcon;

	public UILabel Label_AddStrength;
	public UILabel Label_ChooseRole;
	public UILabel Label_PayNum;
	public UILabel Label_AddLevel;
	public UILabel Label_AddPower;
	public UILabel Label_AddSpeed;
	public UILabel Label_AddSmart;
	public UILabel Label_AddEndurance;
	public UILabel Label_Process;
	public UILabel Label_Strength;
	public UILabel Label_Tips;
	public UILabel Label_Title;


	public UISprite ProcessLine;
	public UISprite ProcessLine_Green;

    public UITableView tableView;
    public ClipPanelPlugin clipPanelPlugin;

    /// <summary>
    /// Target role. Limit, RoleItemClick and the strengthen paths dereference it, so Init must have
    /// run before the player interacts.
    /// </summary>
    private Role beStrengthRole;
    private UIRole beStrengthRoleUIItem;
    /// <summary>
    /// Last preview rendered by LoadStrengthDate. Limit adds its strengthenTimeAdd to the current
    /// level, OnClickStrength checks its needMoney, and the next preview is compared with it to
    /// decide whether PreEffect plays.
    /// </summary>
    private S2C_GetStrengthenPetInfoEx preInfo;
    /// <summary>
    /// Strengthen reply being animated. TweenToMaxWide takes one from its strengthenTimeDelta per
    /// call, and TweenFinished sets it back to null.
    /// </summary>
    private S2C_StrengthenPetEx resultInfo;
	/// <summary>
	/// Card waiting on a confirmation dialog. ConfirmConsume selects it and then clears it.
	/// </summary>
	private UIRole confirmUiRole;


    public UIAtlas BottomCommonAtlas;

	public GameObject HeadIconEffect;
	public GameObject ProcessLineEffect;
	public GameObject PreEffect;
	public GameObject PreEffect2;
	public UIButton Btn_Strength;
	public Transform accountRoot;
	/// <summary>
	/// Set by LoadStrengthResult so that Update runs FlashStrengthResult after the deletime delay.
	/// </summary>
	private bool playeffect;
	[ContextMenu("MyReset")]
	private void MyReset()
	{
		// Editor context-menu helper that re-links accountRoot to the child named "AccountRoot".
		accountRoot = transform.Find("AccountRoot");
	}
	/// <summary>
	/// Shows the currency counters and renders an empty preview; beStrengthRole is still null here,
	/// so the role-specific block is skipped. The row count is ceil(count/3): 7 roles give
	/// (7-1)/3+1 = 3 rows, and 0 roles give (-1)/3+1 = 1, because C# integer division truncates
	/// toward zero.
	/// </summary>
	private void Awake()
    {
		UICount.Show(accountRoot, new UICountType[]{ UICountType.Friendship, UICountType.Gem, UICountType.Gold});
		S2C_GetStrengthenPetInfoEx msg = new S2C_GetStrengthenPetInfoEx();
		LoadStrengthDate(msg);

		UITableView.ReturnIntDelegate getNumDele = delegate { return (allSortRoles.Count - 1) / 3 + 1; };
		UITableView.ReturnVector2Delegate getUnitSizeDele = delegate(int index) { return new Vector2(520, 140); };
		tableView.Init(getNumDele, getUnitSizeDele, UpdateCell);
        tableView.ResetPosition();
        clipPanelPlugin.needReposition = true;
	}
	void Start()
	{ 
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Partner_Strength);
	}
	private void FixedUpdate()
	{
		// Enables the strengthen button only while at least one role is selected, and writes the
		// property only when the value changes.
		var selected = chooseRolesIndex.Count > 0;
		if (selected != Btn_Strength.isEnabled)
		{
			Btn_Strength.isEnabled = selected;
		}
	}
	private void TweenFinished(TweenProcess tp)
	{
		// Only callbacks from ProcessLine's own tween are handled.
		if(ProcessLine.GetComponent<TweenProcess>() == tp)
		{
			if(beStrengthRole.mCurStrengthPoint == beStrengthRole.mMaxStrengthPoint)
			{
				// 保证精确
				ProcessLine.SetDimensions(MAX_LINE_WIDE, MAX_LINE_HEIGHT);


				int tNow = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);

				
				// The main role, or a raw type of 0, is checked against PlayerData (quality,
				// level, job); any other role is checked against PetData (role id, level). The
				// same split recurs throughout the panel.
				if(beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole || (int)beStrengthRole.mRoleTye == 0)
				{
					int currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
					
					PlayerData mainRoleData = PlayerDataManager.Instance.GetPlayerData(currentQuality, beStrengthRole.mLevel, beStrengthRole.mJob);
					
                    Label_Process.text = (tNow < mainRoleData.strengthenLimit) ? "100%" : "MAX";
				}
				else
				{
					PetData petData = PetCache.instance.GetPetData(beStrengthRole.mRoleID, beStrengthRole.mLevel);
                    Label_Process.text = (tNow < petData.strengthenLimit) ? "100%" : "MAX";
				}
				
			}
			
			// Clears the busy flag so that RoleItemClick and OnClickStrength accept input again.
			bStrengthing = false;

			// Re-bases the tween on the current width so the next Play starts from there.
			ProcessLine.GetComponent<TweenProcess>().Init((int)ProcessLine.width);

			if(beStrengthRole.mCurStrengthPoint == 0)
			{
				// With zero points the bar is hidden rather than drawn at zero width.
				ProcessLine.gameObject.SetActive(false);
			}
			
			resultInfo = null;
			
		}
	}

	private void TweenToMaxWide(TweenProcess tp)
	{
		if(ProcessLine.GetComponent<TweenProcess>() == tp)
		{
			// Runs once each time the result bar reaches full width, and stops once every gained
			// level has been shown.
			if (resultInfo.strengthenTimeDelta <= 0)
			{
				return;
			}

			int tCur = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
			int currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
			// Reveals the levels one at a time. A role now at 5 that gained 3 is shown as 3, 4 and
			// 5 while the delta counts down 3, 2, 1.
			int tNow = tCur - resultInfo.strengthenTimeDelta + 1;
			if(beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole)
			{
				currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
				PlayerData mainRoleData = PlayerDataManager.Instance.GetPlayerData(currentQuality, beStrengthRole.mLevel, beStrengthRole.mJob);
				// Sets text such as the quality colour prefix followed by "+4[-]", or "+MAX" once
				// the limit is reached.
				beStrengthRoleUIItem.strengthen.text = ConstantManager.Instance.mColorDict[currentQuality] + "+" + (tNow < mainRoleData.strengthenLimit ? tNow.ToString() : "MAX") + "[-]" ;
			}
			else
			{
				PetData petData = PetCache.instance.GetPetData(beStrengthRole.mRoleID, beStrengthRole.mLevel);
				beStrengthRoleUIItem.strengthen.text = ConstantManager.Instance.mColorDict[currentQuality] + "+" + (tNow < petData.strengthenLimit ? tNow.ToString() : "MAX") + "[-]" ;
			}


			// Pops the level label to three times its size over 0.5 s; TSEnd puts the scale back
			// to one when the tween finishes.
			TweenScale ts1 = TweenScale.Begin( beStrengthRoleUIItem.strengthen.gameObject, 0.5f, new Vector3(3, 3, 1));
			ts1.method = UITweener.Method.EaseOut;
			EventDelegate.Add(ts1.onFinished, TSEnd );


			// Turning the effect off and then on restarts it on every level step.
			ProcessLineEffect.SetActive(false);
			ProcessLineEffect.SetActive(true);


			resultInfo.strengthenTimeDelta -= 1;

			UIMusic.Instance.PlayUISound(eMusicType.PartnerStrengthenPerTime, 0f);
		}
	}
	private void TSEnd()
	{
		beStrengthRoleUIItem.strengthen.transform.localScale = Vector3.one;
	}
    public void Init(Role beStrengthRole)
    {
        // Rebuilds the head card first, because LoadStrengthDate writes into beStrengthRoleUIItem.
        // It then re-renders the stored preview now that the target is known and reloads the grid.
        this.beStrengthRole = beStrengthRole;
		FlashBeStrengthRoleHeadIcon();

		LoadStrengthDate(preInfo);
		LoadTableViewData();

		if(beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole || (int)beStrengthRole.mRoleTye == 0)
		{
			Label_Title.text = Language.Lang(1570734);
		}
		else
		{
			Label_Title.text = Language.Lang(1570532);
		}

		// Fraction of the current level already filled. For example, 30/120 = 0.25 gives a width
		// of 109 and the label "25.0%".
		float scope = (float)beStrengthRole.mCurStrengthPoint / (float)beStrengthRole.mMaxStrengthPoint;
		int tCur = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
		if(beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole || (int)beStrengthRole.mRoleTye == 0)
		{
			int currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
			PlayerData mainRoleData = PlayerDataManager.Instance.GetPlayerData(currentQuality, beStrengthRole.mLevel, beStrengthRole.mJob);
			// Shows a percentage with one decimal place while below the strengthen limit, and
			// "MAX" otherwise.
			Label_Process.text = tCur < mainRoleData.strengthenLimit ? ((float)beStrengthRole.mCurStrengthPoint / (float)beStrengthRole.mMaxStrengthPoint * 100f).ToString("f1") + "%" : "MAX";

		}
		else
		{
			PetData petData = PetCache.instance.GetPetData(beStrengthRole.mRoleID, beStrengthRole.mLevel);
			Label_Process.text = tCur < petData.strengthenLimit ? ((float)beStrengthRole.mCurStrengthPoint / (float)beStrengthRole.mMaxStrengthPoint * 100f).ToString("f1") + "%" : "MAX";
		}

		ProcessLine.SetDimensions((int)(scope * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
		// A fraction of 0 hides the bar.
		this.ProcessLine.gameObject.SetActive(scope != 0);

		// Registers the tween callbacks; FlashStrengthResult depends on them being in place.
		ProcessLine.GetComponent<TweenProcess>().Init((int)ProcessLine.width);
		ProcessLine.GetComponent<TweenProcess>().TweenFinishedHandle = TweenFinished;
		ProcessLine.GetComponent<TweenProcess>().TweenToMaxWideHandle = TweenToMaxWide;
    }

    public void UpdatePreData()
    {
        // Re-renders the stored preview, which recomputes the labels, including the money colour
        // against the current balance.
        LoadStrengthDate(preInfo);
    }


	public void LoadStrengthResult(S2C_StrengthenPetEx msg)
	{
		// Replies for a different target index are ignored. The bar animation is deferred through
		// Update so the consumed-card effects play first.
		if(beStrengthRole.mIndex != msg.destPetIdx)
		{
			return;
		}
		strengthenPetEx = msg;
		playStrengtheffect();
		playeffect = true;
	}
	/// <summary>
	/// Countdown used by Update; it is reset to 0.5 s each time it fires.
	/// </summary>
	private float deletime = 0.5f;
	private S2C_StrengthenPetEx strengthenPetEx = new S2C_StrengthenPetEx();
	void Update()
	{
		if(playeffect)
		{
			  deletime -= Time.deltaTime ;
			if(deletime <= 0)
			{
				deletime = 0.5f ;
				playeffect = false;
				FlashStrengthResult(strengthenPetEx);
			}
		}
	}
	public void playStrengtheffect()
	{
		// Each selected card plays its consume effect, and the list is then emptied because those
		// roles are gone.
		foreach(var item in chooseUIRole)
		{
			if(item != null)
			   item.ShowEffectStrength();
		}
		chooseUIRole.Clear();
	}
	public void FlashStrengthResult(S2C_StrengthenPetEx msg)
	{
		resultInfo = msg;
		// A maximum of 0 or less gives a fraction of 0, which avoids dividing by zero.
		float curScope = beStrengthRole.mMaxStrengthPoint <= 0 ? 0.0f :
		(float)beStrengthRole.mCurStrengthPoint / (float)beStrengthRole.mMaxStrengthPoint;
		// Each gained level adds one full bar width to the target. A fraction of 0.25 with 2
		// levels gives (int)(2.25*437) = 983.
		ProcessLine.GetComponent<TweenProcess>().Play((int)((curScope + msg.strengthenTimeDelta) * MAX_LINE_WIDE));

		ProcessLine.gameObject.SetActive(true);


		// Rendering an empty preview resets the preview labels and hides the green bar.
		S2C_GetStrengthenPetInfoEx toMsg = new S2C_GetStrengthenPetInfoEx();


		FlashBeStrengthRoleHeadIcon();
		LoadStrengthDate(toMsg);
        LoadTableViewData();

		UIMusic.Instance.PlayUISound(eMusicType.PartnerStrengthenSuccess, 0f);
	}
	public void FlashBeStrengthRoleHeadIcon()
	{
		// Removes the previous head card by name before creating a new one, so only one exists.
		// The new card has no click handler, which means the target cannot select itself.
		Transform tsOld = HeadIcon.transform.FindChild("BeStrengthRole");
		if(tsOld)
		{
			Destroy(tsOld.gameObject);
		}

		if(beStrengthRole == null)
        {
            return;
        }
		GameObject roleItem = CreateRoleItem(beStrengthRole);
        roleItem.GetComponent<UIRole>().handler = null;
		roleItem.GetComponent<UIRole>().vipIcon.gameObject.SetActive(false);
		roleItem.name = "BeStrengthRole";
		roleItem.transform.parent = HeadIcon.transform;
		roleItem.transform.localPosition = Vector3.zero;
		roleItem.transform.localScale = Vector3.one;
		UIRole roleUI = roleItem.GetComponent<UIRole>();
		beStrengthRoleUIItem = roleUI;
		
	}
	public void LoadStrengthDate(S2C_GetStrengthenPetInfoEx msg)
    {
		// The pre-effect plays only when the new preview adds more levels than the last one. It
		// fades in over 0.5 s, and a second TweenAlpha fades it out after a 0.6 s delay.
		if(msg.strengthenTimeAdd > 0)
		{
			if(preInfo == null || preInfo.strengthenTimeAdd < msg.strengthenTimeAdd)
			{
				TweenAlpha ta0 = TweenAlpha.Begin(PreEffect, 0.5f, 1);
				ta0.from = 0;


				TweenAlpha ta = PreEffect.AddComponent<TweenAlpha>();
				ta.delay = 0.6f;
				ta.duration = 0.5f;
				ta.from = 1;
				ta.to = 0;

				ta.SetOnFinished(PreEffectFinished);
			}

		}


		// Clamps the message's points to upPoint in place; the clamped message is what preInfo
		// keeps.
		if(msg.strengthenPoint > msg.upPoint)
		{
			msg.strengthenPoint = msg.upPoint;
		}
		if (beStrengthRole != null)
		{
			if(beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole || (int)beStrengthRole.mRoleTye == 0)
			{
				int currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
				
				PlayerData mainRoleData = PlayerDataManager.Instance.GetPlayerData(currentQuality, beStrengthRole.mLevel, beStrengthRole.mJob);
				
				
				// At the limit, or when points overflow the maximum, both values are forced to 100
				// so the bar reads full.
				if(mainRoleData.strengthenLimit == beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) || beStrengthRole.mCurStrengthPoint > beStrengthRole.mMaxStrengthPoint)
				{
					beStrengthRole.mCurStrengthPoint = beStrengthRole.mMaxStrengthPoint = 100;
				}

				
				// Previewed level is the current level plus the levels added. For example, 3 + 2
				// shows "+5", and PreEffect2 lights only when a positive add reaches the limit.
				int tNow = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) + msg.strengthenTimeAdd;
				if(tNow > 0)
				{
					string strStrengthen = (tNow < mainRoleData.strengthenLimit) ? tNow.ToString() : "MAX";
					beStrengthRoleUIItem.strengthen.text = ConstantManager.Instance.mColorDict[mainRoleData.quality] + "+" + strStrengthen + "[-]" ;
					PreEffect2.SetActive(msg.strengthenTimeAdd > 0  && !(tNow < mainRoleData.strengthenLimit));
				}
				else
				{
					PreEffect2.SetActive(false);
					// A previewed level of 0 or less shows no label.
					beStrengthRoleUIItem.strengthen.text = string.Empty;
				}
				
				if(beStrengthRole.mCurStrengthPoint != 0)
				{
					ProcessLine.gameObject.SetActive(true);
				}
				
			}
			else
			{
				PetData petData = PetCache.instance.GetPetData(beStrengthRole.mRoleID, beStrengthRole.mLevel);
				if(petData.strengthenLimit == beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) || beStrengthRole.mCurStrengthPoint > beStrengthRole.mMaxStrengthPoint)
				{
					beStrengthRole.mCurStrengthPoint = beStrengthRole.mMaxStrengthPoint = 100;
				}

				
				int tNow = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) + msg.strengthenTimeAdd;
				if(tNow > 0)
				{
					string strStrengthen = (tNow < petData.strengthenLimit) ? tNow.ToString() : "MAX";
					beStrengthRoleUIItem.strengthen.text = ConstantManager.Instance.mColorDict[petData.quality] + "+" + strStrengthen + "[-]" ;
					PreEffect2.SetActive(msg.strengthenTimeAdd > 0  && !(tNow < petData.strengthenLimit));
				}
				else
				{
					PreEffect2.SetActive(false);
					beStrengthRoleUIItem.strengthen.text = string.Empty;
				}
				
				if(beStrengthRole.mCurStrengthPoint != 0)
				{
					ProcessLine.gameObject.SetActive(true);
				}
			}
		}
        // Stored before the labels are drawn; Limit and OnClickStrength read it later.
        preInfo = msg;


        List<Role> declist = new List<Role>();
        Account.instance.mPlayer.getAllStrengthRoles(declist, beStrengthRole);
        Label_AddStrength.text = Language.Lang(1570533, "[f2d796]" + msg.totalPoints + "[-]");
        // Renders as "count / 12".
        Label_ChooseRole.text = Language.Lang(1570534, "[f2d796]" + msg.consumePetIdx.Count + " / " + MAX_CHOOSE_PET + "[-]");
		// When the balance is below the cost, the button label turns red and the cost is wrapped
		// in red.
		if(Account.instance.mMoney < msg.needMoney)
		{
			Label_Strength.color = Color.red;
			Label_PayNum.text = "[FF0000]" + Language.Lang(1570535, "[f2d796]" + msg.needMoney + "[-]") + "[-]";
		}
		else
		{
			Label_Strength.color = Color.white;
			Label_PayNum.text = Language.Lang(1570535, "[f2d796]" + msg.needMoney + "[-]");
		}
	

		Label_AddLevel.text = Language.Lang(1570538, "[1aea32]" + msg.strengthenTimeAdd + "[-]");
		Label_AddPower.text = Language.Lang(1570539, "[1aea32]+" + msg.addStrength + "[-]");
		Label_AddSpeed.text = Language.Lang(1570540, "[1aea32]+" + msg.addAgility + "[-]");
		Label_AddSmart.text = Language.Lang(1570541, "[1aea32]+" + msg.addWit + "[-]");
		Label_AddEndurance.text = Language.Lang(1570542, "[1aea32]+" + msg.addVit + "[-]");

        if (beStrengthRole != null)
        {
            if (beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole)
            {
                Label_Tips.text = Language.Lang(1570536);
            }
            else
            {
              
				Label_Tips.text = Language.Lang(1000001055, PetStrengthenCache.Instance.GetStrengthenUpgradeSkillLevel((int)(beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime)))); 
            }
        }



        // Cleared here, and refilled below only when the preview carries points or levels.
        Label_Process.text = string.Empty;

        // Auto-choose clears the local selection before it requests a preview, so the cards listed
        // in a preview are marked here.
        if (msg.consumePetIdx.Count > 0)
        {
            DoChooesRoles(msg.consumePetIdx);
        }



		if(msg.strengthenPoint > 0)
		{
            // Fraction of a partial level; it is 0 when points equal upPoint. For example, 60/200
            // = 0.3 with 1 level added draws the green bar at full width and shows "130.0%".
            float processScope = (msg.strengthenPoint != msg.upPoint) ? (float)msg.strengthenPoint / (float)msg.upPoint : 0f;

			ProcessLine_Green.SetDimensions((int)((msg.strengthenTimeAdd > 0 ? 1 : processScope) * MAX_LINE_WIDE), MAX_LINE_HEIGHT);
            Label_Process.text = ((msg.strengthenTimeAdd + processScope) * 100).ToString("f1") + "%";
			ProcessLine_Green.gameObject.SetActive(true);
		}
		else if(msg.strengthenTimeAdd > 0)
		{
			// Levels without leftover points draw a full green bar; 2 levels show "200.0%".
			ProcessLine_Green.SetDimensions(MAX_LINE_WIDE, MAX_LINE_HEIGHT);
            Label_Process.text = ((msg.strengthenTimeAdd) * 100).ToString("f1") + "%";
			ProcessLine_Green.gameObject.SetActive(true);
		}
		else
		{
			ProcessLine_Green.gameObject.SetActive(false);
		}
        // A non-empty server list replaces the local selection, and an empty list leaves it
        // untouched.
        if(msg.consumePetIdx.Count>0)
        {
            chooseRolesIndex.Clear();
            chooseRolesIndex.AddRange(msg.consumePetIdx);
        }
	}

	private void PreEffectFinished()
	{

		// Removes every TweenAlpha on PreEffect so the next preview does not stack onto the old
		// tweens.
		TweenAlpha[] tas = PreEffect.GetComponents<TweenAlpha>();
		for(int i = 0; i != tas.Length; ++i)
		{
			Destroy(tas[i]);
		}
	}


    /// <summary>
    /// Candidates in display order; cells index it as row*3 + column.
    /// </summary>
    private List<SortRole> allSortRoles = new List<SortRole>();
    /// <summary>
    /// 特殊结构 用于排序
    /// </summary>
    private struct SortRole
    {
        public Role role;
        public float strengthenTime;
        public eQuality quality;
        public int newIndex;
    }
    private enum SortType
    {
        Strength_Desending,
        Strength_Ascending,
        Quality_Desending,
        Quality_Ascending,
    }
    /// <summary>
    /// Starting sort; each button press reorders it, and LoadTableViewData re-applies it.
    /// </summary>
    private SortType sortType = SortType.Quality_Ascending;

    /// <summary>
    /// mIndex values of the selected roles, which are sent with the preview and strengthen
    /// requests. chooseUIRole holds the matching cards for marks, effects and equipment checks.
    /// </summary>
    private List<int> chooseRolesIndex = new List<int>();
    private List<UIRole> chooseUIRole = new List<UIRole>();

    /// <summary>
    /// Every non-main card created; DoChooesRole searches it to mark roles by index.
    /// </summary>
    private List<UIRole> AllUIRole = new List<UIRole>();
    private void GetAllRole()
    {
        allSortRoles.Clear();

        List<Role> roles = new List<Role>();
        Account.instance.mPlayer.getAllStrengthRoles(roles, beStrengthRole);
        foreach(var role in roles)
        {
            SortRole sortRole = new SortRole();
            sortRole.role = role;
            sortRole.strengthenTime = role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
			Colleague c = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
			// Quality comes from the colleague record, falling back to C when there is none.
			sortRole.quality = (eQuality)(c != null ? (int)c.Quality : (int)eQuality.C);
			sortRole.newIndex = Account.instance.getNewAddPetIndex (role.mIndex);
            allSortRoles.Add(sortRole);
        }


        switch(sortType)
        {
            case SortType.Strength_Desending:
            case SortType.Strength_Ascending:
                allSortRoles.Sort((x, y) =>
                    {
						// Both sorts first put the higher newIndex first, then apply the chosen
						// key. With equal newIndex in Strength_Ascending, times of 2 and 5 return
						// -1, so 2 comes first.
						if(x.newIndex != y.newIndex)
						{
							return -(x.newIndex - y.newIndex);
						}
                        if(x.strengthenTime > y.strengthenTime)
                        {
                            return (sortType == SortType.Strength_Desending ? -1 : 1
                                );
                        }
                        else if(x.strengthenTime < y.strengthenTime)
                        {
                            return (sortType == SortType.Strength_Desending ? 1: -1);
                        }
                        else
                        {
                            // With equal strengthen times, quality breaks the tie in the same
                            // direction.
                            if(x.quality > y.quality)
                            {
                                return (sortType == SortType.Strength_Desending ? -1 : 1
                                    );
                            }
                            else if(x.quality < y.quality)
                            {
                                return (sortType == SortType.Strength_Desending ? 1: -1);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    });
                break;

            case SortType.Quality_Desending:
            case SortType.Quality_Ascending:
                // Same scheme with the keys swapped: quality first, then strengthen time as the
                // tie-breaker.
                allSortRoles.Sort((x, y) =>
				{
						if(x.newIndex != y.newIndex)
						{
							return -(x.newIndex - y.newIndex);
						}
					if (x.quality > y.quality)
					{
						return (sortType == SortType.Quality_Desending ? -1 : 1
						        );
					}
					else if (x.quality < y.quality)
					{
						return (sortType == SortType.Quality_Desending ? 1 : -1);
					}
					else
					{
						if (x.strengthenTime > y.strengthenTime)
						{
							return (sortType == SortType.Quality_Desending ? -1 : 1
							        );
						}
						else if (x.strengthenTime < y.strengthenTime)
						{
							return (sortType == SortType.Quality_Desending ? 1 : -1);
						}
						else
						{
							return 0;
						}
					}
				});
                break;

                default:break;
        }
       
    }

    

    public void LoadTableViewData()
    {
        // Rebuilds the sorted list before reloading so the cells read the current order.
        GetAllRole();
        tableView.ReloadData();
        clipPanelPlugin.needReposition = true;
        tableView.ResetPosition();
    }

    public void UpdateCell(UITableViewCell cell)
    {
        int col = 3;
        // Every old card in the reused cell is collected and destroyed before it is refilled.
        GameObject[] gos = new GameObject[cell.gameObject.transform.childCount];
        for (int i = 0; i != cell.gameObject.transform.childCount; ++i)
        {
            gos[i] = cell.gameObject.transform.GetChild(i).gameObject;
        }
        for(int i = 0; i != gos.Length; ++i)
        {
            GameObject.Destroy(gos[i]);
        }
        for(int i = 0; i != col; ++i)
        {
            // Row 2, column 1 maps to index 7. Cards sit at x = -155, 15 and 185.
            int index = cell.Index * col + i;
            if(allSortRoles.Count <= index)
            {
                break;
            }
            GameObject go = CreateRoleItem(allSortRoles[index].role);
			go.name = "Guide_PartnerStrength_Role_" + i;
            go.transform.parent = cell.gameObject.transform;
            Vector3 pos = Vector3.zero;
            pos.x = - 155 + i % col * 170;
            go.transform.localPosition = pos;
            go.transform.localScale = Vector3.one;

            UIDragScrollView dragScrollView = go.AddComponent<UIDragScrollView>();
            dragScrollView.scrollView = tableView;


            // A selected role gets its mark back after a redraw. Stale entries for the same index,
            // or destroyed cards, are removed first so chooseUIRole holds the live card.
            if(chooseRolesIndex.Contains(allSortRoles[index].role.mIndex))
            {
                UIRole uiRole = go.GetComponent<UIRole>();
                int pickedIndex = allSortRoles[index].role.mIndex;
                chooseUIRole.RemoveAll(r => r == null || r.Role.mIndex == pickedIndex);
                chooseUIRole.Add(uiRole);
                UISprite sp = NGUITools.AddSprite(go, BottomCommonAtlas, "UI_common_biaoji");
                sp.name = "choosePic";
                sp.transform.localPosition = Vector3.zero;
                sp.transform.localScale = Vector3.one;
                sp.MakePixelPerfect();
            }
        }
    }
    GameObject CreateRoleItem(Role role)
    {
        // A null role gives null rather than a card.
        if(role == null)
        {
            return null;
        }
        GameObject roleItem = UIRole.New();
        UIRole roleUI = roleItem.GetComponent<UIRole>();
        roleUI.Init(role, RolesPanelPosType.Main);

        roleUI.handler = RoleItemClick;

		roleUI.pressHandler = null;
		roleUI.releaseHandler = null;

		Colleague c = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
        eQuality beq = eQuality.C;

        if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
        {
            // The main role's quality badge is read from the target, not from a colleague record.
            int currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
            beq = (eQuality)currentQuality;
        }
        else
        {
            beq = (eQuality)(c != null ? (int)c.Quality : (int)eQuality.C);
            // AllUIRole only grows here; DoChooesRole skips cards that have since been destroyed.
            if (!AllUIRole.Contains(roleUI))
            {
                AllUIRole.Add(roleUI);
            }
        }

        roleUI.qualityIcon.gameObject.SetActive(true);
        roleUI.qualityIcon.spriteName = ItemBase.GetQualityAsset(beq);


		if(GuidManager.Instance.IsGuid && GuidManager.Instance.GuideID == 7 && role.mRoleTye != rpc.ERoleType.ERT_MainRole)
		{
			GameObject go = Instantiate(HeadIconEffect) as GameObject;
			go.transform.parent = roleItem.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.SetActive(false);
			go.SetActive(true);
		}
        return roleItem;
    }

    bool Limit(float curStrength)
    {
        // Counts the preview's pending levels too. With a limit of 10, a current 8 plus 2 pending
        // blocks the action and shows a popup.
        float curStreng = curStrength + (preInfo != null ? preInfo.strengthenTimeAdd : 0);
        if(beStrengthRole.mRoleTye == rpc.ERoleType.ERT_MainRole || (int)beStrengthRole.mRoleTye == 0)
        {
            int currentQuality = (int)beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
            PlayerData mainRoleData = PlayerDataManager.Instance.GetPlayerData(currentQuality, beStrengthRole.mLevel, beStrengthRole.mJob);
            if(curStreng >= mainRoleData.strengthenLimit)
            {
                MsgManager.Instance.ShowPopMsg(1510026);
                return true;
            }
        }
        else
        {
            PetData petData = PetCache.instance.GetPetData(beStrengthRole.mRoleID, beStrengthRole.mLevel);
            if(curStreng >= petData.strengthenLimit)
            {
                MsgManager.Instance.ShowPopMsg(1510026);
                return true;
            }
        }
        return false;
    }

	private bool bStrengthing = false;
    void RoleItemClick(Role role, UIRole uiRole)
    {
        if(!chooseRolesIndex.Contains(role.mIndex))
        {
            // Checks run in order: the cap, the busy flag, the limit, then three cases that need
            // confirmation. Each case stops the click, and ConfirmConsume finishes it if the
            // player agrees.
            if(chooseRolesIndex.Count == MAX_CHOOSE_PET)
            {
				MsgManager.Instance.ShowPopMsg(1570622);
                return;
            }
			if(bStrengthing)
			{
				return;
			}
			float curBeStrength = beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
            if(Limit(curBeStrength))
            {
                return;
            }
			// Cases that ask first: the candidate has a higher strengthen level, a higher quality,
			// or a level above 1.
			if(curBeStrength < role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime))
			{
				confirmUiRole = uiRole;

				MsgBox.Show(Language.Lang(1510030), MsgBox.Null, ConfirmConsume);
				return;

			}
			float beStrengthQuality = beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_Quality);
			float roleQuality = role.getRoleBaseValue(rpc.AttrType.AT_Quality);
			if(beStrengthQuality < roleQuality)
			{
				confirmUiRole = uiRole;

				MsgBox.Show(Language.Lang(1570554), MsgBox.Null, ConfirmConsume);
				return;
			}

			if(role.mLevel > 1)
            {
                confirmUiRole = uiRole;

                MsgBox.Show(Language.Lang(1571073), MsgBox.Null, ConfirmConsume);
                return;
            }

            // Any manual change clears autoSelected, so the next auto press chooses roles rather
            // than clearing them.
            autoSelected = false;
            chooseRolesIndex.Add(role.mIndex);
            chooseUIRole.Add(uiRole);
            UISprite sp = NGUITools.AddSprite(uiRole.gameObject, BottomCommonAtlas, "UI_common_biaoji");
            sp.name = "choosePic";
            sp.transform.localPosition = Vector3.zero;
            sp.transform.localScale = Vector3.one;
            sp.MakePixelPerfect();
        }
        else
        {
            chooseRolesIndex.Remove(role.mIndex);
            chooseUIRole.Remove(uiRole);
            // Deselecting destroys the card's mark child by name.
            GameObject.Destroy(uiRole.transform.FindChild("choosePic").gameObject);

            autoSelected = false;
        }

        // A non-empty selection requests a new preview. An empty one renders a blank preview
        // locally and shows the current fill.
        if(chooseRolesIndex.Count > 0)
        {
            PetCall.Instance.GetStrengthenPetInfoEx(beStrengthRole.mIndex, chooseRolesIndex);
        }
        else
        {
            S2C_GetStrengthenPetInfoEx msg = new S2C_GetStrengthenPetInfoEx();
            LoadStrengthDate(msg);

            this.Label_Process.text = ((float)beStrengthRole.mCurStrengthPoint / (float)beStrengthRole.mMaxStrengthPoint * 100).ToString("f1") + "%";
        }
    }
    List<int> AutoChooseRole(int Num, eQuality quality)
    {
        // Scans only the first Num entries in the current order and keeps those below the quality.
        // For example, 20 candidates with 5 below S among the first 12 gives 5. tempNum stays 0
        // only when the list is empty.
        int tempNum = 0;
        List<int> i = new List<int>();
        foreach (var j in  allSortRoles)
        {
            ++tempNum;
            if (tempNum > Num)
            {
                break;
            }
            if (j.quality < quality)
            {
                i.Add(j.role.mIndex);
            }
        }
        if (tempNum == 0)
        {
            MsgPopPanel.PopMsg(Language.Lang(1000001212), false);
        }
        else if (i.Count == 0)
        {
            MsgPopPanel.PopMsg(Language.Lang(1000001213), false);
        }
        return i;
    }

    private bool autoSelected;
    public void OnClickAutoChooes()
    {
        // A second press undoes the auto selection. It clears both lists and every mark in the
        // table, then renders an empty preview.
        if (autoSelected)
        {
            autoSelected = false;
            chooseRolesIndex.Clear();
            chooseUIRole.Clear();
            int childCount = tableView.transform.childCount;
            // Marks are removed by walking the cell objects, so every card shown in the table is
            // covered.
            for (int i = 0; i < childCount; i++) 
            {
                Transform cell = tableView.transform.GetChild(i);
                int roleCount = cell.childCount;
                for (int j = 0; j < roleCount; j++) 
                {
                    Transform unitGo = cell.GetChild(j);
                    Transform unitChoose = unitGo.FindChild("choosePic");
                    if (unitChoose)
                    {
                        Destroy(unitChoose.gameObject);
                    }
                }
            }
            S2C_GetStrengthenPetInfoEx msg = new S2C_GetStrengthenPetInfoEx();
            LoadStrengthDate(msg);

            this.Label_Process.text = ((float)beStrengthRole.mCurStrengthPoint / (float)beStrengthRole.mMaxStrengthPoint * 100).ToString("f1") + "%";
            return;
        }
        // The choose path drops the existing manual marks and sends the new list; the new marks
        // arrive through the preview.
        float curBeStrength = beStrengthRole.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime);
        if (Limit(curBeStrength))
        {
            return;
        }
        List<int> chooseIndexs = AutoChooseRole(MAX_CHOOSE_PET, AUTO_CHOOES_QUALITY);
        if (chooseIndexs.Count == 0)
        {
            return;
        }
        foreach (UIRole picked in chooseUIRole)
        {
            Transform pickedMark = picked != null ? picked.transform.FindChild("choosePic") : null;
            if (pickedMark)
            {
                Destroy(pickedMark.gameObject);
            }
        }
        chooseUIRole.Clear();
        chooseRolesIndex.Clear();
        autoSelected = true;
        PetCall.Instance.GetStrengthenPetInfoEx(beStrengthRole.mIndex, chooseIndexs);
    }

	public ePanelType showPanel;
    public void OnClick_Back()
	{
		// Clears the busy flag, closes the panel, refreshes PartnerPanel if it is open, and
		// reactivates showPanel unless it is UnknownPanel.
		bStrengthing = false;
		UIManager.Instance.ClosePanel(ePanelType.PartnerStrengthPanel);
		if(UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
		{
			PartnerPanel p = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
			if(p != null)
			{
				p.SetPartnerNum();
				p.initPartnelhead();
				p.showParterPanel();
			}
		}

		if (showPanel != ePanelType.UnknownPanel)
		{
			UIManager.Instance.SetPanelActive(showPanel, true);
		}
	}
    public void OnClickSortStrength()
    {
        // Pressing the same key flips the direction; switching from the other key starts
        // descending.
        if(sortType == SortType.Strength_Desending)
        {
            sortType = SortType.Strength_Ascending;
        }
        else if(sortType == SortType.Strength_Ascending)
        {
            sortType = SortType.Strength_Desending;
        }
        else
        {
            sortType = SortType.Strength_Desending;
        }
        LoadTableViewData();
    }

    public void OnClickSortQuality()
    {
        if (sortType == SortType.Quality_Desending)
        {
            sortType = SortType.Quality_Ascending;
        }
        else if (sortType == SortType.Quality_Ascending)
        {
            sortType = SortType.Quality_Desending;
        }
        else
        {
            sortType = SortType.Quality_Desending;
        }
        LoadTableViewData();
    }

    float timeRemoveEquip = 0;
    public void OnClickStrength()											
    {
		// The head effect restarts on every press, even when the checks below stop the action.
		HeadIconEffect.SetActive(false);
		HeadIconEffect.SetActive(true);
		PreEffect2.SetActive(false);
        if (chooseRolesIndex.Count == 0)
		{
			return;
		}
		if(bStrengthing)
		{
			return;
		}
		// The shortfall, cost minus balance, goes into the dialog, and confirming it opens the
		// shop.
		if(preInfo.needMoney > Account.instance.mMoney)
		{
			MsgBox.Show(Language.Lang(1570381,preInfo.needMoney - Account.instance.mMoney), MsgBox.Null, GoToShop);
			return;
		}

        // Any selected card that still has equipment blocks the action. The take-off dialog
        // appears only when more than 3 s have passed since the last take-off; otherwise a popup
        // is shown.
        foreach (UIRole role in chooseUIRole)
        {
            int count = role.Role.GetEquipCount();
            if (count > 0)
            {
                if(Time.time - timeRemoveEquip > 3.0f)
                {
                    MsgBox.Show(1571028, Delegate_OneKeyTakeOffAll, Language.Lang(1570755));
                }
                else
                {
                    MsgPopPanel.PopMsg(Language.Lang(1571046), 1.0f, true);
                }
                return;
            }
        }

		if(!bStrengthing)
		{
			bStrengthing = true;
		}
        // The index list is cleared after sending, but chooseUIRole is kept so playStrengtheffect
        // can reach the consumed cards.
        PetCall.Instance.StrengthenPetEx(beStrengthRole.mIndex, chooseRolesIndex);
        chooseRolesIndex.Clear();

        MusicManager.Instance.PlaySE("SDE_UI_Dungeon_Reward_Get", 0);
    }

    void Delegate_OneKeyTakeOffAll(string result)
    {
        int gold = 0;
        // Stops at the first card that fails to shed its equipment or star stones. The timestamp
        // starts the 3 s window that OnClickStrength checks.
        foreach (var role in chooseUIRole)
        {
            if(!role.Role.OneKeyTakeOffEquip(ref gold))
            {
                break;
            }
            if(!role.Role.OneKeyTakeOffStarStone())
            {
                break;
            }
        }
        MsgPopPanel.PopMsg(Language.Lang(1571046), 1.0f, true);
        timeRemoveEquip = Time.time;
    }

	void ConfirmConsume(string result)
	{
		if(confirmUiRole == null)
		{
			return;
		}
		// Does the same selection that RoleItemClick skipped, then requests a preview.
		chooseRolesIndex.Add(confirmUiRole.Role.mIndex);
		chooseUIRole.Add(confirmUiRole);
		UISprite sp = NGUITools.AddSprite(confirmUiRole.gameObject, BottomCommonAtlas, "UI_common_biaoji");
		sp.name = "choosePic";
		sp.transform.localPosition = Vector3.zero;
		sp.transform.localScale = Vector3.one;
		sp.MakePixelPerfect();
		
		if(chooseRolesIndex.Count > 0)
		{
			PetCall.Instance.GetStrengthenPetInfoEx(beStrengthRole.mIndex, chooseRolesIndex);
		}
		confirmUiRole = null;
	}

    void DoChooesRoles(List<int> chooesIndexes)
    {
        // Marks each role listed in the preview that has a live card.
        foreach (var chooesIndex in chooesIndexes)
        {
            DoChooesRole(chooesIndex);
        }
    }
    void DoChooesRole(int chooesIndex)
    {
        foreach (UIRole role in AllUIRole)
        {
            if(role != null && role.gameObject != null && role.Role.mIndex == chooesIndex)
            {
                // Stops at the first matching card if its index is already selected, so a role is
                // never added twice.
                if (chooseRolesIndex.Contains(chooesIndex))
                {
                    break;
                }
                chooseRolesIndex.Add(chooesIndex);
                chooseUIRole.Add(role);
                UISprite sp = NGUITools.AddSprite(role.gameObject, BottomCommonAtlas, "UI_common_biaoji");
                sp.name = "choosePic";
                sp.transform.localPosition = Vector3.zero;
                sp.transform.localScale = Vector3.one;
                sp.MakePixelPerfect();
            }
        }
    }	

	void GoToShop(string result)
	{
		// Stops the head effect, then opens the currency sub-shop.
		HeadIconEffect.SetActive(false);

		ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
		panel.ShowSub(Goods.SubShopType.Currency, 1);
	}
}
