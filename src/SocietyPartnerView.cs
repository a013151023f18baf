/*
 * Lists the player's pets two per row in a UITableView, so the player can publish one as a society
 * partner or recall one already published. LoadScrollViewData copies the pets from the account and
 * sorts them by level or quality in the chosen direction. It then bubble-sorts pets with a larger
 * mSocietyGuid to the front. UpdateCell rebuilds a row's two UIRole items and overlays a copy of
 * choosepic on published pets. Clicking an item either asks through MsgBox to publish it or
 * recalls it through SocietyPartnerCall.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SocietyPartnerView : MonoBehaviour
{
    public ClipPanelPlugin clipPanelPlugin;
    public GameObject choosepic;
    public UITableView tableView;
    private const int MAX_CHOOSE_PET = 10;
    private enum SortType
    {
        Level_Desending,
        Level_Ascending,
        Quality_Desending,
        Quality_Ascending,
    }
    /// <summary>
    /// The list starts sorted by quality, descending.
    /// </summary>
    private SortType sortType = SortType.Quality_Desending;
    /// <summary>
    /// SocietyPartnerPanel reads this list of pet indices as the roles to publish, and clears it
    /// afterwards.
    /// </summary>
    public List<int> chooseRolesIndex = new List<int>();
    public int curChooseRoleIndex = -1;
    List<Role> allRoles = new List<Role>();
    private Role mRoleLeaveFormation = null;
    /// <summary>
    /// The GUID of the pet clicked last, which SocietyPublishPartner sends when the MsgBox is
    /// confirmed.
    /// </summary>
    private long selectRole = 0;

    void Start()
    {
    }

    public void SetChoosePic(Role role)
    {
        if(role == null)
        { return; }
        
        // Only the first cached pet with a matching GUID is updated.
        for(int i= 0;i < allRoles.Count;i++)
        {
            if(role.mGUID == allRoles[i].mGUID)
            {
                allRoles[i].mSocietyGuid = role.mSocietyGuid;
                break;
            }
        }

        // ReloadData does not re-sort, so the updated pet keeps its position until
        // LoadScrollViewData runs again.
        tableView.ReloadData();
    }

    public void initTableViewRoles()
    {
        this.LoadScrollViewData();

        UITableView.ReturnIntDelegate cellCount =
            () =>
            {
                // Rows hold two pets, so this rounds up. For example, 5 pets gives (4)/2+1 = 3
                // rows. With 0 pets, -1/2 truncates to 0, giving one empty row.
                return (allRoles.Count - 1) / 2 + 1;
            };
        UITableView.ReturnVector2Delegate cellSize =
            (int index) =>
            {
                return new Vector2(260, 140);
            };
        tableView.Init(cellCount, cellSize, UpdateCell);
        tableView.ResetPosition();
        clipPanelPlugin.needReposition = true;
    }

    #region Scroll View

    /// <summary>
    /// Updates the cell.
    /// </summary>
    /// <param name="cell">Cell.</param>
    public void UpdateCell(UITableViewCell cell)
    {
        //强制删除cell
        GameObject[] goChildList = new GameObject[cell.gameObject.transform.childCount];
        // Old items are destroyed so that a reused cell shows only the pets for its new row.
        // Unity's Destroy takes effect at the end of the frame, so the children are still counted
        // during this loop.
        for (int i = 0; i != cell.gameObject.transform.childCount; ++i)
        {
            goChildList[i] = cell.gameObject.transform.GetChild(i).gameObject;
        }
        for (int i = 0; i != goChildList.Length; ++i)
        {
            Destroy(goChildList[i]);
        }

        //构造每个Cell
        for (int i = 0; i != 2; ++i)
        {
            // Row r holds pets 2r and 2r+1; for example, row 2, column 1 is pet 5.
            int index = cell.Index * 2 + i;
            if (allRoles.Count <= index)
            {
                //没数据了
                break;;
            }

            GameObject roleItem = CreateRoleItem(allRoles[index]);
            roleItem.name = "Role_" + allRoles[index].mRoleID;
            roleItem.transform.parent = cell.gameObject.transform;
            Vector3 position = Vector3.zero;
            // The left item sits at x = -70 and the right item at x = 70.
            position.x = -70 + (i % 2) * 140;
            roleItem.transform.localPosition = position;
            roleItem.transform.localScale = Vector3.one;

            // This lets a drag that starts on an item still scroll the table.
            UIDragScrollView script = roleItem.AddComponent<UIDragScrollView>();
            script.scrollView = tableView;
        }
    }

    public void OnClickSortLevel()
    {
        // Pressing level again flips the direction. Coming from a quality sort, it starts at level
        // descending.
        if (sortType == SortType.Level_Desending)
        {
            sortType = SortType.Level_Ascending;
        }
        else if (sortType == SortType.Level_Ascending)
        {
            sortType = SortType.Level_Desending;
        }
        else
        {
            sortType = SortType.Level_Desending;
        }

        LoadScrollViewData();
        tableView.ReloadData();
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

        LoadScrollViewData();
        tableView.ReloadData();
    }

    #endregion

    public void RemoveChooseRole(int index)
    {
        // List<int>.Remove removes the first element equal to index, not the element at that
        // position.
        chooseRolesIndex.Remove(index);
    }
    public List<int> GetchooseRolesIndex(){

        return chooseRolesIndex;
    }

    public void clearChooseRoles() {

        chooseRolesIndex.Clear();
    }

    #region Create

    public void LoadScrollViewData()
    {
        allRoles.Clear();
        Account.instance.mPlayer.getAllPets(allRoles);

        switch (sortType)
        {
            case SortType.Level_Desending:
            case SortType.Level_Ascending:
                allRoles.Sort(SortRoleByLevel);
                break;
            case SortType.Quality_Desending:
            case SortType.Quality_Ascending:
                allRoles.Sort(SortRoleByQuality);
                break;
        }
        // A stable bubble sort on mSocietyGuid, descending. It only swaps on a strict less-than,
        // so the level or quality order is kept among pets with equal GUIDs. For example, [a(0),
        // b(7), c(0)] becomes [b, a, c].
        Role  temp= new Role();
        for (int i = allRoles.Count - 1; i >= 1; i--)
        {

            for (int j = 0; j <= i - 1; j++)
            {
                if (allRoles[j].mSocietyGuid < allRoles[j + 1].mSocietyGuid)
                {
                    temp = allRoles[j];
                    allRoles[j] = allRoles[j + 1];
                    allRoles[j + 1] = temp;
                }
            }

        }

    }

    private GameObject CreateRoleItem(Role role)
    {
        // A null role gives null and no item.
        if (role == null)
        {
            return null;
        }
        GameObject roleItemObj = UIRole.New();
        UIRole uiRole = roleItemObj.GetComponent<UIRole>();
        Vector3 boxColliderSize = uiRole.GetComponent<BoxCollider>().size;
        // The collider is set to 122x122 on x and y, and z is kept as it was.
        boxColliderSize.x = boxColliderSize.y = 122;
        uiRole.GetComponent<BoxCollider>().size = boxColliderSize;
        uiRole.Init(role, RolesPanelPosType.Main,false);
        uiRole.handler = RoleItemClick;
        Colleague col = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
        // A role missing from the colleague table uses quality C for its icon.
        eQuality quality = col != null ? col.Quality : eQuality.C;
        uiRole.quality.atlas = uiRole.tmpSprite.atlas;
        // The main role never gets a quality icon.
        if (role.mRoleTye != rpc.ERoleType.ERT_MainRole)
        {
            uiRole.qualityIcon.gameObject.SetActive(true);
            uiRole.qualityIcon.spriteName = ItemBase.GetQualityAsset(quality);
        }
        // Published pets get an active copy of choosepic as an overlay.
        if (role.mSocietyGuid != 0)
        {
            GameObject chPic = GameObject.Instantiate(choosepic) as GameObject;
            chPic.transform.parent = uiRole.transform;
            chPic.transform.localPosition = Vector3.zero;
            chPic.transform.localScale = Vector3.one;
            chPic.name = "choosePic";
            chPic.SetActive(true);
        }
        return roleItemObj;
    }

	/// <summary>
	/// MsgBox confirm callback. The string argument is ignored, and the GUID saved by RoleItemClick
	/// is published.
	/// </summary>
	public void SocietyPublishPartner(string ok)
	{
		SocietyPartnerCall.Instance.SocietyPublishPartner(selectRole);
	}

    #endregion Create

    #region OnClick

    private void RoleItemClick(Role role, UIRole uiRole)
    {
        // A society GUID of 0 means the pet is not published, so a confirmation box is shown.
        // Otherwise the pet is recalled immediately, and the only notice is a popup.
        if(role.mSocietyGuid==0)
        {
            selectRole = role.mGUID;

            MsgBox.Show(
                                Language.Lang(1571013,role.mLevel,role.mName),
				new OneParamCallback<string>(MsgBox.Null), Language.Lang(1510091),
                                new OneParamCallback<string>(SocietyPublishPartner), Language.Lang(1570593)
                        );
        }
        else
        {
            MsgManager.Instance.ShowPopMsg(1571019, new object[] { role.mName });
            
            SocietyPartnerCall.Instance.SocietyPowerBackPartner(role.mGUID);
        }
     
    }

    

    /// <summary>
    /// A pet at the reinforcement display position leaves through PetCall; any other index leaves
    /// through GameClient.
    /// </summary>
    public void OnRemovePetFromFormation(string ok)
    {
        bool reinforcement = mRoleLeaveFormation.mIndex == Account.instance.mPlayer.mReinforcementPetDisplayPos;
        if (!reinforcement)
        {
            GameClient.instance.RoleLeaveFormation(mRoleLeaveFormation.mIndex);
        }
        else
        {
            PetCall.Instance.PetReinforcementOutFormation(mRoleLeaveFormation.mIndex);
        }
    }

    #endregion

    #region 排序方法

    /// <summary>
    /// Orders by level, then by quality. Any sortType other than Level_Desending sorts ascending.
    /// For example, with a descending sort, x at level 20 and y at level 15 gives -1, so x comes
    /// first. Equal level and quality gives 0, and List.Sort is unstable, so such pets may swap
    /// places.
    /// </summary>
    private int SortRoleByLevel(Role x, Role y)
    {
        int xLevel = x.mLevel;
        int yLevel = y.mLevel;
        Colleague col = ColleagueManager.Instance.GetColleagueById(x.mRoleID);
        eQuality xQuality = col != null ? col.Quality : eQuality.C;
        col = ColleagueManager.Instance.GetColleagueById(y.mRoleID);
        eQuality yQuality = col != null ? col.Quality : eQuality.C;
        if (xLevel > yLevel)
        {
            return sortType != SortType.Level_Desending ? 1 : -1;
        }
        else if (xLevel < yLevel)
        {
            return sortType != SortType.Level_Desending ? -1 : 1;
        }
        else
        {
            if (xQuality > yQuality)
            {
                return sortType != SortType.Level_Desending ? 1 : -1;
            }
            else if (xQuality < yQuality)
            {
                return sortType != SortType.Level_Desending ? -1 : 1;
            }
        }
        return 0;
    }
    /// <summary>
    /// Orders by quality, then by level, using the same sign rules as SortRoleByLevel but keyed on
    /// Quality_Desending.
    /// </summary>
    private int SortRoleByQuality(Role x, Role y)
    {
        int xLevel = x.mLevel;
        int yLevel = y.mLevel;
        Colleague col = ColleagueManager.Instance.GetColleagueById(x.mRoleID);
        eQuality xQuality = col != null ? col.Quality : eQuality.C;
        col = ColleagueManager.Instance.GetColleagueById(y.mRoleID);
        eQuality yQuality = col != null ? col.Quality : eQuality.C;
        if (xQuality > yQuality)
        {
            return sortType != SortType.Quality_Desending ? 1 : -1;
        }
        else if (xQuality < yQuality)
        {
            return sortType != SortType.Quality_Desending ? -1 : 1;
        }
        else
        {
            if (xLevel > yLevel)
            {
                return sortType != SortType.Quality_Desending ? 1 : -1;
            }
            else if (xLevel < yLevel)
            {
                return sortType != SortType.Quality_Desending ? -1 : 1;
            }
        }
        return 0;
    }
    #endregion
}
