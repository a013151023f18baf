/*
 * Runs a step-by-step tutorial. ParseGuideData turns a tab-separated table into GuideData entries,
 * each with an ordered list of steps holding up to three methods. InitFinishedGuideIds loads the
 * last finished step per guide from the server. CheckGuide either starts a guide that matches a
 * game event or runs the current step whose trigger matches. DoStep plays each method's overlay or
 * action. EndStep records progress, clears overlays and re-enters CheckGuide with PreStepEnd so
 * chained steps follow. Forced steps disable colliders on the panels in forceGuidePanel until
 * ClearAll or EndGuid turns them back on.
 */
using UnityEngine;



using System.Collections.Generic;




public class GuidManager

{
	// 深度偏移
	private const int BLACK_BG_DEPTH_OFFSET = 1;  
	private const int HIGHLIGHT_DEPTH_OFFSET = 2;
	private const int TEXT_DEPTH_OFFSET = 3;
	private const int FINGER_DEPTH_OFFSET = 4;
	
	
	
	/// <summary>
	/// Created on first access to Instance and kept for the process lifetime.
	/// </summary>
	private static GuidManager instance;
	
	
	/// <summary>
	/// -1 means no active guide; IsGuid tests this value, and EndGuid restores it together with
	/// m_step = 0.
	/// </summary>
	private int m_guidId = -1;
	/// <summary>
	/// 1-based index into the current guide's stepList; GetGuideStepData and CheckGuide subtract 1
	/// when indexing.
	/// </summary>
	private int m_step;
	
	
	/// <summary>
	/// Panels whose colliders were turned off by a forced step; ClearAll and EndGuid re-enable
	/// every entry and then empty the list.
	/// </summary>
	private List<GameObject> forceGuidePanel = new List<GameObject>();
	
	
	private GameObject finger;
	private GameObject textBubble;
	private GameObject textBox;
	private GameObject blackBg;
	private GameObject guideCheckBtn;
	private GameObject mapBlock;
	
	private Game2D.Actor battleActor;
	
	private UIPanel highLightPanel;
	
	/// <summary>
	/// Gate shared with the click and drag wrappers made in AddSwitchToClick and AddSwitchToDrag.
	/// EndStep sets it to true and then swaps in a fresh false gate, so wrappers from a finished
	/// step pass clicks through from then on, while the next step's wrappers start closed.
	/// </summary>
	private Single<bool> eventSwitch = new Single<bool>(false);
	
	/// <summary>
	/// Set by DoStep and cleared by EndStep; IsDoingGuide needs both this flag and an active guide.
	/// </summary>
	bool IsDoingStep;

	public static GuidManager Instance
	{
		get 
		{
			if(null == instance)
			{
				instance = new GuidManager();
			}
			return instance;
		}
		
	}
	
	
	
	
	private Dictionary<int, GuideData> m_GuidDataDic = new Dictionary<int, GuideData>();
	
	/// <summary>
	/// Guide id mapped to the step number last recorded as finished, from the server list or from
	/// FinishGuidStep.
	/// </summary>
	private Dictionary<int, int> m_finishedGuidIds = new Dictionary<int, int>();
	
	
	public bool IsDoingGuide
	{
		get 
		{
			return this.IsGuid && IsDoingStep;
		}
	}
	
	
	
	
	/// <summary>
	/// Row 0 is treated as a header and empty rows are skipped. A row with a non-empty first column
	/// starts a guide from seven columns: id, trigger type, trigger value, back-to-main flag, lock
	/// button, lock step and finished step id. Otherwise those seven columns are skipped and the
	/// row adds one more step to the guide parsed most recently. Every row then supplies a step id,
	/// a trigger, three method columns and an end-method id. A repeated guide id makes
	/// Dictionary.Add throw.
	/// </summary>
	public void ParseGuideData(string tData)
	{
		m_GuidDataDic.Clear();
		
		string[] rdata = tData.Split('\n');
		if(rdata.Length <= 0)
		{
			return;
		}
		
		int index = 0;
		GuideData gd = null;
		for (int i = 0; i != rdata.Length; i++)
		{
			if(0 == i || 0 == rdata[i].Length)
			{
				continue;
			}
			
			string[] param = rdata[i].Split('\t');
			param[param.Length - 1] = param[param.Length - 1].Replace("\r", string.Empty);//过滤换行符
			
			index = 0;
			if(string.Empty != param[index])
			{
				gd = new GuideData();
				gd.guideId = int.Parse(param[index++]);
				gd.SetGuideTriggerType(param[index++]);
				gd.triggerValue = int.Parse(param[index++]);
				// Only the text "1" gives true; an empty cell gives false without calling
				// int.Parse.
				gd.isBackToMain = param[index].Length > 0 && int.Parse(param[index]) == 1;// 判空
				++index;
				gd.lockBtn = param[index++];
				gd.lockStep = int.Parse(param[index++]);
				gd.finishedStepId = int.Parse(param[index++]);
				m_GuidDataDic.Add(gd.guideId, gd);
			}
			else
			{
				// Continuation rows still carry the seven guide columns, so the step columns
				// always start at index 7.
				index += 7;
			}
			GuideStepData gsd = new GuideStepData();
			gsd.stepId = int.Parse(param[index++]);
			gsd.SetTrigger(param[index++]);
			// Exactly three method cells are consumed; empty cells are skipped, so methodList may
			// hold zero to three entries.
			for (int j = 0; j != 3; j++) 
			{
				string tStr = param[index++];
				if(tStr == string.Empty) continue;
				GuideMethod gm = new GuideMethod();
				gm.SetMethod(tStr);
				gsd.methodList.Add(gm);
			}
			
			// The label text is removed before parsing, so a cell made of that label followed by
			// "2" parses as 2. This 1-based value selects which method controls the end of the
			// step in DoStep.
			gsd.stepEndMethodId = int.Parse(param[index++].Replace("引导方式", string.Empty));
			// Steps are appended in row order, and lookups use position (stepId - 1), so the table
			// rows must be in step order.
			gd.stepList.Add(gsd);
		}
	}
	
	
	/// <summary>
	/// Rebuilds progress from the server list. If an id appears twice, the later entry's step wins.
	/// </summary>
	public void InitFinishedGuideIds(List<rpc.GuideData> list)
	{
		m_finishedGuidIds.Clear();
		for (int i = 0; i != list.Count; ++i)
		{
			rpc.GuideData data = list[i];
			if(false == m_finishedGuidIds.ContainsKey(data.id))
			{
				m_finishedGuidIds.Add(data.id, 0);
			}
			m_finishedGuidIds[data.id] = data.step;
		}
	}
	
