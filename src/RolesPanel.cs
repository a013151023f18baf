/*
 * Lays out a team of role avatars in slots on a Unity panel (a main role, the other roles in
 * numbered placeholders, and an optional aid role) and forwards battle state such as HP, level,
 * skill cooldowns, hit effects and selection to the matching UIRole by role index. New loads the
 * prefab, sets the side and panel type, then init applies a per-type style and wires the
 * placeholder clicks. UpdateRolesInfo destroys and rebuilds the UIRoles from a role list, and
 * SetRolesInfo builds that list from the account for Main and Battle panels. A slot kind's click
 * handler must already be in ItemClick when roles are built for it to be wired, but replacing it
 * later still takes effect because the closures read the dictionary on each click. Main panels
 * rebuild on the level-up event and unregister in OnDestroy.
 */
using System;
using System.Collections.Generic;
using rpc;
using UnityEngine;

public class RolesPanel : ViewPanel
{
	/// <summary>
	/// Slot kinds used as ItemClick keys; UNKnow is the key for clicks on empty placeholders (see
	/// OnColick_Holder).
	/// </summary>
	public enum RolePosType
	{
		UNKnow,
		Main,
		pet,
		AddRole
	}

	private const int PETNUM = 4;

	/// <summary>
	/// Player level needed per slot; index i pairs with LocksTxt[i] and tsfPlayceholders[i]. Only
	/// indices 0 to 3 exist, so the fifth placeholder is never locked. At level 30, slot 3 (50)
	/// keeps its lock label and loses its placeholder.
	/// </summary>
	public static int[] UnLocksLevel = new int[]
	{
		0,
		0,
		0,
		50
	};

	public UILabel difficulty;

	public Transform tsfRoleMain;

	public Transform tsfPet;

	public Transform tsfRoleAdd;

	public Transform tsfAddRole;

	public Transform tsfLocks;

	public Transform tsfholder;

	/// <summary>
	/// Index i is the world position and scale for the i-th non-main role; index 4 is also the aid
	/// role's end position in SetAidPos(true).
	/// </summary>
	public Transform[] tsfPlayceholders = new Transform[5];

	public UILabel[] LocksTxt = new UILabel[4];

	public UIEventListener[] holderListners = new UIEventListener[5];

	/// <summary>
	/// Every UIRole built for the panel, the aid role included; all per-role updates search it by
	/// Role.mIndex, and UpdateRolesInfo destroys every entry before rebuilding.
	/// </summary>
	public List<UIRole> dictUIRole = new List<UIRole>();

	/// <summary>
	/// Non-main roles in placement order; its count decides which placeholders show as empty and
	/// which placeholder the aid role takes.
	/// </summary>
	private List<UIRole> PetUIRole = new List<UIRole>();

	public Dictionary<RolesPanel.RolePosType, Action<GameObject>> ItemClick = new Dictionary<RolesPanel.RolePosType, Action<GameObject>>();

	public RolesPanelPosType rpt;

	public Vector3 difficultyPos1;

	private UIRole uiAidRole;

	private string txtDifficulty;

	private eDifficulty eDiff;

	/// <summary>
	/// When false, the panel is mirrored on X and each avatar is turned 180 degrees about Y, with
	/// its Avatar child scaled by the same mirror vector.
	/// </summary>
	private bool isLeft;

	/// <summary>
	/// Captured in Awake so mirroring is always applied to the original scale; without it, repeated
	/// right-side rebuilds would flip the panel back and forth.
	/// </summary>
	private Vector3 orgpanelScale;

	/// <summary>
	/// Kept across rebuilds: UpdateRolesInfo always ends with SetAddRole(null), which recreates the
	/// aid UIRole from this value.
	/// </summary>
	public Role Addrole;

	/// <summary>
	/// How many non-main slots may show an empty placeholder: the account's maximum formation size
	/// minus the main role, e.g. 4 gives 3; the ActiveBattlepanel style forces 3.
	/// </summary>
	private int curPetCount;

	public RolesPanel()
	{
	}

