/// <summary>
/// Lists the player's partner-leveling pets in a scroll view, four per row, and lets the player
/// pick some of them by index. The sort buttons toggle the sort order and rebuild the list, and
/// each rebuild also clears the picks. Clicking an icon adds or removes its index in
/// chooseRolesIndex and shows or destroys a marker on it. A pet that is in formation or set as the
/// reinforcement pet must first be taken out through a confirmation box, whose OK handler sends
/// that request.
/// </summary>
public class Roleview : UnityEngine.MonoBehaviour {

	private const int MAX_CHOOSE_PET = 10;
	/// <summary>
	/// Starts as Level_Desending, the enum's zero value.
	/// </summary>
	private SortType sortType;
	public UIScrollView scrollView;
	public UIGrid grid;
	public ClipPanelPlugin clipPanelPlugin;
	public System.Collections.Generic.List<int> chooseRolesIndex = new System.Collections.Generic.List<int> ();// 被选择的精灵傧客index
	public UnityEngine.GameObject choosepic;
	/// <summary>
	/// Holds the pet from the last confirmation box; OnRemovePetFromFormation reads it when OK is
	/// pressed.
	/// </summary>
	private Role m_RoleLeaveFormation = null; // 用于存储当前要下阵的精灵


	enum SortType : int
	{
		Level_Desending = 0,// 按精灵等级降序
		Level_Ascending = 1,// 按精灵等级升序
		Quality_Desending = 2,// 按精灵品质降序
		Quality_Ascending = 3// 按精灵品质升序
	}
	
	void Start ()
	{
	}

	public void OnClickSortLevel()
	{
		// Pressing level sort again flips its direction, while coming from a quality sort always
		// starts at descending.
		if (sortType == SortType.Level_Desending)
			sortType = SortType.Level_Ascending;
		else if (sortType == SortType.Level_Ascending)
			sortType = SortType.Level_Desending;
		else
			sortType = SortType.Level_Desending;

		LoadScrollViewData ();
	}

	public void OnClickSortQuality()
	{
		if (sortType == SortType.Quality_Desending)
			sortType = SortType.Quality_Ascending;
		else if (sortType == SortType.Quality_Ascending)
			sortType = SortType.Quality_Desending;
		else
			sortType = SortType.Quality_Desending;

		LoadScrollViewData ();
	}

	public void RemoveChooseRole(int index)
	{
		chooseRolesIndex.Remove (index);
	}

	public System.Collections.Generic.List<int> GetchooseRolesIndex()
	{
		return chooseRolesIndex;
	}

	public void clearChooseRoles()
	{
		chooseRolesIndex.Clear ();
	}

	public void LoadScrollViewData()
	{
		// 清空当前ScrollView
		System.Collections.Generic.List<UnityEngine.GameObject> rootList = new System.Collections.Generic.List<UnityEngine.GameObject>();
		for (int i = 0; i != grid.transform.childCount; ++i)
		{
			rootList.Add(grid.transform.GetChild(i).gameObject);
		}
		// Children are detached before Destroy, which only takes effect at the end of the frame,
		// so grid.Reposition below does not lay out the old rows.
		grid.transform.DetachChildren();
		for (int i = 0; i != rootList.Count; ++i)
		{
			UnityEngine.Object.Destroy(rootList[i]);
		}
		rootList.Clear();

		// 清空被选择的精灵
		chooseRolesIndex.Clear ();

		System.Collections.Generic.List<Role> roleList = new System.Collections.Generic.List<Role>();		
		Account.instance.mPlayer.getPartnerLevelingPets(roleList);

		// 对所有伙伴进行排序
		switch (sortType)
		{
			case SortType.Level_Desending:
			case SortType.Level_Ascending:
			{
				roleList.Sort(sw);
			}
			break;
			case SortType.Quality_Desending:
			case SortType.Quality_Ascending:
			{
				roleList.Sort(sx);
			}
			break;
		}

		// 开始添加新item
		UnityEngine.GameObject rootObject = null;
		// Every fourth role starts a new row object, and columns sit at x = -210, -70, 70 and 210,
		// so the role at index 5 goes into RoleRoot2 at x = -70.
		for (int i = 0; i != roleList.Count; ++i)
		{
			if (i % 4 == 0)
			{
				rootObject = new UnityEngine.GameObject();
				rootObject.name = "RoleRoot" + (i / 4 + 1);
				rootObject.transform.parent = grid.transform;
				rootObject.transform.localPosition = UnityEngine.Vector3.zero;
				rootObject.transform.localScale = UnityEngine.Vector3.one;
			}

			UnityEngine.GameObject icon = CreateRoleItem(roleList[i]);
			icon.transform.parent = rootObject.transform;
			UnityEngine.Vector3 position = UnityEngine.Vector3.zero;
			position.x = -210 + (i % 4) * 140;
			icon.transform.localPosition = position;
			icon.transform.localScale = UnityEngine.Vector3.one;
			// Lets drags that start on an icon scroll the scroll view.
			UIDragScrollView dragScriptView = icon.AddComponent<UIDragScrollView>();
			dragScriptView.scrollView = scrollView;
		}
		// The grid is repositioned only after all rows exist, and then the scroll view is reset to
		// its start.
		grid.Reposition();
		clipPanelPlugin.needReposition = true;
		scrollView.ResetPosition();
	}

