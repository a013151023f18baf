/*
 * Runs the world boss screen. OpenPanel records the panel to return to and asks WorldBossManager
 * for the open info. Awake, Start and UpdateBaseInfo build the screen from that data: the map,
 * music, formation roles, damage, rank, boss health and the actors on show. While the panel is
 * enabled, base info is polled every five seconds, with at most one request waiting at a time, and
 * the new flags are refreshed every two seconds. An attack takes this path: PlayAttack, then the
 * show actor's onAttack event, then the effect object, then its OnDelay callback, then Attack,
 * which asks the manager to start the fight. While a request is pending, the forbid object stays
 * shown, for at most 30 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using CydaVik;

public enum WorldBossActorShowState
{
    None = 0,
    Attack,
    Hurt,
    Win,
}

public class WorldBossPanel : ViewPanel

{

	/// <summary>
	/// Set in Awake; the static network handlers below reach the live panel through it.
	/// </summary>
	private static WorldBossPanel m_Instance;
	public static WorldBossPanel instance
	{
		get { return WorldBossPanel.m_Instance; }
	}
	
	public UIButton back;
	public UILabel fightValue;
	public UILabel damageValue;
	public UILabel rank;
	public Transform rpNode;
	public UISlider booldBar;
	public Transform account;
	public GameObject timesReward;
	public WorldBossShowActor worldBossShowActor;
	
	public GameObject timesRewardNewFlag;
	public GameObject ruleNewFlag;
	public GameObject rule;
	public UIScrollView ruleView;
	public GameObject formation;
	public UILabel attackBestPeriod;
	public GameObject forbid;
	
	public GameObject attackEffect;
	
	public WorldBossAttackTimes worldBossAttackTimes;
	
	/// <summary>
	/// Static, so the return target set in OpenPanel is there before the panel object exists.
	/// </summary>
	private static ePanelType m_BackPanelType;
	private string m_MapId = string.Empty;
	/// <summary>
	/// Guids of the actors on show, in rank order; compared against each new base info to decide
	/// whether to ask for new actor data.
	/// </summary>
	private List<long> m_ShowActorGuids = new List<long>();
	
	/// <summary>
	/// Starts true so the first UpdateData tick sends a request; cleared while a base info request
	/// is waiting for its reply.
	/// </summary>
	private bool m_RecvBaseInfo = true;
	/// <summary>
	/// Set while an attack waits on a purchase of extra attack times; OnPurchased reads and clears
	/// it.
	/// </summary>
	private bool m_WantToFight = false;
	/// <summary>
	/// Set when a role info panel is opened from here, so OnEnable knows to refresh fight capacity
	/// on return.
	/// </summary>
	private bool m_ShowRolesInfoPanel = false;
	
	public List<Role> formationRoles = new List<Role>();
	
	public RolesPanel rp;
	

    /// <summary>
    /// The panel itself is not created here; the request's reply is expected to lead to it, and
    /// Awake reads WorldBossManager.openInfo, so that info must arrive first.
    /// </summary>
    public static void OpenPanel(ePanelType backPanelType)
	{
		WorldBossPanel.m_BackPanelType = backPanelType;
		WorldBossManager.instance.RequestOpenInfo();
	}
	
	public void OnWorldBossOpenInfo(rpc.S2C_WorldBossOpenInfo msg)
	{
		UIManager.Instance.SetPanelActive(WorldBossPanel.m_BackPanelType, false);
	}

	public void SetFightCapacity(int value)
	{
		// 如果战斗力显示的阵型与玩家当前的阵型相同, 优先显示玩家当前的战斗力
		List<long> tCurGuids = new List<long>();
		// Builds the player's current lineup: the main role first, then each pet whose display
		// index resolves to a role.
		Role tMainRole = Account.instance.mPlayer.getMainRole();

		tCurGuids.Add(tMainRole.mGUID);
		foreach(int tIdx in Account.instance.mPlayer.mPetDisplayPos)
		{
			Role tRole = Account.instance.mPlayer.getRoleByIdx(tIdx);
			if(tRole != null)
			{
				tCurGuids.Add(tRole.mGUID);
			}
		}
		
		List<long> tGuids = WorldBossManager.instance.guids;
		// The lineups match only when both counts are equal and every guid from the manager is in
		// the current lineup. Order does not matter: {A,B} matches {B,A}.
		bool tIsMatch = tGuids.Count == tCurGuids.Count;
		foreach(long tGuid in tGuids)
		{
			if(tIsMatch == false)
			{
				break;
			}
			if(!tCurGuids.Contains(tGuid))
			{
				tIsMatch = false;
			}
		}
		
		if(tIsMatch)
		{
			fightValue.text = Account.instance.mPlayer.mFightCapacity.ToString();
		}
		else
		{
			fightValue.text = value.ToString();
		}
	}
	
	public static void OnWorldBossBaseInfo(object o)
	{
		// Unity's object truth test fails once the panel is destroyed, so late replies are
		// dropped.
		if(!WorldBossPanel.instance)
		{
			return;
		}
		
		// Reopens the gate in UpdateData so the next five second tick may poll again.
		WorldBossPanel.instance.m_RecvBaseInfo = true;
		rpc.S2C_WorldBossBaseInfo msg = (rpc.S2C_WorldBossBaseInfo)o;
		WorldBossPanel.instance.UpdateBaseInfo(msg, true);
	}
	
	public static void OnWorldBossActorShowInfo(object o)
	{
		if(!WorldBossPanel.instance)
		{
			return;
		}
		rpc.S2C_WorldBossActorShowInfo tResult = (rpc.S2C_WorldBossActorShowInfo)o;
		WorldBossPanel.instance.worldBossShowActor.UpdatePlayers(tResult);
	}
	
	public static void OnWorldBossFightCapacity(object o)
	{
		if(!WorldBossPanel.instance)
		{
			return;
		}
		rpc.S2C_WorldBossFightCapacity tResult = (rpc.S2C_WorldBossFightCapacity)o;
		WorldBossPanel.instance.OnWorldBossFightCapacity(tResult);
	}
	

    /// <summary>
    /// Editor Reset: fills the references from child paths and wires the buttons. It also hooks the
    /// effect's OnDelay to Attack, which is the last step of the attack chain.
    /// </summary>
    private void Reset()
	{
		this.type = ePanelType.WorldBossPanel;
		this.back = this.transform.FindComponent<UIButton>("BtnBack");
		this.account = this.transform.Find("Account");
		
		this.damageValue = this.transform.FindComponent<UILabel>("BaseInfo/DamageBg/Damage/Value");
		this.rank = this.transform.FindComponent<UILabel>("BaseInfo/RankBg/Rank/Value");
		this.fightValue = this.transform.FindComponent<UILabel>("Fighting/Value");
		
		UIButton btnAttack = this.transform.FindComponent<UIButton>("BtnAttack");
		EventDelegate.Set(btnAttack.onClick, OnAttack);
		EventDelegate.Set(back.onClick, OnBack);
		
		this.rpNode = this.transform.FindComponent<Transform>("AnchorRoles");
		// Places and shrinks the roles anchor to 0.8 scale; SetRolesPanel later puts the roles
		// panel at zero offset and unit scale under it.
		rpNode.localPosition = new Vector3(-627, 365, 0);
		rpNode.localScale = new Vector3(0.8f, 0.8f, 1);
		
		
		this.booldBar = this.transform.FindComponent<UISlider>("AnchorBooldBar/BooldBar");
		
		this.timesReward = this.transform.Find("TimesReward").gameObject;
		this.timesRewardNewFlag = this.transform.Find("BtnTimesReward/IconNew").gameObject;
		this.rule = this.transform.Find("Rule").gameObject;
		ruleView = this.transform.FindComponent<UIScrollView>("Rule/Bg/Scroll View");
		
		UIButton btnTimesReward = this.transform.FindComponent<UIButton>("BtnTimesReward");
		EventDelegate.Set(btnTimesReward.onClick, OnTimesReward);
		UIButton btnGameRule = this.transform.FindComponent<UIButton>("BtnGameRule");
		EventDelegate.Set(btnGameRule.onClick, OnGameRule);
		EventDelegate.Set(btnAttack.onClick, OnAttack);
		UIButton btnRank = this.transform.FindComponent<UIButton>("BtnGameRank");
		EventDelegate.Set(btnRank.onClick, OnRank);
		
		this.worldBossShowActor = this.transform.FindComponent<WorldBossShowActor>("ShowActor");
		
		ruleNewFlag = this.transform.Find("BtnGameRule/IconNew").gameObject;
		
		UIButton btnFormation = this.transform.FindComponent<UIButton>("BtnFormation");
		EventDelegate.Set(btnFormation.onClick, OnFormation);
		this.formation = this.transform.Find("Formation").gameObject;
		this.attackBestPeriod = this.transform.FindComponent<UILabel>("BtnAttack/BestPeriod");
		this.forbid = this.transform.Find("Forbid").gameObject;
		this.attackEffect = this.transform.Find("ShowActor/Effect").gameObject;
		OnDelay onDelay = this.transform.FindComponent<OnDelay>("ShowActor/Effect");
		EventDelegate.Set(onDelay.onDelay, Attack);
		
		worldBossAttackTimes = this.transform.FindComponent<WorldBossAttackTimes>("BaseInfo/Times");
	}

    void Awake()
	{
		WorldBossPanel.m_Instance = this;
		
		// Awake reads openInfo without a null check, so it relies on the open info having arrived
		// before the panel is built.
		UICount.Show(account, UICountType.StarChen, UICountType.StarDebris, UICountType.Gem);
		rpc.S2C_WorldBossOpenInfo msg = WorldBossManager.instance.openInfo;
		this.CreateMap(msg.map);
		MusicManager.Instance.PlayBGM(msg.bgm, true);
		
		// actor
		List<rpc.WorldBossActorShowInfo> tShowInfos = WorldBossManager.instance.openInfo.showInfo.showInfos;
		// Seeds the shown actor guids from the open info. UpdateBaseInfo compares against this
		// list, and Start skips that comparison because of it.
		foreach(rpc.WorldBossActorShowInfo tInfo in tShowInfos)
		{
			this.m_ShowActorGuids.Add(tInfo.guid);
		}
		
		// All flags, the best period label, the forbid object and the effect start hidden;
		// UpdateNewFlag and the attack flow turn them on later.
		this.timesRewardNewFlag.SetActive(false);
		this.ruleNewFlag.SetActive(false);
		this.attackBestPeriod.gameObject.SetActive(false);
		this.forbid.SetActive(false);
		this.attackEffect.SetActive(false);
		
		SetRolesPanel();
	}
    
    void SetRolesPanel()
    {
		GameObject rolesPanel = RolesPanel.New(RolesPanelPosType.ActiveBattlepanel);
		rolesPanel.transform.parent = rpNode;
		rolesPanel.transform.localPosition = Vector3.zero;
		rolesPanel.transform.localScale = Vector3.one;
		
		rp = rolesPanel.GetComponent<RolesPanel>();
		// Tapping the main role and tapping a pet share a handler; tapping an empty slot opens the
		// formation view.
		rp.SetMainRoleClickEvent(OnColick_PetRolesAvatar);
		rp.SetPetRoleClickEvent(OnColick_PetRolesAvatar);
		rp.SetNopetRoleClickEvent((go)=>
		{
			OnFormation();
		});
    }
    
    private void OnColick_PetRolesAvatar(GameObject go)
	{
		Role role = go.GetComponent<UIRole>().Role;
		if (role == null)
			return;
		
		this.m_ShowRolesInfoPanel = true;
		RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, role, ePanelType.WorldBossPanel);
		
		// Records the tapped role's index as the selected role and hides the chat panel if one
		// exists.
		GameClient.instance.m_selectRoleIdx = role.mIndex;
		if (UIManager.Instance.hasPanel(ePanelType.ChatPanel))
			UIManager.Instance.GetPanel(ePanelType.ChatPanel).gameObject.SetActive(false);
	}
    

    void Start()
	{
		List<Role> roles = Account.instance.mPlayer.getAllRoles();
		
		rpc.S2C_WorldBossOpenInfo msg = WorldBossManager.instance.openInfo;
		List<long> guids = WorldBossManager.instance.guids;
		// One entry per manager guid, in the manager's order. A guid with no matching role adds
		// null, and that null still counts in formationRoles.Count, which OnAttack checks.
		foreach(long guid in guids)
		{
			Role tRole = roles.Find((Role role)=>{return role.mGUID == guid;});
			formationRoles.Add(tRole);
		}
		
		rp.UpdateRolesInfo(formationRoles);
		SetFightCapacity(msg.fightCapacity);
		UpdateBaseInfo(msg.baseInfo, false);
    }
    
    /// <summary>
    /// Fills the damage, rank, health and best period display. When updateGuids is true it also
    /// compares the ranked guids with the shown actors and asks for actor data if they differ.
    /// </summary>
    void UpdateBaseInfo(rpc.S2C_WorldBossBaseInfo baseInfo, bool updateGuids = true)
	{
		// The hurt value is also stored in the static AttackPointBattleUI.battleDamage before it
		// is shown.
		AttackPointBattleUI.battleDamage = baseInfo.hurt;
		damageValue.text = AttackPointBattleUI.battleDamage.ToString();
		// rank
		if (baseInfo.rank == -1)
			rank.text = "-";
		else
			rank.text = (baseInfo.rank + 1).ToString();
		
		// worldbossShowActor
		worldBossShowActor.UpdateMonster(baseInfo.bossTemplateIds);
		
		// bool bar
		this.booldBar.value = (float)baseInfo.bossCurrHp / (float)baseInfo.bossMaxHp;
		
		// -1 hides the label. Any other value shows it less 1, and the "00%" format multiplies by
		// 100 and pads to two digits, so a difference of 1 shows as "100%".
		if(baseInfo.nowIsBestPeriod != -1)
		{
			float tPeriod = baseInfo.nowIsBestPeriod - 1;
			
			attackBestPeriod.text = Language.Lang(1000000444, string.Format("{0:00%}", tPeriod));
			
			attackBestPeriod.gameObject.SetActive(true);
		}
		else
		{
			attackBestPeriod.gameObject.SetActive(false);
		}
		
		if(!updateGuids)
		{
			return;
		}
		
		// actor
		if(baseInfo.rankGuids.Count != this.m_ShowActorGuids.Count)
		{
			this.m_ShowActorGuids = baseInfo.rankGuids;
			
			rpc.C2S_WorldBossActorShowInfo tRequestMsg = new rpc.C2S_WorldBossActorShowInfo();
			UnityNetWork.instance.SendRPC(tRequestMsg);
		}
		else
		{
			int tCount = this.m_ShowActorGuids.Count;
			for(int i = 0; i < tCount; i++)
			{
				if(this.m_ShowActorGuids[i] != baseInfo.rankGuids[i])
				{
					this.m_ShowActorGuids = baseInfo.rankGuids;
					
					rpc.C2S_WorldBossActorShowInfo tRequestMsg = new rpc.C2S_WorldBossActorShowInfo();
					UnityNetWork.instance.SendRPC(tRequestMsg);

					break;
				}
			}
		}
    }
    
    void OnEnable()
    {
    	// Every subscription and repeating invoke started here is undone in OnDisable, so turning
    	// the panel off and on never doubles them.
    	ShopManager.Instance.onPurchased += OnPurchased;
    	
		worldBossShowActor.onAttack += OnShowEffect;
		
    	InvokeRepeating("UpdateData", 5, 5);
    	InvokeRepeating("UpdateNewFlag", 0, 2);
    	
    	// Coming back from a role info panel: the forbid object is shown and fight capacity is
    	// requested again. The reply's handler hides the forbid object early, or UnForbid does
    	// after 30 seconds.
    	if(this.m_ShowRolesInfoPanel)
    	{
    		this.m_ShowRolesInfoPanel = false;
    		
    		this.forbid.SetActive(true);
    		Invoke("UnForbid", 30);
    		rpc.C2S_WorldBossFightCapacity tRequestMsg = new rpc.C2S_WorldBossFightCapacity();
			UnityNetWork.instance.SendRPC(tRequestMsg);
    	}
    }
    
    void OnWorldBossFightCapacity(rpc.S2C_WorldBossFightCapacity msg)
    {
    	this.forbid.SetActive(false);
    	// Stops the pending 30 second UnForbid so it does not fire later against an unrelated
    	// forbid.
    	CancelInvoke("UnForbid");
    	SetFightCapacity(msg.fightCapacity);
    }
    
    void OnDisable()
    {
    	ShopManager.Instance.onPurchased -= OnPurchased;
    	
    	worldBossShowActor.onAttack -= OnShowEffect;
    	
    	CancelInvoke("UpdateData");
    	CancelInvoke("UpdateNewFlag");
    }
    
    void UpdateData()
    {
    	// Sends a request only when the last one has been answered, so a slow server never has
    	// more than one pending.
    	if(this.m_RecvBaseInfo)
		{
			this.m_RecvBaseInfo = false;
			rpc.C2S_WorldBossBaseInfo tRequestBaseInfo = new rpc.C2S_WorldBossBaseInfo();
			UnityNetWork.instance.SendRPC(tRequestBaseInfo);
		}
    }
    
    void UpdateNewFlag()
    {
    	// A task value of 1 shows each new flag, and any other value hides it. The main panel is
    	// also asked to refresh its world boss icon.
    	int tTaskValue = AccountTaskValue.GetInstance().GetTaskValue(15, 102);
    	if(tTaskValue == 1)
		{
			timesRewardNewFlag.SetActive(true);
		}
		else
		{
			timesRewardNewFlag.SetActive(false);
		}
    	
    	int tTaskValueRule = AccountTaskValue.GetInstance().GetTaskValue(15, 103);
    	if(tTaskValueRule == 1)
    	{
    		ruleNewFlag.SetActive(true);
    	}
    	else
    	{
    		ruleNewFlag.SetActive(false);
    	}
    	
    	if(UIManager.Instance.hasPanel(ePanelType.MainPanel))
		{
			MainPanel panel = (MainPanel)UIManager.Instance.GetPanel(ePanelType.MainPanel);
			panel.SetWorldBossNewIcon();
		}
    }
	
	void CreateMap(string id)
	{
        // Hides the current scene map before adding the boss map with the given id.
        Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);

		SceneManager.instance.AddMap(id, false);
	}
	
	void OnFill(int index, RoleCell roleCell)
	{
		if (roleCell.role) roleCell.role.ShowVip(index == 0);
	}
	
	void OnRoleClick(int index, RoleCell cell)
	{
		// A cell showing the add role marker opens the formation view instead of role info.
		if(cell.addRole.activeSelf)
		{
			OnFormation();
			return;
		}
		
		this.m_ShowRolesInfoPanel = true;
		RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, this.formationRoles[index], ePanelType.WorldBossPanel);
	}
	
	void OnAttack()
	{
		// With fewer than four formation entries, the attack waits for the player to confirm in a
		// message box; GoAttack is the callback.
		if (this.formationRoles.Count < 4)
		{
			MsgBox.Show(Language.Lang(1000000449), MsgBox.Null, GoAttack);
		}
		else
		{
			GoAttack(string.Empty);
		}
	}
	
	void GoAttack(string result)
	{
		// When the counter equals the open info's attackTimes, the attack goes through
		// OnAddAttackTimesWithAction and only sets m_WantToFight. It actually starts in
		// OnPurchased.
		if (this.worldBossAttackTimes.times == WorldBossManager.instance.openInfo.attackTimes)
		{
			this.worldBossAttackTimes.OnAddAttackTimesWithAction(delegate()
			{
				this.m_WantToFight = true;
			});
		}
		else
		{

			PlayAttack();
		}
	}

	void OnPurchased(Goods goods)
	{
		// A purchase of any other goods id drops the pending wish to fight. A purchase of the
		// matching id starts the attack only if one was pending.
		if (goods.id != 650023)
		{
			this.m_WantToFight = false;
			return;
		}
		if (this.m_WantToFight)
		{
	
			PlayAttack();
		}
		this.m_WantToFight = false;
	}
	
	void PlayAttack()
    {
    	// Shows the forbid object until the fight request path runs, or for at most 30 seconds.
    	this.forbid.SetActive(true);
    	Invoke("UnForbid", 30);
    	worldBossShowActor.PlayAttack();
    }
	
	void OnBack()
	{
		// Shows the stored back panel, closes this panel and loads the home scene.
		UIManager.Instance.ShowPanel(WorldBossPanel.m_BackPanelType, 0f);
		UIManager.Instance.ClosePanel(this.type, 0f);
		SceneManager.instance.LoadHomeScene(true);
	}
	
	void OnTimesReward()
	{
		timesReward.SetActive(true);
	}
	
	void OnGameRule()
	{
		this.rule.SetActive(true);
		
		// Resets the rules scroll view each time the rules are opened.
		this.ruleView.ResetPosition();
	}
	
	void OnFormation()
	{
		this.formation.SetActive(true);
	}
	
	void OnRank()
	{
		IntegrationRankManager.Instance.OnProtocol_C2S_WorldBossRank();
	}
	
	void UnForbid()
	{
		this.forbid.SetActive(false);
	}
	
	void OnShowEffect()
	{
		attackEffect.SetActive(true);
	}
	
	/// <summary>
	/// Called from the effect's OnDelay, so the fight request is sent only after the attack effect
	/// has played.
	/// </summary>
	void Attack()
	{
		WorldBossManager.instance.RequestFight();
    	
    	this.forbid.SetActive(true);
    	Invoke("UnForbid", 30);
	}
}