	/// <summary>
	/// Awake runs during Instantiate, before isLeft and rpt are set here, so Awake can't depend on
	/// them; init then styles the panel using rpt.
	/// </summary>
	public static GameObject New(RolesPanelPosType _rpt = RolesPanelPosType.UNKnow, bool isleft = true)
	{
		UnityEngine.Object original = ResourceManager.Instance.LoadSync("NewUI/CommonUI/RolesPanel");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		RolesPanel component = gameObject.GetComponent<RolesPanel>();
		component.isLeft = isleft;
		component.rpt = _rpt;
		component.init();
		return gameObject;
	}

	private void Awake()
	{
		this.curPetCount = Account.instance.mCurMaxFormationRoleNum - 1;
		this.orgpanelScale = base.transform.localScale;
		for (int i = 0; i < this.LocksTxt.Length; i++)
		{
			// Copies the loop variable so each lock label's closure reports its own slot rather
			// than the final value of i.
			int index = i;
			this.LocksTxt[i].gameObject.GetComponent<UIEventListener>().onClick = delegate(GameObject o)
			{
				this.OnColick_Lock(index);
			};
			this.LocksTxt[i].text = Language.Lang(1000001193, new object[]
			{
				RolesPanel.UnLocksLevel[i]
			});
		}
	}

	private void OnDestroy()
	{
		OZEventManager.Instance.unregister(OZEventManager.OZEvent.EVENT_ID_LEVELUP, new OZEventManager.EventHandler(this.SetRolesInfo));
	}

	/// <summary>
	/// Every holder listener gets the same handler, so all empty-placeholder clicks go through the
	/// UNKnow entry of ItemClick.
	/// </summary>
	private void init()
	{
		this.Setpannel(this.rpt);
		UIEventListener[] array = this.holderListners;
		for (int i = 0; i < array.Length; i++)
		{
			UIEventListener uiEventListener = array[i];
			uiEventListener.onClick = new UIEventListener.VoidDelegate(this.OnColick_Holder);
		}
	}

	/// <summary>
	/// Pairs PetUIRole[i] with placeholder i in world space, so it needs at most five non-main
	/// roles.
	/// </summary>
	private void SetUIRoleTrs()
	{
		for (int i = 0; i < this.PetUIRole.Count; i++)
		{
			this.PetUIRole[i].transform.position = this.tsfPlayceholders[i].position;
			this.PetUIRole[i].transform.localScale = this.tsfPlayceholders[i].localScale;
		}
	}

	/// <summary>
	/// In Battle the lock group is hidden, but the loop still hides placeholders whose level isn't
	/// reached.
	/// </summary>
	private void SetLocks()
	{
		if (this.rpt == RolesPanelPosType.Battle)
		{
			this.tsfLocks.gameObject.SetActive(false);
		}
		int mLevel = Account.instance.mLevel;
		for (int i = 0; i < RolesPanel.UnLocksLevel.Length; i++)
		{
			if (RolesPanel.UnLocksLevel[i] <= mLevel)
			{
				this.LocksTxt[i].gameObject.SetActive(false);
			}
			else
			{
				this.tsfPlayceholders[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The label text is built only when txtDifficulty is empty, as "name（difficulty）"; later
	/// calls, even for another chapter, keep the cached text and only recolour it.
	/// </summary>
	public void SetChapterName(int chapter_id)
	{
		Chapter chapterById = LevelManager.Instance.GetChapterById(chapter_id);
		if (chapterById == null)
		{
			return;
		}
		this.eDiff = chapterById.difficulty;
		this.difficulty.transform.localPosition = this.difficultyPos1;
		this.difficulty.pivot = UIWidget.Pivot.Right;
		if (this.txtDifficulty == null || this.txtDifficulty == string.Empty)
		{
			this.txtDifficulty = Language.Lang(chapterById.name_id, new object[0]) + "（" + Chapter.GetDifficultyText(chapterById.difficulty) + "）";
		}
		this.difficulty.text = Chapter.DifficultyColorFormat(this.txtDifficulty, this.eDiff);
	}

	/// <summary>
	/// Appends the progress to the cached text, e.g. a cached title with value 3 and max 10 ends in
	/// "3/10"; a null cache adds nothing.
	/// </summary>
	public void SetBattleProgress(int value, int max)
	{
		this.difficulty.text = Chapter.DifficultyColorFormat(this.txtDifficulty + value.ToString() + "/" + max.ToString(), this.eDiff);
	}

	/// <summary>
	/// Always coloured as Normal, whatever chapter difficulty is stored, e.g. "label  2/5".
	/// </summary>
	public void SetInfiniteName(bool bMystery, int wave, int max)
	{
		string text = (!bMystery) ? Language.Lang(1570085, new object[0]) : Language.Lang(1570086, new object[0]);
		this.difficulty.text = Chapter.DifficultyColorFormat(string.Concat(new object[]
		{
			text,
			"  ",
			wave,
			"/",
			max
		}), eDifficulty.Normal);
	}

	/// <summary>
	/// Only stores the text: it appears once SetChapterName or SetBattleProgress runs, and being
	/// non-empty it stops SetChapterName from building its own.
	/// </summary>
	public void SetDifficultyName(string name)
	{
		this.difficulty.gameObject.SetActive(true);
		this.txtDifficulty = name;
	}

	/// <summary>
	/// A null addrole keeps whatever aid role was set before.
	/// </summary>
	public void InitRoles(List<int> listRoleIdx, Role addrole = null)
	{
		if (addrole != null)
		{
			this.Addrole = addrole;
		}
		this.SetRolesInfo(listRoleIdx);
	}

	public void RunSkill(int roleIdx, int skillId)
	{
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mIndex == roleIdx)
			{
				uIRole.RunCD(skillId);
			}
		}
	}

	public void EndAllSkillCD()
	{
		foreach (UIRole uIRole in this.dictUIRole)
		{
			uIRole.EndAllSkillCD();
		}
	}

	public void SetLevel(int roleIdx, int level)
	{
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mIndex == roleIdx)
			{
				uIRole.SetLevel(level);
			}
		}
	}