	UnityEngine.GameObject CreateRoleItem( Role role )
	{
		if (role == null)
			return null;

		UnityEngine.GameObject newObj = UIRole.New();
		UIRole uiRole = newObj.GetComponent<UIRole>();

		UnityEngine.Vector3 boxSize = uiRole.GetComponent<UnityEngine.BoxCollider>().size;
		// The click box is made 122 by 122, whatever size the prefab set.
		boxSize.x = boxSize.y = 122;
		uiRole.GetComponent<UnityEngine.BoxCollider>().size = boxSize;

		uiRole.Init( role, RolesPanelPosType.Main, true);
		uiRole.handler = new RoleItemClicked(RoleItemClick); 
		uiRole.pressHandler = null;		
		uiRole.releaseHandler = null;
		uiRole.duty.gameObject.SetActive(false);
		uiRole.health.gameObject.SetActive( false );
		uiRole.healthBg.gameObject.SetActive( false );
		uiRole.tsfSkillBar.gameObject.SetActive( false );
		uiRole.goCDMask.gameObject.SetActive( false );
		uiRole.txtCD.gameObject.SetActive( false );
		uiRole.effectAid.SetActive( false );
		uiRole.effectStrength.SetActive( false );

		Colleague col = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
		// Pets with no colleague entry are treated as quality C, as the sort callbacks also do.
		eQuality quality = col == null ? eQuality.C : col.Quality;		
		uiRole.quality.atlas = uiRole.tmpSprite.atlas;
		uiRole.quality.MakePixelPerfect();
		uiRole.box.MakePixelPerfect();
		// The main role gets no quality icon.
		if (role.mRoleTye != rpc.ERoleType.ERT_MainRole)
		{
			uiRole.qualityIcon.gameObject.SetActive(true);
			uiRole.qualityIcon.spriteName = ItemBase.GetQualityAsset( quality );
		}

		return newObj;
	}