	public int GuideID
	{
		get 
		{
			return this.m_guidId;
		}
	}
	
	
	public int Step
	{
		get 
		{
			return this.m_step;
		}
	}
	
	
	/// <summary>
	/// A guide counts as finished when its recorded step is at least the guide's finishedStepId.
	/// Example: with finishedStepId 5, a recorded 5 gives true and a recorded 4 gives false. A
	/// guide with no record is never finished.
	/// </summary>
	public bool IsFinished(int guidId)
	{
		if(false == m_finishedGuidIds.ContainsKey(guidId)) return false;
		GuideData data = GetGuideData(guidId);
		if(data.finishedStepId <= m_finishedGuidIds[guidId]) return true;
		return false;
	}
	
	
	public bool IsGuid
	{
		get 
		{
			return this.m_guidId != -1;
		}	
	}
	
	
	/// <summary>
	/// A button is locked only while guides are enabled, a guide is active, that guide's lockBtn
	/// equals the name, and the current step is below lockStep. Example: with lockStep 3, steps 1
	/// and 2 are locked and step 3 is not.
	/// </summary>
	public bool IsLock(string btnName)
	{
		if(false == InitGame.instance.OpenGuide || false == IsGuid) return false;
		GuideData gd = this.GetGuideData(this.GuideID);
		if(gd.lockBtn != btnName) return false;
		return Step < gd.lockStep;
	}
	
	
	
	
	
	
	/// <summary>
	/// Returns null for an unknown id instead of throwing.
	/// </summary>
	public GuideData GetGuideData(int guideId)
	{
		if(!m_GuidDataDic.ContainsKey(guideId))
		{
			return null;
		}
		return m_GuidDataDic[guideId];
	}
	
	
	/// <summary>
	/// stepId is 1-based. With three steps, stepId 3 returns stepList[2], while 0 or 4 returns
	/// null.
	/// </summary>
	public GuideStepData GetGuideStepData(int guideId, int stepId)
	{
		if(stepId <= 0) return null;
		GuideData gd = GetGuideData(guideId);
		if(gd == null) return null;
		if(gd.stepList.Count < stepId) return null;
		return gd.stepList[stepId - 1];
	}
	
	
	/// <summary>
	/// methodId is 1-based, with the same bounds rule as GetGuideStepData.
	/// </summary>
	public GuideMethod GetGuideMethod(int guideId, int stepId, int methodId)
	{
		if(methodId <= 0) return null;
		GuideStepData gsd = GetGuideStepData(guideId, stepId);
		if(gsd == null) return null;
		if(gsd.methodList.Count < methodId) return null;
		return gsd.methodList[methodId - 1];
	}
	
	
	/// <summary>
	/// Reports whether progress has reached (guidId, stepId). It uses the live guide and step while
	/// a step is running. Otherwise it uses the largest guide id in the finished map and that
	/// guide's recorded step. Any later guide id counts as reached. Example: with progress at guide
	/// 4, step 2, the pairs (3, 9) and (4, 2) give true and (4, 3) gives false. An empty map leaves
	/// id at -1, so any non-negative guidId gives false.
	/// </summary>
	public bool CheckStep(int guidId, int stepId)
	{
		int id = -1;
		int step = -1;
		if(this.IsDoingGuide)
		{
			id = m_guidId;
			step = m_step;
		}
		else
		{
			foreach (int i in m_finishedGuidIds.Keys) 
			{
				if(i > id)
				{
					id = i;
					step = m_finishedGuidIds[i];
				}
			}
		}
		return id > guidId || (id == guidId && step >= stepId);
	}
	
	
	/// <summary>
	/// Works in two phases. When a trigger type is given, the event's value is read from game
	/// state. The first unfinished guide with that type and value, other than the current one,
	/// becomes current and resumes at its recorded step + 1, or at 1. It runs at once only if that
	/// step's trigger matches; otherwise it waits for a later call. When no guide was started,
	/// phase two runs the current step if its trigger matches.
	/// </summary>
	public void CheckGuide(GuideStepData.eTrigger trigger, eGuideTriggerType guideTriggerType = eGuideTriggerType.None)
	{
		if(false == InitGame.instance.OpenGuide) return;
		
		bool isUpdate = false;
		
		if(eGuideTriggerType.None != guideTriggerType)
		{
			// Stays -1 when the game state does not fit the event, such as a missing task or the
			// wrong fighting state. In that case only guides whose triggerValue is -1 can match.
			int triggerValue = -1;
			switch(guideTriggerType)
			{
			case eGuideTriggerType.AcceptTask:
				TaskData task = TaskCache.instance.GetTaskData(TaskCall.Instance.task.mTaskID);
				if(task == null) break;
				triggerValue = task.taskId;
				break;
			case eGuideTriggerType.EnterDungeon:
				if(false == DungeonManager.instance.isFighting) break;
				triggerValue = DungeonManager.instance.curDungeonId;
				break;
			case eGuideTriggerType.FinishDungeon:
				if(DungeonManager.instance.isFighting) break;
				triggerValue = DungeonManager.instance.curDungeonId;
				break;
			case eGuideTriggerType.FinishArena:
				triggerValue = 0;
				break;
			}
			foreach (KeyValuePair<int, GuideData> item in m_GuidDataDic) 
			{
				if(false == IsFinished(item.Key)
				   && item.Value.guideTriggerType == guideTriggerType
				   && item.Value.triggerValue == triggerValue
				   && m_guidId != item.Key)
				{
					// EndGuid resets m_step to 0, so it has to run before the resume step is
					// computed.
					EndGuid();
					
					m_step = 1;
					if(m_finishedGuidIds.ContainsKey(item.Key))
					{
						m_step = this.m_finishedGuidIds[item.Key] + 1;
					}
					m_guidId = item.Key;
					GuideData gd = m_GuidDataDic[this.GuideID];
					GuideStepData gssd = gd.stepList[this.Step - 1];
					if(gssd.trigger == trigger)
					{
						DoGuid(item.Key, m_step);
						isUpdate = true;
					}
					
					// At most one guide starts per call, and Dictionary enumeration order decides
					// which one when several match.
					break;
				}
			}
			
		}
		
		
		// Phase one has already had its chance, so a guide can be started even while a plot plays.
		// Only running or ending the current step is held back.
		if(PlotManager.Instance.IsPlaying) return;
		
		
		if(false == isUpdate && this.IsGuid)
		{
			GuideData gd = m_GuidDataDic[this.GuideID];
			// Example: a guide with three steps reaches m_step 4 after EndStep on step 3, so it
			// ends here on the next check.
			if(this.Step > gd.stepList.Count)
			{
				EndGuid();
				return;
			}
			GuideStepData gssd = gd.stepList[this.Step - 1];
			if(gssd.trigger == trigger)
			{
				DoStep(gssd);
			}
		}
	}
	
	
	/// <summary>
	/// Re-enables forced colliders, removes overlays and resets the current guide. Recorded
	/// progress in m_finishedGuidIds is left as it is.
	/// </summary>
	public void EndGuid()
	{
		if(m_guidId == -1) return;
		if(forceGuidePanel.Count > 0)
		{
			for (int i = 0; i != forceGuidePanel.Count; i++) 
			{
				SetCollidersInChildrenEnable(forceGuidePanel[i], true);
			}
			forceGuidePanel.Clear();
		}
		ClearPic();
		m_guidId = -1;
		m_step = 0;
	}
	
	
	/// <summary>
	/// Stores the step just completed, not the next one, so CheckGuide resumes at the stored value
	/// + 1. The value is also sent to GameClient.
	/// </summary>
	private void FinishGuidStep()
	{
		if(false == m_finishedGuidIds.ContainsKey(this.m_guidId))
		{
			m_finishedGuidIds.Add(this.GuideID, 0);
		}
		m_finishedGuidIds[this.m_guidId] = this.Step;//记录步骤  p.s.跳步可能
		GameClient.instance.AddGuideStep(this.GuideID, this.Step);
	}
	
	
	/// <summary>
	/// Sets only the guide id. Both callers pass the step that already matches m_step, and ClearPic
	/// removes the previous step's overlays first.
	/// </summary>
	private void DoGuid(int guidId, int step)
	{
		if(false == m_GuidDataDic.ContainsKey(guidId))
		{
			return;
		}
		ClearPic();
		m_guidId = guidId;
		GuideData gd = m_GuidDataDic[guidId];
		DoStep(gd.stepList[step - 1]);
	}
	
	
	
	
	/// <summary>
	/// Runs the step's methods in list order within one call. ctrlEnd is true only for the method
	/// at the 1-based stepEndMethodId; for example, a value of 2 lets the second method end the
	/// step. Other, ChoosePartner and AddRoleFormation call EndStep directly. That can advance
	/// m_step and start the next step before this loop finishes.
	/// </summary>
	private void DoStep(GuideStepData stepData)
	{
		Debug.Log("guidId : " + m_guidId + " step : " + m_step);
		
		IsDoingStep = true;
		for (int j = 0; j != stepData.methodList.Count; j++) 
		{
			GuideMethod method = stepData.methodList[j];
			
			bool ctrlEnd = (j + 1 == stepData.stepEndMethodId);
			
			switch (method.methodType) 
			{
			case GuideMethod.eMethodType.ButtonAction:
				PlayButtonAction(method, ctrlEnd);
				break;
			case GuideMethod.eMethodType.TextBubble:
				PlayTextBubble(method, ctrlEnd);
				break;
			case GuideMethod.eMethodType.TextBox:
				PlayTextBox(method, ctrlEnd);
				break;
			case GuideMethod.eMethodType.FingerMove:
				PlayFingerMove(method, ctrlEnd);
				break;
			case GuideMethod.eMethodType.ChoosePartner:
				PlayChoosePartner(method, ctrlEnd);
				break;
			case GuideMethod.eMethodType.ChooseBattleTarget:
				PlayChooseBattleTarget(method, ctrlEnd);
				break;
			case GuideMethod.eMethodType.ShopBuy:
				PlayShopBuy(method, ctrlEnd);
				break;
				
			case GuideMethod.eMethodType.AddRoleFormation:
				PlayAddRoleFormation(method, ctrlEnd);
				break;
				
			case GuideMethod.eMethodType.Other:
				EndStep();
				break;
			}
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Replays the current step from the start; DoGuid removes the existing overlays before drawing
	/// them again.
	/// </summary>
	public void FlashStep()
	{
		if(false == IsGuid)
		{
			return;
		}
		DoGuid(m_guidId, m_step);
	}
	
	
	
	/// <summary>
	/// The order matters. The gate is opened first, so this step's wrapped handlers work again.
	/// ClearAll then restores colliders while GuideID and Step still name the finishing step, which
	/// its special case depends on. Progress is recorded before m_step++. The PreStepEnd check then
	/// runs the next step if it is triggered that way.
	/// </summary>
	public void EndStep()
	{
		if(false == IsGuid)
		{
			return;
		}
		eventSwitch.value = true;
		eventSwitch = new Single<bool>(false);
		IsDoingStep = false;
		ClearAll();
		FinishGuidStep();
		m_step ++;
		CheckGuide(GuideStepData.eTrigger.PreStepEnd);
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Maps a button name to its panel by prefix; the first match wins. The trailing underscores
	/// keep prefixes apart, so "Guide_PartnerComb_" names never fall into the "Guide_Partner_"
	/// branch. An unknown prefix returns null.
	/// </summary>
	private ViewPanel GetPanel(string btnName)
	{
		if(btnName.StartsWith("Guide_Battle_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.BattlePanel);
		}
		else if(btnName.StartsWith("Guide_Home_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.MainPanel);
		}
		else if(btnName.StartsWith("Guide_Partner_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.PartnerPanel);
		}
		else if(btnName.StartsWith("Guide_PartnerComb_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb);
		}
		else if(btnName.StartsWith("Guide_Skill_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.SkillPanel);
		}
		else if(btnName.StartsWith("Guide_Shop_") || 
			btnName.StartsWith("Btn_Goods_") || 
			btnName.StartsWith("Guide_BtnGoods_Big_") || //通用引导商店内部武魂引导
			btnName.StartsWith("Guide_3rdPage_") ) // 锻造等新增功能引导
		{
			return UIManager.Instance.GetPanel(ePanelType.ShopPanel);
		}
		else if(btnName.StartsWith("Guide_ShopResult_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.ShopBuyResultPanel);
		}

		else if (btnName.StartsWith("Guide_PartnerResult_")) 
		{
			return UIManager.Instance.GetPanel (ePanelType.PartnerShow);
		}
		else if(btnName.StartsWith("Guide_MsgBox_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.MsgBox);
		}

		else if(btnName.StartsWith("Guide_Hero_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
		}
		else if(btnName.StartsWith("Guide_Strength_") || btnName.StartsWith("Guide_StrengthEquip_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.StrengthenPanel);
		}
		else if(btnName.StartsWith("Guide_Achievement_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.AchievementPanel);
		}
		else if(btnName.StartsWith("Guide_ItemDetails_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.DetailsPanel);
		}
		else if(btnName.StartsWith("Guide_Friend_") || btnName.StartsWith("Guide_FriendShip_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.FriendshipPanel);
		}
		else if(btnName.StartsWith("ItemChapter_") || btnName.StartsWith("Guide_WorldMap_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.WorldMapPanel);
		}
		else if(btnName.StartsWith("Guide_Chapter_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.ChapterPanel);
		}
		else if(btnName.StartsWith("Guide_Boss_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.BossPanel);
		}
		else if(btnName.StartsWith("Guide_Arena_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.ArenaPanel);
		}
		//发现游街
		else if(btnName.StartsWith("Guide_Infinite_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.InfinitePanel);
		}
		//游街组队
		else if(btnName.StartsWith("Guide_InfiniteSelect_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.InfiniteSelectPanel);
		}
		//助战面板
		else if(btnName.StartsWith("Guide_AidFriends_")||btnName.StartsWith("Guide_AidBattle_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.AidBattlePanel);
		}
		else if(btnName.StartsWith("Guide_Formation_")||btnName.StartsWith("Guide_BattleFormation_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel);
		}
		else if(btnName.StartsWith("Guide_PartnerStrength_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.PartnerStrengthPanel);
		}
		else if(btnName.StartsWith("Guide_Comb_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.PetCombinePanel);
		}
		else if(btnName.StartsWith("Guide_RoleUpgrade_")||btnName.StartsWith("Guide_PartnerUpgrade_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.PartnerUpgradePanel);
		}
		else if(btnName.StartsWith("Guide_Newresult_"))
		{
			return UIManager.Instance.GetPanel(ePanelType.NewresultPanel);
		}
		return null;
	}
	
	
	
	//处理有意义按钮点击
	public void GuideBtnClick(GameObject go)
	{
		// Only the object stored for the current step ends it. The field is cleared before
		// EndStep, so a second click on the same object does nothing.
		if(guideCheckBtn != go) return;
		guideCheckBtn = null;
		EndStep();
	}
	
	/// <summary>
	/// Built once in PlayButtonAction and looked up by button name to choose another object to
	/// check for clicks.
	/// </summary>
	static Dictionary<string, int> lx;
	
	
	
	
	
	
	/// <summary>
	/// Finds the target by name and shows it in its panel. A forced step turns off every collider
	/// in the panel except the target's, adds the black background, and then re-enables a
	/// background collider or blocks an extra panel for certain panel types. The target gets its
	/// own UIPanel above the background, with a finger above it. When this method ends the step, a
	/// click listener on the target's collider object leads to GuideBtnClick. Any exception is
	/// logged and overlays are cleared.
	/// </summary>
	private void PlayButtonAction(GuideMethod method, bool bControlEnd)
	{
		try
		{
			GameObject go = GameObject.Find(method.btnName);

			ViewPanel vp = GetPanel(method.btnName);
			GameObject father = vp.gameObject;
			vp.ShowInPanel(go);

			// UIGrid.cs会根据childDepth的定时挪动childearch，使其depth小于1的clone物体隐藏
			// 没有别的方法
			UIDragObject uidrag = go.GetComponent<UIDragObject>();
			if(uidrag != null)
			{
				uidrag.enabled=false;
			}
			
			int highDepth = GetPanelHighestDepth(father);
			
			if(method.isForceGuide)
			{
				forceGuidePanel.Add(father);
				// The target is passed as the filter, so its own colliders stay on while the rest
				// of the panel is blocked.
				SetCollidersInChildrenEnable(father, false, go);
				ShowBlackBg(father, highDepth);
				
				
				// 消息框单独处理
				if(vp as MsgBoxPanel != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}
					
				//宠物合体面板 -- //加入panel到强制点击面板，用于不能点击的面板点击
				else if(vp as PartnerComb != null)
				{
					// The extra panel is added to forceGuidePanel, so ClearAll also re-enables its
					// colliders.
					GameObject parent = ((ViewPanel)UIManager.Instance.GetPanel(ePanelType.PartnerPanel)).gameObject;
					forceGuidePanel.Add(parent);
					SetCollidersInChildrenEnable(parent, false);
				}
				
				
				
				// 如果点击的是详情面板，则加入rolesinfopanel
				else if(vp as DetailsPanel != null)
				{
					GameObject parent = ((ViewPanel)UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel)).gameObject;
					forceGuidePanel.Add(parent);
					SetCollidersInChildrenEnable(parent, false);
				}
					
					
				else if(vp as PartnerShow != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}
				else if(vp as BattleFormationPanel != null)
				{
					((BoxCollider)vp.GetComponent<BattleFormationPanel>().BGBoxCollider).enabled=true;
				}
				else if(vp as StrengthenPanel != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}
				else if(vp as RolesInfoPanel != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}
				else if(vp as PartnerStrengthPanel != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}
				else if(vp as PetCombinePanel != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}
				else if(vp as PartnerUpgradePanel != null)
				{
					((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
				}else if(vp as InfiniteSelectPanel != null)
				{
					((BoxCollider)vp.GetComponent<InfiniteSelectPanel>().LevelCollider).enabled=true;
				}
			}
			
			// 提高一层
			SetHighlight(go, highDepth);
			ShowFingerTouch(go, highDepth, go.transform.position);
			// Drag handlers under the target are held back until EndStep opens the current gate.
			AddSwitchToDrag(go, eventSwitch);
			if(!method.isShowFinger)
			{
				// The finger is always created and then removed here when hidden, so the highlight
				// path stays the same either way.
				RemoveFinger();
			}
			
			// 单独处理技能按钮
			if(bControlEnd)
			{
				guideCheckBtn = go;
				
				if(null == lx)
				{
					lx = new Dictionary<string, int>(1){
						{"Guide_Skill_ActiveSkill2", 0},
					};
				}
				int n;
				// A value of 0 retargets the checked object to the child that holds UIItemSkill.
				if(lx.TryGetValue(method.btnName, out n))
				{
					switch(n)
					{
					case 0:
						guideCheckBtn = go.GetComponentInChildren<UIItemSkill>().gameObject;				
						break;
					default:
							break;
					
					}
				}
				// The first BoxCollider found, on the target or on a child, decides the final
				// checked object, and that object gets the click subscription.
				BoxCollider box = go.GetComponent<BoxCollider>();
				if(null == box)
				{
					// 引导将添加到scrollview门下的button
					box = go.GetComponentInChildren<BoxCollider>();
				}
				
				if(null != box)
				{
					guideCheckBtn = box.gameObject;
					UIEventListener boxListener = guideCheckBtn.GetComponent<UIEventListener>();
					
					if(boxListener == null)
					{
						boxListener = guideCheckBtn.AddComponent<UIEventListener>();
					}
					
					boxListener.onClick += InitGame.instance.GuideBtnClick;
				}
			}
			
			// 为【一阶BOSS章节：7-10步点击领取重楼后高亮世界地图，点地图到地图中转到首个一阶BOSS章节，点章节图标时退出引导】
			if(method.btnName == "ItemChapter_1BOSS")
			{
				WorldMapPanel wmp = UIManager.Instance.GetPanel(ePanelType.WorldMapPanel) as WorldMapPanel;
				// 转到首个一阶BOSS章节
				wmp.wm.SetCenterScreenByChapter(wmp.GetFirstBossChapter());
				
				SetHighlight(go, highDepth);
				ShowFingerTouch(go, highDepth, go.transform.position);
				
				Game2D.SceneController.changeLayerIncludeChildren(go, (int)Global.CharacterLayer);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
			ClearAll();
		}
	}
	
	
	
	/// <summary>
	/// Places a bubble with the first text id at the target's position, under UIRootAnchor and
	/// above its highest depth. When it controls the end, Unity's Invoke calls InitGame's
	/// GuideStepEnd by name after deadTime seconds.
	/// </summary>
	private void PlayTextBubble(GuideMethod method, bool bControlEnd)
	{
		try
		{
			GameObject go = GameObject.Find(method.btnName);
			GameObject father = GameObject.Find("UIRootAnchor");
			int highDepth = GetPanelHighestDepth(father);
			
			ShowTextBubble(go, highDepth, go.transform.position, Language.Lang(method.textIds[0]));
			if(bControlEnd)
			{
				InitGame.instance.Invoke("GuideStepEnd", method.deadTime);
			}
		}
		catch (System.Exception ex)
		{
			ClearAll();
		}
	}
	
	
	
	
	
	/// <summary>
	/// Passes all text ids and the end flag to TextBox.Init, so the box itself decides when the
	/// step ends.
	/// </summary>
	private void PlayTextBox(GuideMethod method, bool bControlEnd)
	{
		try
		{
			GameObject father = GameObject.Find("UIRootAnchor");
			int highDepth = GetPanelHighestDepth(father);
			ShowTextBox(father, highDepth, Vector3.zero, method.textIds, bControlEnd);
		}
		catch (System.Exception ex)
		{
			ClearAll();
		}
	}
	
	/// <summary>
	/// Blocks every collider in the panel, then re-enables the start object's colliders and gates
	/// its click handlers. Clicks there stay inert until EndStep opens the gate. The finger loops
	/// from the start object to the object named by btnName2.
	/// </summary>
	private void PlayFingerMove(GuideMethod method, bool bControlEnd)
	{
		try
		{
			GameObject go = GameObject.Find(method.btnName);
			GameObject endGo = GameObject.Find(method.btnName2);
			ViewPanel vp = GetPanel(method.btnName);
			GameObject father = vp.gameObject;
			
			forceGuidePanel.Add(father);
			SetCollidersInChildrenEnable(father, false);
			SetCollidersInChildrenEnable(go, true);
			AddSwitchToClick(go, eventSwitch);
			
			// 特殊处理
			BattleFormationPanel bfp = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;
			if(bfp != null && bfp.gameObject == father)
			{
				((BoxCollider)bfp.BGBoxCollider).enabled=true;
			}
			else if(vp as RolesInfoPanel != null)
			{
				((BoxCollider)vp.GetComponent<BoxCollider>()).enabled=true;
			}
			
			int highDepth = GetPanelHighestDepth(father);
			
			ShowFingerMove(father, highDepth, go.transform.position, endGo.transform.position, true);
		}
		catch (System.Exception)
		{
			ClearAll();
		}
	}
	
	
	/// <summary>
	/// Guide 10, step 19 centres on PetCombinePanel.GuideChoosePetId instead of the table value.
	/// The step then ends at once.
	/// </summary>
	private void PlayChoosePartner(GuideMethod method, bool bControlEnd)
	{
		try
		{
			PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
			if(GuideID == 10 && Step == 19)// 好疯狂的特殊处理
			{
				((PartnerPanel)pp).CenterObjByRoleId(PetCombinePanel.GuideChoosePetId);
			}
			else
			{
				((PartnerPanel)pp).CenterObjByRoleId(method.choosePartnerIndex);
			}
			
			EndStep();
		}
		catch (System.Exception)
		{
			ClearAll();
		}
	}
	
	/// <summary>
	/// Uses the first actor on the side given by isLeft. A finger holder is attached to its chest
	/// effect, with x scale -1 on the right side. The actor is moved to z -201, one unit from the
	/// blocker's z of -200. The actor is stored in battleActor so ClearPic can restore its
	/// position.
	/// </summary>
	private void PlayChooseBattleTarget(GuideMethod method, bool bControlEnd)
	{
		try
		{
			Dictionary<int, Game2D.Actor> dict = Game2D.SceneController.instance.GetActors();
			
			foreach (KeyValuePair<int, Game2D.Actor> item in dict) 
			{
				Game2D.Actor actor = item.Value;
				if(actor.actor.isLeft == method.isLeft)
				{
					GameObject go = new GameObject();
					go.AddComponent<UIPanel>();
					ShowFingerTouch(go, 1, Vector3.zero);
					// Doubles the finger after ShowFingerTouch has set it to 1.5.
					finger.transform.localScale = new Vector3(2f, 2f, 1f);
					
					go.transform.parent = actor.GetActorBehaviour().Effect_Chest.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = new Vector3(method.isLeft ? 1 : -1, 1f, 1f);
					
					//该角色连同血条一起提到前面
					Vector3 startPosition = actor.initPosition;
					startPosition.z = -201f;
					iTween.Stop(actor.gameObject);
					
					actor.GuideArrival(startPosition);
					
					// 挡住其余区域
					mapBlock = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Guide_Battle_Block");
					mapBlock.transform.parent = actor.transform.parent;//方块挂载在场景上
					mapBlock.transform.localPosition = new Vector3(680, 360, -200f);//方块xy设置
					mapBlock.transform.localScale = new Vector3(1360, 800, 0);
					Util.FadeTo(mapBlock, 0.7f, 0.5f);
					battleActor = actor;
					break;
				}
			}
		}
		catch (System.Exception)
		{
			ClearAll();
		}
		
	}
	
	private void ResetChooseBattleTarget()
	{
		if(battleActor)
		{
			battleActor.position = battleActor.initPosition;
		}
		
		battleActor = null;
	}
	
	
	#region 购买商品
	/// <summary>
	/// Buys the goods with the table's id and leaves ending the step to other code.
	/// </summary>
	private void PlayShopBuy(GuideMethod method, bool bControlEnd)
	{
		Goods goods = ShopManager.Instance.GetGoods(method.shopGoodsId);
		ShopManager.Instance.BuyGoods(goods);
	}
	#endregion
	
	
	#region 上阵
	/// <summary>
	/// Puts the last un-placed pet into formationPos. The step ends even when no pet is available.
	/// </summary>
	private void PlayAddRoleFormation(GuideMethod method, bool bControlEnd)
	{
		List<Role> list = new List<Role>();
		Account.instance.mPlayer.getAllUnFormationPets(list);
		if(list.Count > 0)
		{
			Role role = list[list.Count - 1];
			GameClient.instance.AddRoleFormation(role.mIndex, method.formationPos);
		}
		EndStep();
	}
	#endregion
	
	
	
	
	
	
	
	
	
	
	// 在物体内显示手指点击
	private void ShowFingerTouch(GameObject parent, int depth, Vector3 pos)
	{
		// Only one finger exists at a time. It takes the parent's layer and sits above the
		// highlight depth.
		RemoveFinger();
		
		finger = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Finger");
		finger.transform.parent = parent.transform;
		finger.transform.position = pos;
		
		finger.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
		Util.GetComponentEnsured<UIPanel>(finger).depth = depth + FINGER_DEPTH_OFFSET;
		
		MyTools.ChangeLayer(finger, parent.layer, false);
	}
	
	
	/// <summary>
	/// Turns off the sprite animation and tweens the finger back and forth from beginPos to endPos
	/// over 2 seconds. Setting from after Begin makes the loop start at beginPos.
	/// </summary>
	private void ShowFingerMove(GameObject parent, int depth, Vector3 beginPos, Vector3 endPos, bool bWorld = true)
	{
		RemoveFinger();
		
		finger = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Finger");
		finger.transform.parent = parent.transform;
		finger.transform.position = beginPos;
		finger.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
		
		Util.GetComponentEnsured<UIPanel>(finger).depth = depth + FINGER_DEPTH_OFFSET;
		
		MyTools.ChangeLayer(finger, parent.layer, false);
		
		
		// 强制不播放动画
		((UISpriteAnimation)finger.GetComponentInChildren<UISpriteAnimation>()).enabled = false;
		
		TweenPosition tp = TweenPosition.Begin(finger, 2f, endPos);
		tp.style = UITweener.Style.Loop;
		tp.method = UITweener.Method.EaseInOut;
		tp.worldSpace = bWorld;
		tp.from = beginPos;
	}
	
	/// <summary>
	/// Unity's Destroy finishes at the end of the frame, but the field is cleared at once so the
	/// next Show call creates a new instance.
	/// </summary>
	private void RemoveFinger()
	{
		if(finger != null)
		{
			GameObject.Destroy(finger);
		}
		finger = null;
	}
	
	
	
	
	
	private void ShowTextBubble(GameObject parent, int depth, Vector3 pos, string text)
	{
		RemoveTextBubble();
		
		textBubble = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "TextBubble");
		textBubble.transform.parent = parent.transform;
		textBubble.transform.position = pos;
		textBubble.transform.localScale = Vector3.one;
		textBubble.transform.localRotation = Quaternion.Euler(0, 0, 0);//不随物体旋转
		
		Util.GetComponentEnsured<UIPanel>(textBubble).depth = depth + TEXT_DEPTH_OFFSET;
		
		textBubble.GetComponentInChildren<UILabel>().text = text;
	}
	
	private void RemoveTextBubble()
	{
		if(textBubble != null)
		{
			GameObject.Destroy(textBubble);
		}
		textBubble = null;
	}
	
	
	// 调用静态文本框
	public void ShowTextBoxStatic(List<int> textList, int depth, NoParamCallback Close_Handler)
	{
		// Public entry that does not depend on guide state. The caller supplies the base depth and
		// a close handler, which go to TextBox.InitStatic.
		GameObject parent = GameObject.Find("UIRootAnchor");
		
		RemoveTextBox();
		
		textBox = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "TextBox");
		textBox.transform.parent = parent.transform;
		textBox.transform.position = Vector3.zero;
		textBox.transform.localScale = Vector3.one;

		// While the world map panel exists and is active, the box takes that panel's layer.
		if(UIManager.Instance.hasPanel (ePanelType.WorldMapPanel) && UIManager.Instance.GetPanel(ePanelType.WorldMapPanel).gameObject.activeSelf)
		{
			MyTools.ChangeLayer(textBox, UIManager.Instance.GetPanel(ePanelType.WorldMapPanel).gameObject.layer, false);
		}
		
		textBox.GetComponent<UIPanel>().depth = depth + TEXT_DEPTH_OFFSET;
		
		((TextBox)textBox.GetComponent<TextBox>()).InitStatic(textList, Close_Handler);
	}
	
	private void ShowTextBox(GameObject parent, int depth, Vector3 pos, List<int> textList, bool bControlEnd)
	{
		RemoveTextBox();
		
		textBox = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "TextBox");
		textBox.transform.parent = parent.transform;
		textBox.transform.position = pos;
		textBox.transform.localScale = Vector3.one;
		
		if(UIManager.Instance.hasPanel (ePanelType.WorldMapPanel) && UIManager.Instance.GetPanel(ePanelType.WorldMapPanel).gameObject.activeSelf)
		{
			MyTools.ChangeLayer(textBox, UIManager.Instance.GetPanel(ePanelType.WorldMapPanel).gameObject.layer, false);
		}
		
		textBox.GetComponent<UIPanel>().depth = depth + TEXT_DEPTH_OFFSET;
		
		((TextBox)textBox.GetComponent<TextBox>()).Init(textList, bControlEnd);
	}
	
	public void RemoveTextBox(bool bAnim = false)
	{
		if(textBox != null)
		{
			GameObject.Destroy(textBox);
		}
		textBox = null;
	}
	
	
	
	/// <summary>
	/// The background is attached at the parent's local origin, shifted only along x by offsetX.
	/// </summary>
	private void ShowBlackBg(GameObject parent, int depth, float offsetX = 0)
	{
		RemoveBlackBg();
		
		blackBg = UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "Guide_BlackBg");
		blackBg.transform.parent = parent.transform;
		blackBg.transform.localScale = Vector3.one;
		Vector3 p = Vector3.zero;
		p.x += offsetX;
		blackBg.transform.localPosition = p;
		
		
		Util.GetComponentEnsured<UIPanel>(blackBg).depth = depth + BLACK_BG_DEPTH_OFFSET;
	}
	
	private void RemoveBlackBg()
	{
		if(blackBg != null)
		{
			GameObject.Destroy(blackBg);
		}
		blackBg = null;
	}
	
	/// <summary>
	/// Toggles every BoxCollider under go, including inactive ones. Colliders under filterGo are
	/// left as they are, but only its active ones are collected. A null go does nothing.
	/// </summary>
	public void SetCollidersInChildrenEnable(GameObject go, bool bOpen, GameObject filterGo = null)
	{
		if(go == null)
		{
			return;
		}
		
		BoxCollider[] collds = go.GetComponentsInChildren<BoxCollider>(true);
		
		HashSet<BoxCollider> set = new HashSet<BoxCollider>();
		if(filterGo != null)
		{
			set.UnionWith(filterGo.GetComponentsInChildren<BoxCollider>());
		}
		
		for (int i = 0; i != collds.Length; i++) 
		{
			if(!set.Contains(collds[i]))
			{
				collds[i].enabled = bOpen;
			}
		}
	}
	
	
	
	/// <summary>
	/// Gives the target its own UIPanel at highlight depth. TryTrigger then turns the target off
	/// and back to its previous state, which runs the OnDisable and OnEnable of its components.
	/// </summary>
	private void SetHighlight(GameObject go, int depth)
	{
		highLightPanel = Util.GetComponentEnsured<UIPanel>(go);
		highLightPanel.depth = depth + HIGHLIGHT_DEPTH_OFFSET;
		
		TryTrigger(go);
	}
	
	private void RemoveHighLight()
	{
		if(highLightPanel)
		{
			GameObject.Destroy(highLightPanel);
			GameObject.Destroy(highLightPanel.GetComponent<Rigidbody>());
		}
	}
	
	private void TryTrigger(GameObject go)
	{
		bool tState = go.activeSelf;
		go.SetActive(false);
		go.SetActive(tState);
	}
	
	
	
	
	
	
	//取出高度
	private int GetPanelHighestDepth(GameObject go)
	{
		// Starts from 0, so negative depths give 0; only active children are counted. Example:
		// panels at depths 3 and 7 return 7.
		int depth = 0;
		UIPanel[] panels = go.GetComponentsInChildren<UIPanel>();
		for (int i = 0; i < panels.Length; i++)
		{
			if (panels[i].depth > depth)
			{
				depth = panels[i].depth;
			}
		}
		return depth;
	}
	
	
	// 为所有的按钮和代理加上开关
	private void AddSwitchToClick(GameObject go, Single<bool> eventSwitch)
	{
		// Each wrapper keeps the gate object passed in at wrap time, not whatever eventSwitch
		// later refers to.
		UIEventListener[] listeners = go.GetComponentsInChildren<UIEventListener>();
		for (int i = 0; i != listeners.Length; i++) 
		{
			UIEventListener.VoidDelegate tHandler = listeners[i].onClick;
			if(tHandler != null)
			{
				listeners[i].onClick = delegate(GameObject param1) 
				{
					if(eventSwitch.value)
					{
						tHandler(param1);
					}
				};
			}
		}
		
		UIEventTrigger[] triggers = go.GetComponentsInChildren<UIEventTrigger>();
		foreach (UIEventTrigger tTrigger in triggers) 
		{
			// The copy keeps the original delegates while entries are replaced in place. The ii
			// copy gives each closure its own index, because the for-loop variable is shared.
			List<EventDelegate> clicks = new List<EventDelegate>(tTrigger.onClick);
			for (int i = 0; i < clicks.Count; i++) 
			{
				int ii = i;
				tTrigger.onClick[i] = new EventDelegate(delegate
				{
					if(eventSwitch.value)
					{
						clicks[ii].Execute ();
					}
				});
			}
		}
		
		UIButton[] buttons = go.GetComponentsInChildren<UIButton>();
		foreach (UIButton tButton in buttons) 
		{
			List<EventDelegate> clicks = new List<EventDelegate>(tButton.onClick);
			for (int i = 0; i < clicks.Count; i++) 
			{
				int ii = i;
				tButton.onClick[i] = new EventDelegate(delegate
				{
					if(eventSwitch.value)
					{
						clicks[ii].Execute ();
					}
				});
			}
		}
	}
	
	private void AddSwitchToDrag(GameObject go, Single<bool> eventSwitch)
	{
		// Same gating as AddSwitchToClick, applied to UIEventListener drag handlers only.
		UIEventListener[] listeners = go.GetComponentsInChildren<UIEventListener>();
		for (int i = 0; i != listeners.Length; i++) 
		{
			UIEventListener.VectorDelegate tHandler = listeners[i].onDrag;
			if(tHandler != null)
			{
				listeners[i].onDrag = delegate(GameObject param1, Vector2 param2) 
				{
					if(eventSwitch.value)
					{
						tHandler(param1, param2);
					}
				};
			}
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Removes visual overlays and restores the battle actor, but leaves colliders and guide state
	/// alone.
	/// </summary>
	public void ClearPic()
	{
		//清除图层操作
		RemoveFinger();
		RemoveTextBubble();
		RemoveTextBox();
		RemoveBlackBg();
		ResetChooseBattleTarget(); //战斗阻挡
		RemoveHighLight(); //用于清除高亮提高的层
		
		if(mapBlock != null)
		{
			GameObject.Destroy(mapBlock);
			mapBlock = null;
		}
	}
	
	/// <summary>
	/// Restores colliders and then clears overlays. When called from EndStep, GuideID and Step
	/// still name the finishing step. For guide 2, step 2, the battle scene moves to its next
	/// action and the battle panel's colliders are turned back on.
	/// </summary>
	public void ClearAll()
	{
		if(forceGuidePanel.Count > 0)
		{
			for (int i = 0; i != forceGuidePanel.Count; i++) 
			{
				SetCollidersInChildrenEnable(forceGuidePanel[i], true);
			}
			forceGuidePanel.Clear();
		}

		// 特殊处理
		if(GuideID == 2 && Step == 2)
		{
			//指定操作行动
			Game2D.SceneController.instance.scene.NextAction();
			SetCollidersInChildrenEnable(UIManager.Instance.GetPanel(ePanelType.BattlePanel).gameObject, true);
		}
		
		ClearPic();
	}
}