	public void SetHp(int roleIdx, float hpValue, float hpMax)
	{
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mIndex == roleIdx)
			{
				uIRole.SetHp(hpValue, hpMax);
			}
		}
	}

	/// <summary>
	/// Returns the last match in dictUIRole, or null when no UIRole has that index.
	/// </summary>
	public UIRole getUIRole(int roleIdx)
	{
		UIRole result = null;
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mIndex == roleIdx)
			{
				result = uIRole;
			}
		}
		return result;
	}

	public void PlayerLevelUp(int i, params object[] args)
	{
		this.SetLocks();
	}

	public void ShowMainVip(bool flag)
	{
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mRoleTye == ERoleType.ERT_MainRole)
			{
				uIRole.ShowVip(flag);
			}
			else
			{
				uIRole.ShowVip(false);
			}
		}
	}

	/// <summary>
	/// With no player loaded, nothing changes. Otherwise the existing UIRoles are destroyed, the
	/// panel is mirrored for the side, and every non-null role gets a fresh UIRole.
	/// </summary>
	public void UpdateRolesInfo(List<Role> roleList, bool isLeft = true, bool updateSkillFlag = true, bool firstasmain = false)
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		foreach (UIRole uIRole in this.dictUIRole)
		{
			UnityEngine.Object.Destroy(uIRole.gameObject);
		}
		this.dictUIRole.Clear();
		this.PetUIRole.Clear();
		this.isLeft = isLeft;
		Vector3 vector = (!this.isLeft) ? new Vector3(-1f, 1f, 1f) : Vector3.one;
		base.transform.localScale = Vector3.Scale(this.orgpanelScale, vector);
		List<Role> list = new List<Role>();
		// Main roles are inserted at the front and others appended, nulls dropped: [pet A, main M,
		// null, pet B] becomes [M, A, B].
		for (int i = 0; i < roleList.Count; i++)
		{
			Role role = roleList[i];
			if (role != null)
			{
				if (role.mRoleTye == ERoleType.ERT_MainRole)
				{
					list.Insert(0, role);
				}
				else
				{
					list.Add(role);
				}
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			Role role = list[j];
			if (role != null)
			{
				GameObject gameObject = UIRole.New();
				gameObject.transform.eulerAngles = new Vector3(0f, (float)((!this.isLeft) ? 180 : 0), 0f);
				GameObject children = Util.getChildren(gameObject, "Avatar", 0);
				if (children != null)
				{
					children.transform.localScale = Vector3.Scale(children.transform.localScale, vector);
				}
				UIRole uiRole = gameObject.GetComponent<UIRole>();
				uiRole.Init(role, this.rpt, false);
				this.dictUIRole.Add(uiRole);
				// A non-main first role without firstasmain shifts the holder to the main slot's X
				// so the row starts there, and the role is then placed as a pet below; with
				// firstasmain it takes the Main slot instead.
				if (j == 0)
				{
					if (role.mRoleTye != ERoleType.ERT_MainRole && !firstasmain)
					{
						this.tsfholder.position = new Vector3(this.tsfRoleMain.position.x, this.tsfholder.position.y, this.tsfholder.position.z);
					}
					else
					{
						this.SetRolepos(gameObject, RolesPanel.RolePosType.Main);
						if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.Main) && this.ItemClick[RolesPanel.RolePosType.Main] != null)
						{
							// The closure captures this iteration's uiRole and reads ItemClick
							// when clicked, not when built.
							uiRole.handler = delegate(Role role1, UIRole uiRole1)
							{
								this.ItemClick[RolesPanel.RolePosType.Main](uiRole.gameObject);
							};
						}
					}
				}
				// Excludes main roles and, with firstasmain, the first entry already put in the
				// Main slot.
				if (role.mRoleTye != ERoleType.ERT_MainRole && (!firstasmain || j != 0))
				{
					this.PetUIRole.Add(uiRole);
					this.SetRolepos(gameObject, RolesPanel.RolePosType.pet);
					if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.pet) && this.ItemClick[RolesPanel.RolePosType.pet] != null)
					{
						uiRole.handler = delegate(Role role1, UIRole uiRole1)
						{
							this.ItemClick[RolesPanel.RolePosType.pet](uiRole.gameObject);
						};
					}
				}
				// Passing UNKnow resolves to this panel's rpt; this resets local position and
				// scale under the new parent and hides the CD text.
				this.SetUIRole(uiRole, RolesPanelPosType.UNKnow);
			}
		}
		// Runs after all non-main roles are collected so each is moved onto its placeholder in
		// order.
		this.SetUIRoleTrs();
		this.SetLocks();
		// Shows placeholders only from PetUIRole.Count up to curPetCount minus one, e.g. 1 role
		// with curPetCount 3 shows 1 and 2 and hides 0, 3 and 4; this overrides what SetLocks set.
		// Battle style hides the holder, so this is skipped there.
		if (this.tsfholder.gameObject.activeSelf)
		{
			for (int k = 0; k < this.tsfPlayceholders.Length; k++)
			{
				if (this.tsfPlayceholders[k] != null && k > this.PetUIRole.Count - 1 && k < this.curPetCount)
				{
					this.tsfPlayceholders[k].gameObject.SetActive(true);
				}
				else
				{
					this.tsfPlayceholders[k].gameObject.SetActive(false);
				}
			}
		}
		this.SetAddRole(null);
	}

	/// <summary>
	/// Only reparents; UNKnow leaves the parent unchanged, and callers reset local position and
	/// scale afterwards.
	/// </summary>
	private void SetRolepos(GameObject go, RolesPanel.RolePosType pos)
	{
		RolesPanel.RolePosType rolePosType = pos;
		switch (rolePosType)
		{
		case RolesPanel.RolePosType.Main:
			go.transform.parent = this.tsfRoleMain;
			break;
		case RolesPanel.RolePosType.AddRole:
			go.transform.parent = this.tsfRoleAdd;
			break;
		case RolesPanel.RolePosType.pet:
			go.transform.parent = this.tsfPet;
			break;
		}
	}

	/// <summary>
	/// With no role given and none stored, the aid slot is hidden. Otherwise a new "SuccorRole"
	/// UIRole is built under tsfRoleAdd, wired to the AddRole handler, registered in dictUIRole and
	/// placed after the last non-main role.
	/// </summary>
	private void SetAddRole(Role role = null)
	{
		if (role == null && this.Addrole == null)
		{
			this.tsfAddRole.gameObject.SetActive(false);
			return;
		}
		if (role != null)
		{
			this.Addrole = role;
		}
		GameObject gameObject = UIRole.New();
		gameObject.name = "SuccorRole";
		this.SetRolepos(gameObject, RolesPanel.RolePosType.AddRole);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		this.uiAidRole = gameObject.GetComponent<UIRole>();
		this.uiAidRole.Init(this.Addrole, this.rpt, false);
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.AddRole) && this.ItemClick[RolesPanel.RolePosType.AddRole] != null)
		{
			this.uiAidRole.handler = delegate(Role role1, UIRole uiRole1)
			{
				this.ItemClick[RolesPanel.RolePosType.AddRole](this.uiAidRole.gameObject);
			};
		}
		this.uiAidRole.InitSkills();
		this.dictUIRole.Add(this.uiAidRole);
		this.SetUIRole(this.uiAidRole, RolesPanelPosType.UNKnow);
		this.SetAidPos(false);
		// Must follow SetUIRole, because AddCommonUIRole disables the CD text.
		this.uiAidRole.txtCD.enabled = true;
	}

	/// <summary>
	/// Moves the aid container and scales the inner aid parent; it shows the slot when an aid role
	/// exists but never hides it.
	/// </summary>
	public void SetAidPos(Vector3 pos, Vector3 scale)
	{
		if (this.uiAidRole != null)
		{
			this.tsfAddRole.gameObject.SetActive(true);
		}
		this.tsfAddRole.localPosition = pos;
		this.tsfRoleAdd.localScale = scale;
	}

	/// <summary>
	/// The aid slot goes to the placeholder after the non-main roles, e.g. 2 roles place it on
	/// placeholder 2, or to placeholder 4 when isEnd; the count must not exceed 4.
	/// </summary>
	public void SetAidPos(bool isEnd = false)
	{
		if (this.uiAidRole != null)
		{
			this.tsfAddRole.gameObject.SetActive(true);
		}
		if (isEnd)
		{
			this.tsfAddRole.position = this.tsfPlayceholders[4].position;
			this.tsfRoleAdd.localScale = this.tsfPlayceholders[4].localScale;
		}
		else
		{
			this.tsfAddRole.position = this.tsfPlayceholders[this.PetUIRole.Count].position;
			this.tsfRoleAdd.localScale = this.tsfPlayceholders[this.PetUIRole.Count].localScale;
		}
	}

	/// <summary>
	/// Sets one handler for all four slot kinds, replacing each existing non-null entry or adding a
	/// new one.
	/// </summary>
	public void SetAllClickEvent(Action<GameObject> _event)
	{
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.Main) && this.ItemClick[RolesPanel.RolePosType.Main] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.Main] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.Main, _event);
		}
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.pet) && this.ItemClick[RolesPanel.RolePosType.pet] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.pet] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.pet, _event);
		}
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.AddRole) && this.ItemClick[RolesPanel.RolePosType.AddRole] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.AddRole] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.AddRole, _event);
		}
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.UNKnow) && this.ItemClick[RolesPanel.RolePosType.UNKnow] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.UNKnow] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.UNKnow, _event);
		}
	}

	public void SetMainRoleClickEvent(Action<GameObject> _event)
	{
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.Main) && this.ItemClick[RolesPanel.RolePosType.Main] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.Main] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.Main, _event);
		}
	}

	public void SetPetRoleClickEvent(Action<GameObject> _event)
	{
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.pet) && this.ItemClick[RolesPanel.RolePosType.pet] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.pet] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.pet, _event);
		}
	}

	public void SetAddRoleClickEvent(Action<GameObject> _event)
	{
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.AddRole) && this.ItemClick[RolesPanel.RolePosType.AddRole] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.AddRole] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.AddRole, _event);
		}
	}

	public void SetNopetRoleClickEvent(Action<GameObject> _event)
	{
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.UNKnow) && this.ItemClick[RolesPanel.RolePosType.UNKnow] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.UNKnow] = _event;
		}
		else
		{
			this.ItemClick.Add(RolesPanel.RolePosType.UNKnow, _event);
		}
	}

	/// <summary>
	/// UNKnow falls back to rpt; types without a case leave the prefab's visibility as loaded.
	/// </summary>
	private void Setpannel(RolesPanelPosType _rpt = RolesPanelPosType.UNKnow)
	{
		if (_rpt == RolesPanelPosType.UNKnow)
		{
			_rpt = this.rpt;
		}
		RolesPanelPosType rolesPanelPosType = _rpt;
		switch (rolesPanelPosType)
		{
		case RolesPanelPosType.Battle:
			this.setBatttleStyle();
			break;
		case RolesPanelPosType.Colleague:
			this.setColleagueStyle();
			break;
		case RolesPanelPosType.Main:
			this.setMainStyle();
			break;
		case RolesPanelPosType.ActiveBattlepanel:
			this.setActiveBattlepanelStyle();
			break;
		}
	}

	/// <summary>
	/// The chapter title is shown only on the left panel and only when a chapter is set, -1 meaning
	/// none.
	/// </summary>
	private void setBatttleStyle()
	{
		this.difficulty.gameObject.SetActive(true);
		this.tsfholder.gameObject.SetActive(false);
		this.tsfLocks.gameObject.SetActive(false);
		if (SceneManager.instance.chapterId != -1 && this.isLeft)
		{
			this.SetChapterName(SceneManager.instance.chapterId);
		}
	}

	private void setColleagueStyle()
	{
		this.difficulty.gameObject.SetActive(false);
	}

	/// <summary>
	/// The handler is unregistered in OnDestroy; the event rebuilds the panel through SetRolesInfo.
	/// </summary>
	private void setMainStyle()
	{
		this.difficulty.gameObject.SetActive(false);
		this.tsfAddRole.gameObject.SetActive(false);
		OZEventManager.Instance.register(OZEventManager.OZEvent.EVENT_ID_LEVELUP, new OZEventManager.EventHandler(this.SetRolesInfo), new object[0]);
	}

	/// <summary>
	/// Overrides the account-based slot count that Awake set.
	/// </summary>
	private void setActiveBattlepanelStyle()
	{
		this.curPetCount = 3;
		this.tsfLocks.gameObject.SetActive(false);
		this.difficulty.gameObject.SetActive(false);
		this.tsfAddRole.gameObject.SetActive(false);
	}

	private void setUnKnownStyle()
	{
		this.difficulty.gameObject.SetActive(false);
		this.tsfAddRole.gameObject.SetActive(false);
	}

	/// <summary>
	/// UNKnow resolves to rpt; every listed type adds the common setup and then hides the health
	/// bar, and any other type gets the common setup only.
	/// </summary>
	private void SetUIRole(UIRole uiRole, RolesPanelPosType _rpt = RolesPanelPosType.UNKnow)
	{
		if (_rpt == RolesPanelPosType.UNKnow)
		{
			_rpt = this.rpt;
		}
		RolesPanelPosType rolesPanelPosType = _rpt;
		switch (rolesPanelPosType)
		{
		case RolesPanelPosType.Battle:
			this.AddBatttleUIRole(uiRole);
			break;
		case RolesPanelPosType.Colleague:
			this.AddColleagueUIRole(uiRole);
			break;
		case RolesPanelPosType.Main:
			this.AddMainUIRole(uiRole);
			break;
		case RolesPanelPosType.ActiveBattlepanel:
			this.AddActiveBattlepanelUIRole(uiRole);
			break;
		default:
			this.AddCommonUIRole(uiRole);
			break;
		}
	}

	private void AddBatttleUIRole(UIRole uiRole)
	{
		this.AddCommonUIRole(uiRole);
		GameObject gameObject = uiRole.gameObject;
		uiRole.healthBg.enabled = false;
		uiRole.health.enabled = false;
	}

	private void AddColleagueUIRole(UIRole uiRole)
	{
		this.AddCommonUIRole(uiRole);
		uiRole.healthBg.enabled = false;
		uiRole.health.enabled = false;
	}

	private void AddMainUIRole(UIRole uiRole)
	{
		this.AddCommonUIRole(uiRole);
		uiRole.healthBg.enabled = false;
		uiRole.health.enabled = false;
	}

	private void AddActiveBattlepanelUIRole(UIRole uiRole)
	{
		this.AddCommonUIRole(uiRole);
		uiRole.healthBg.enabled = false;
		uiRole.health.enabled = false;
	}

	/// <summary>
	/// Zeroes local position and unit scale under whatever parent SetRolepos gave, adds the role to
	/// dictUIRole and hides its CD text.
	/// </summary>
	private void AddCommonUIRole(UIRole uiRole)
	{
		GameObject gameObject = uiRole.gameObject;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		this.dictUIRole.Add(uiRole);
		uiRole.txtCD.enabled = false;
	}

	/// <summary>
	/// Event adapter: ignores its arguments and rebuilds from a null list.
	/// </summary>
	private void SetRolesInfo(int i, params object[] arg)
	{
		this.SetRolesInfo((List<int>)null);
	}

	/// <summary>
	/// Builds one entry per placeholder, five in all, and may contain nulls. Main takes the main
	/// role at 0 and mPetDisplayPos[i - 1] for 1 to 4; Battle takes listRoleIdx entries and nulls
	/// past its end; other types produce only nulls, which empties the panel. The rebuild always
	/// uses the left side.
	/// </summary>
	public void SetRolesInfo(List<int> listRoleIdx)
	{
		List<Role> list = new List<Role>();
		for (int i = 0; i < this.tsfPlayceholders.Length; i++)
		{
			Role role = null;
			if (this.rpt == RolesPanelPosType.Main)
			{
				if (i == 0)
				{
					role = Account.instance.mPlayer.getMainRole();
				}
				else
				{
					role = Account.instance.mPlayer.getRoleByIdx(Account.instance.mPlayer.mPetDisplayPos[i - 1]);
				}
			}
			else if (this.rpt == RolesPanelPosType.Battle && listRoleIdx != null && i < listRoleIdx.Count)
			{
				int roleIdx = listRoleIdx[i];
				role = Account.instance.mPlayer.getRoleByIdx(roleIdx);
			}
			list.Add(role);
		}
		this.UpdateRolesInfo(list, true, true, false);
	}

	/// <summary>
	/// Only pet and unknown role types re-initialise their skills; other types are ignored.
	/// </summary>
	public void LoadRoleSkill(Role role)
	{
		if (role.mRoleTye == ERoleType.ERT_Pet || role.mRoleTye == ERoleType.ERT_Unknown)
		{
			foreach (UIRole uIRole in this.dictUIRole)
			{
				if (uIRole.Role.mIndex == role.mIndex)
				{
					uIRole.InitSkills();
				}
			}
		}
	}

	/// <summary>
	/// Ignores non-positive times and never restarts a cooldown already running on the aid role.
	/// </summary>
	public void UpdateAidRoleInfo(int roleIdx, int coolDownTime, int assistTime)
	{
		if (coolDownTime <= 0)
		{
			return;
		}
		if (assistTime <= 0)
		{
			return;
		}
		if (this.uiAidRole != null && !this.uiAidRole.CDing && this.uiAidRole.Role.mIndex == roleIdx)
		{
			this.uiAidRole.RunCD(coolDownTime, assistTime);
		}
	}

	public void playHitEffect(int roleIdx)
	{
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mIndex == roleIdx)
			{
				uIRole.playHitEffect();
			}
		}
	}

	/// <summary>
	/// Highlights every matching UIRole, clears the rest, and returns whether any matched.
	/// </summary>
	public bool showSelectedBox(int roleIdx)
	{
		bool result = false;
		foreach (UIRole uIRole in this.dictUIRole)
		{
			if (uIRole.Role.mIndex == roleIdx)
			{
				result = true;
				uIRole.showSelectedBox(true);
			}
			else
			{
				uIRole.showSelectedBox(false);
			}
		}
		return result;
	}

	/// <summary>
	/// Shows a pop message with the level that slot i requires.
	/// </summary>
	public void OnColick_Lock(int i)
	{
		UnityEngine.Debug.Log("i=" + i);
		MsgManager.Instance.ShowPopMsg(1000001191, new object[]
		{
			RolesPanel.UnLocksLevel[i]
		});
	}

	/// <summary>
	/// Forwards to the UNKnow handler; when none is set the click does nothing.
	/// </summary>
	public void OnColick_Holder(GameObject go)
	{
		if (this.ItemClick.ContainsKey(RolesPanel.RolePosType.UNKnow) && this.ItemClick[RolesPanel.RolePosType.UNKnow] != null)
		{
			this.ItemClick[RolesPanel.RolePosType.UNKnow](go);
		}
	}
}