	void RoleItemClick(Role role, UIRole uiRole)
	{
		// 如果没有选择
		if(!chooseRolesIndex.Contains(role.mIndex))
		{
			// The number of picks is capped at PublishEmptyPos; reaching it shows a message
			// instead of adding the pet.
			if(chooseRolesIndex.Count == PartnerLevelingData.Instance.PublishEmptyPos)
			{
				MsgManager.Instance.ShowPopMsg(1570800);
				return;		
			}

			// Pets in formation or set as reinforcement are not picked here. The player is asked
			// to take them out and must click again afterwards to pick them.
			if (role.mInFormation ||
				role.mIndex == Account.instance.mPlayer.mReinforcementPetDisplayPos)
			{
				// 询问玩家，将要选取的诗句加入伙伴培养是否要从当前阵型中脱离或撤下助力精灵
				MsgBox.Show(Language.Lang (1570707), 
					new OneParamCallback<string> (OnRemovePetFromFormation), Language.Lang (1570708), 
					new OneParamCallback<string> (MsgBox.Null), Language.Lang (1510091));
                m_RoleLeaveFormation = role;
				return;
			}

			chooseRolesIndex.Add(role.mIndex);

			// The marker is named 'choosePic' so that the deselect branch can find it by that
			// name.
			UnityEngine.GameObject newChoosePic = UnityEngine.Object.Instantiate(choosepic) as UnityEngine.GameObject;
			newChoosePic.transform.parent = uiRole.transform;
			newChoosePic.transform.localPosition = UnityEngine.Vector3.zero;
			newChoosePic.transform.localScale = UnityEngine.Vector3.one ;
			newChoosePic.name = "choosePic";
			newChoosePic.SetActive(true);
		}
		// 如果已经被选择
		else
		{
			chooseRolesIndex.Remove(role.mIndex);
			UnityEngine.Object.Destroy(uiRole.transform.FindChild("choosePic").gameObject);	
		}
	}

	public void OnRemovePetFromFormation( System.String ok )
	{
		// The reinforcement pet is taken out through PetCall; any other pet leaves its formation
		// through GameClient.
		bool isReinforcementPet = m_RoleLeaveFormation.mIndex == Account.instance.mPlayer.mReinforcementPetDisplayPos;
		if (!isReinforcementPet)
		{
			GameClient.instance.RoleLeaveFormation(m_RoleLeaveFormation.mIndex);
		}
		else
		{
			PetCall.Instance.PetReinforcementOutFormation(m_RoleLeaveFormation.mIndex);
		}
	}

	// 排序回调
	int sw(Role x ,Role y)
	{
		// Level comparer: with Level_Desending, x at level 30 and y at level 20 returns -1, so x
		// comes first; any other sort type reverses this. Equal levels are ordered by quality
		// value in the same direction, and a pair equal in both returns 0.
		int xLv = x.mLevel;
		int yLv = y.mLevel;
		Colleague xRes = ColleagueManager.Instance.GetColleagueById(x.mRoleID);
		eQuality xQ = xRes == null ? eQuality.C : xRes.Quality;
		Colleague yRes = ColleagueManager.Instance.GetColleagueById(y.mRoleID);
		eQuality yQ = yRes == null ? eQuality.C : yRes.Quality;

		if (xLv > yLv)
		{
			return (int)sortType == 0 ? -1 : 1;
		}
		else if (xLv < yLv)
		{
			return (int)sortType == 0 ? 1 : -1;
		}
		else
		{
			if (xQ > yQ)
				return (int)sortType == 0 ? -1 : 1;
			else if (xQ < yQ)
				return (int)sortType == 0 ? 1 : -1;
			else
				return 0;
		}

	}

	// 按品质排序回调
	int sx(Role x ,Role y)
	{
		// Quality comparer: the quality value decides first, with higher values first only under
		// Quality_Desending, and equal quality falls back to level in the same direction.
		int xLv = x.mLevel;
		int yLv = y.mLevel;
		Colleague xRes = ColleagueManager.Instance.GetColleagueById(x.mRoleID);
		eQuality xQ = xRes == null ? eQuality.C : xRes.Quality;
		Colleague yRes = ColleagueManager.Instance.GetColleagueById(y.mRoleID);
		eQuality yQ = yRes == null ? eQuality.C : yRes.Quality;

		if (xQ > yQ)
		{
			return sortType == SortType.Quality_Desending ? -1 : 1;
		}
		else if (xQ < yQ)
		{
			return sortType == SortType.Quality_Desending ? 1 : -1;
		}
		else
		{
			if (xLv > yLv)
				return sortType == SortType.Quality_Desending ? -1 : 1;
			else if (xLv < yLv)
				return sortType == SortType.Quality_Desending ? 1 : -1;
			else
				return 0;
		}
		
	}

}
