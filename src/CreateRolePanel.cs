/*
 * Drives the character select and create screen around a shared static role list, m_roleList,
 * which is filled through AddRole, InsertRole and ClearRoleList. The m_mainCreateState field
 * switches the panel between two modes. In creating mode the player picks one of five job slots,
 * types or randomises a name and sends CreateRole. In start-game mode the player's roles are paged
 * into the slot views and can be started, deleted or renamed. DisplaySurface applies the current
 * mode to the widgets, and DisplayRole fills the slots from the list and from the RoleDataManager
 * counts. Each selection updates _selectRoleJob and _selectRoleIndex, which the start, delete and
 * rename actions then read, and each preview rebuilds the single _Actor model.
 */
using UnityEngine;
using Game2D;
using System.Collections.Generic;
using rpc;
using System.Linq;

public class CreateRolePanel : ViewPanel
{
    public const string NAME = "CreateRolePanel";

    /// <summary>
    /// Slot views, indexed by slot position. The code reaches indexes 0 to 4 directly and up to
    /// m_MaxNum - 1 in DisplayRole, so the list must hold at least that many entries.
    /// </summary>
    public List<Characterinfo> m_character = new List<Characterinfo>();
    /// <summary>
    /// Job used for CreateRole, for the random name and for the outfit previews. BackBtnHandler
    /// resets it to Frigate.
    /// </summary>
    private rpc.ERoleJob _selectRoleJob = ERoleJob.ERJ_Frigate;
    public CreateRoleState m_mainCreateState;
    /// <summary>
    /// Static, so it outlives any one panel instance and can be filled before the panel opens.
    /// Close does not clear it; only ClearRoleList does.
    /// </summary>
    public static List<LoginRetRoleInfo> m_roleList = new List<LoginRetRoleInfo>();
    /// <summary>
    /// Maps a slot index to an ERoleJob by a numeric cast in DisplayInfo and OnRandomJob. Its
    /// length also bounds the effects loop, so effects needs at least as many entries.
    /// </summary>
    public static int[] job = { 1, 8, 16, 4, 2 }; //主角职业

    [HideInInspector]
    public  GameObject m_Startbtn;
    [HideInInspector]
    public GameObject m_DeleteBtn;
    [HideInInspector]
    public GameObject m_InputName;
    [HideInInspector]
    public UILabel RoleNameText;
    [HideInInspector]
    public UISprite WhiteBoard;
    [HideInInspector]
    public GameObject m_designation;     //称号
    [HideInInspector]
    public GameObject m_Quality;//资质
    [HideInInspector]
    public GameObject m_page0;
    [HideInInspector]
    public GameObject m_page1;
    [HideInInspector]
    public GameObject m_page2;
    [HideInInspector]
    public GameObject m_LifeQuality;//生命
    [HideInInspector]
    public GameObject m_MagicQuality;//魔力
    [HideInInspector]
    public GameObject m_PhysicsQuality;//物力
    [HideInInspector]
    public GameObject m_Star;//资质星星
    [HideInInspector]
    public GameObject m_characterpatner;
    [HideInInspector]
    public UILabel m_Bglabel;
    [HideInInspector]
    public UILabel m_zblabel;
    [HideInInspector]
    public UIInput m_nameinput;
    [HideInInspector]
    public UITexture m_rolescene;
    [HideInInspector]
    public UIEventListener StartBtn;
    [HideInInspector]
    public UIEventListener BackBtn;
    [HideInInspector]
    public UIEventListener DeleteRoleBtn;
    [HideInInspector]
    public UIEventListener m_character0Btn;
    [HideInInspector]
    public UIEventListener m_character1Btn;
    [HideInInspector]
    public UIEventListener m_character2Btn;
    [HideInInspector]
    public UIEventListener m_character3Btn;
    [HideInInspector]
    public UIEventListener m_character4Btn;
    [HideInInspector]
    public List<SetButton> m_jobBtn;
    [HideInInspector]
    public UIButton m_RenameBtn;
    [HideInInspector]
    public GameObject selectCharacterGrid;

    [HideInInspector]
    public GameObject createCharacterGrid;


    /// <summary>
    /// One-based page of the role list being shown. DisplayRole raises any value below 1 back to 1.
    /// </summary>
    private int currentPage = 1;
    /// <summary>
    /// Upper cap on the computed page count in DisplayRole.
    /// </summary>
    private int maxPage = 3;
    /// <summary>
    /// Holds the string that the second delete dialog passes back to DeleteRoleTips2.
    /// </summary>
    private string _delName = string.Empty;


    //for OnClick
    [HideInInspector]
    private int curRoleListIndex = 0;
    [HideInInspector]
    public string SelectRole;
    /// <summary>
    /// Slot index, not a list index. It is parsed from the slot object's name or set by
    /// DisplayInfo, and it picks the m_character entry for start, delete and rename.
    /// </summary>
    private int _selectRoleIndex = 0;
    /// <summary>
    /// The one preview model. Each DisplayCharacter variant destroys it before building the next
    /// one, so at most one exists at a time.
    /// </summary>
    private Actor _Actor = null;
    private LoginConfigData _LoginConfigDate;
    /// <summary>
    /// Keeps BuyCreateRoleNum from being sent again while a purchase is pending. Only the m_Buying
    /// setter clears it.
    /// </summary>
    private bool Buying = false;
    /// <summary>
    /// Star instances made by DisplayStar for each quality row. They are destroyed on the next call
    /// for that row.
    /// </summary>
    private List<GameObject> _LifeStar = new List<GameObject>();
    private List<GameObject> _MagicStar = new List<GameObject>();
    private List<GameObject> _PhysicsStar = new List<GameObject>();

    /// <summary>
    /// Number of pages available. It is the upper bound for OnClick_PageNext.
    /// </summary>
    private int pages = 0;
    [HideInInspector]
    public UILabel m_StartLabel;
    [HideInInspector]
    public UILabel m_PageLabel;

    [HideInInspector]
    public UILabel m_Page0_DesignationName;
    [HideInInspector]
    public UILabel m_Clothes1;
    [HideInInspector]
    public UILabel m_Clothes2;
    [HideInInspector]
    public UILabel m_Clothes3;

    private string bonesName;

    [HideInInspector]
    public UIInput myInput;
    [HideInInspector]
    public SetButton m_Button1;
    [HideInInspector]
    public SetButton m_Button2;
    [HideInInspector]
    public SetButton m_Button3;
    [HideInInspector]
    public UILabel jobTitle;
    /// <summary>
    /// Highlight objects indexed in parallel with job; DisplayInfo activates exactly one of them.
    /// </summary>
    [HideInInspector]
    public GameObject[] effects;
    /// <summary>
    /// Entry 0 positions the model parent and entry 1 positions the start button in start-game
    /// mode, so at least two entries are needed.
    /// </summary>
    [HideInInspector]
    public Vector3[] selectPos;

    public GameObject randomName;

    public static void AddRole(LoginRetRoleInfo info)
    {
        m_roleList.Add(info);
    }

    public static void ClearRoleList()
    {
        m_roleList.Clear();
    }

    /// <summary>
    /// Putting the role at the front makes it index 0, which DisplayRole shows first.
    /// </summary>
    public void InsertRole(LoginRetRoleInfo info)
    {
        m_roleList.Insert(0, info);
    }

    public int getRoleListCount()
    {
        return m_roleList.Count;
    }

    /// <summary>
    /// The index is not checked, so an out-of-range value throws from the list indexer.
    /// </summary>
    public string getRoleName(int index)
    {
        return m_roleList[index].name;
    }

    public long getPlayerGUID(int index)
    {
        return m_roleList[index].guid;
    }

    /// <summary>
    /// List.Remove deletes the first entry equal to the element found at index. With reference
    /// equality that is the same object.
    /// </summary>
    public void ReMove(int index)
    {
        m_roleList.Remove(m_roleList[index]);
    }

    void Awake()
    {
        // Awake sets up creating mode first, and DisplayRole later switches modes when Open runs.
        m_StartLabel.text = Language.Lang(1510049);
        pages = 1;
        SetPage(pages.ToString(), currentPage.ToString());

        m_Page0_DesignationName.text = string.Empty;
        m_Clothes1.text = Language.Lang(1510056);
        m_Clothes2.text = Language.Lang(1510057);
        m_Clothes3.text = Language.Lang(1510058);

        WhiteBoard.alpha = 0;

        initCharacter();


        // The panel starts in creating mode, so DisplaySurface shows the first job's preview
        // before any role data is read.
        m_mainCreateState = CreateRoleState.CRS_Creating;
        DisplaySurface();

        // The loading layer is shown only while GlobalConfigTable is not yet initialised.
        // SetCondition polls IsOk and hides the layer once it returns true.
        ShieldingPanel.ShowLoadingLayerEx(!IsOk());
		// The random-name button is hidden for Japanese, and Start skips the initial random name
		// for the same language.
		if(InitGame.instance.LanguageType == eLanguageType.Japanese)
		{
			randomName.SetActive(false);
		}
        MyTimer.SetCondition(gameObject, IsOk, (oo) =>
        {
            ShieldingPanel.ShowLoadingLayer(false);
        });
    }
    private bool IsOk() { return GlobalConfigTable.Instance.Initialed; }

    // Use this for initialization
    void Start()
    {
        // Handlers are attached in Start, so clicks before Start reach nothing. All five slots
        // share CharacterHandler, which tells them apart by their Characterinfo component and
        // object name.
        StartBtn.onClick += StartBtnHandler;
        m_character0Btn.onClick += CharacterHandler;
        m_character1Btn.onClick += CharacterHandler;
        m_character2Btn.onClick += CharacterHandler;
        m_character3Btn.onClick += CharacterHandler;
        m_character4Btn.onClick += CharacterHandler;
        BackBtn.onClick += BackBtnHandler;
        DeleteRoleBtn.onClick += DeleteRoleBtnHandler;
		if(InitGame.instance.LanguageType != eLanguageType.Japanese)
		{
        OnRandomName();
		}
        // The first of the three outfit preview buttons is marked as the default selection.
        m_Button1.setSelect(true, false);
        m_Button2.setSelect(false, false);
        m_Button3.setSelect(false, false);

    }

    /// <summary>
    /// The three preview methods differ only in which button is highlighted, which label text is
    /// used and which clothing bone is applied. Each reloads the config for the current job and
    /// swaps the bone on the existing _Actor instead of rebuilding it, so a model must already have
    /// been built.
    /// </summary>
    public void click_preview1()
    {
        m_Button1.setSelect(true, false);
        m_Button2.setSelect(false, false);
        m_Button3.setSelect(false, false);

        int index = (int)_selectRoleJob;
        _LoginConfigDate = LoginConfigCache.instance.GetLoginConfigData(index);
        m_zblabel.text = Language.Lang(_LoginConfigDate.m_ZB1Ms);
        _Actor.actor.canChangeCloth = false;
        _Actor.ChangeBone(_LoginConfigDate.m_PrimaryClothes, _LoginConfigDate.scale);
    }

    public void click_preview2()
    {
        m_Button1.setSelect(false, false);
        m_Button2.setSelect(true, false);
        m_Button3.setSelect(false, false);

        int index = (int)_selectRoleJob;
        _LoginConfigDate = LoginConfigCache.instance.GetLoginConfigData(index);
        m_zblabel.text = Language.Lang(_LoginConfigDate.m_ZB2Ms);
        _Actor.actor.canChangeCloth = false;
        _Actor.ChangeBone(_LoginConfigDate.m_AdvancedClothes, _LoginConfigDate.scale);
    }

    public void click_preview3()
    {
        m_Button1.setSelect(false, false);
        m_Button2.setSelect(false, false);
        m_Button3.setSelect(true, false);

        int index = (int)_selectRoleJob;
        _LoginConfigDate = LoginConfigCache.instance.GetLoginConfigData(index);
        m_zblabel.text = Language.Lang(_LoginConfigDate.m_ZB3Ms);
        _Actor.actor.canChangeCloth = false;
        _Actor.ChangeBone(_LoginConfigDate.m_SuperClothes, _LoginConfigDate.scale);
    }

    /// <summary>
    /// Deletion is only offered in start-game mode. The first dialog calls back into
    /// DeleteRoleTips, which opens a second dialog whose callback, DeleteRoleTips2, sends the
    /// request. The guide flag chooses which form the first dialog takes.
    /// </summary>
    void DeleteRoleBtnHandler(GameObject obj)
    {
        if (m_mainCreateState == CreateRoleState.CRS_StartGame)
        {
            //for new version
            if (Account.instance.mGuideOver)
            {
                MsgBox.Show(1500014, null, DeleteRoleTips);
            }
            else//for old version
            {
                MsgBox.Show(Language.Lang(1570385, Language.Lang(1570384)), MsgBox.Null,
                    Language.Lang(1570038), DeleteRoleTips, Language.Lang(1570387));
            }
        }
    }

    public void DeleteRoleTips(string isOk)
    {
        MsgBox.Show(1500013, string.Empty, null, DeleteRoleTips2);
    }

    public void DeleteRoleTips2(string isOk)
    {
        _delName = isOk;
        // The guid comes from the slot view at _selectRoleIndex, not from m_roleList.
        GameClient.instance.DeleteRole(m_character[_selectRoleIndex].m_playerguid);
    }
    /// <summary>
    /// Selection is reset to the first slot. In creating mode with existing roles the panel returns
    /// to the role list. With no roles, or from start-game mode, it logs out, stops the network,
    /// closes the panel and sets the init state back to login.
    /// </summary>
    public void BackBtnHandler(GameObject obj)
    {
        _selectRoleJob = ERoleJob.ERJ_Frigate;
        _selectRoleIndex = 0;
        if (m_mainCreateState == CreateRoleState.CRS_Creating)
        {
            if (m_roleList == null || m_roleList.Count < 1)
            {
                CydaVik.UnityNetWork.instance.IsInitiativeDrop = true;
                GameClient.instance.Logout();
                CydaVik.UnityNetWork.instance.StopNetWork();
                UIManager.Instance.ClosePanel(ePanelType.CreateRolePanel);
                Global.initState = InitState.Init_GameLogin;
            }
            else
            {
                m_mainCreateState = CreateRoleState.CRS_StartGame;
                DisplaySurface();

                currentPage = 1;
                DisplayRole();
            }
        }
        else if (m_mainCreateState == CreateRoleState.CRS_StartGame)
        {
            CydaVik.UnityNetWork.instance.IsInitiativeDrop = true;
            GameClient.instance.Logout();
            CydaVik.UnityNetWork.instance.StopNetWork();
            UIManager.Instance.ClosePanel(ePanelType.CreateRolePanel);
            Global.initState = InitState.Init_GameLogin;
        }
    }

    /// <summary>
    /// Each slot handler shows its job's preview with the best-show outfit, then slides that slot
    /// forward with PlayTween.
    /// </summary>
    public void CharacterHandler0()
    {
        DisplayInfo(0, true);
        PlayTween(0);
    }
    public void CharacterHandler1()
    {
        DisplayInfo(1, true);
        PlayTween(1);
    }
    public void CharacterHandler2()
    {
        DisplayInfo(2, true);
        PlayTween(2);
    }
    public void CharacterHandler3()
    {
        DisplayInfo(3, true);
        PlayTween(3);
    }
    public void CharacterHandler4()
    {
        DisplayInfo(4, true);
        PlayTween(4);
    }
    //** 点击动效 */
    private void PlayTween(int index)
    {
        TweenPosition[] tp = new TweenPosition[5];
        int count = 0;
        tp[count++] = m_character0Btn.GetComponent<TweenPosition>();
        tp[count++] = m_character1Btn.GetComponent<TweenPosition>();
        tp[count++] = m_character2Btn.GetComponent<TweenPosition>();
        tp[count++] = m_character3Btn.GetComponent<TweenPosition>();
        tp[count++] = m_character4Btn.GetComponent<TweenPosition>();

        for (int i = 0; i < 5; i++)
        {
            if (index == i)
            {
                tp[i].transform.Find("unselectsorceress").gameObject.SetActive(false);
                tp[i].transform.Find("selectSprite").gameObject.SetActive(true);
                tp[i].PlayForward();
            }
            else
            {
                tp[i].transform.Find("unselectsorceress").gameObject.SetActive(true);
                tp[i].transform.Find("selectSprite").gameObject.SetActive(false);
                tp[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Maps the slot through the job table, loads its config, builds the model and lights only that
    /// slot's effect. The title text id is an offset: a job value of 8 gives 1100008.
    /// </summary>
    private void DisplayInfo(int index, bool cloth = false)
    {
        ERoleJob job1 = (ERoleJob)job[index];
        DisplayLoginConfig(job1);
        if (cloth == true)
        {
            DisplayCharacterWithBestShow(job1);
        }
        else
        {
            DisplayCharacter(job1);
        }
        for (int i = 0; i < job.Length; i++)
        {
            if (i == index)
            {
                effects[i].SetActive(true);
            }
            else
            {
                effects[i].SetActive(false);
            }
        }
        jobTitle.text = Language.Lang(1100000 + (int)job1);
        _selectRoleJob = job1;
        _selectRoleIndex = index;

    }

    /// <summary>
    /// Branches on the slot's state. Unlocked shows a popup and stops. Completed shows the existing
    /// role in its saved clothes. Creating shows the job's default model. ToCreate switches the
    /// whole panel to creating mode. NotCreate asks to buy a slot once.
    /// </summary>
    void CharacterHandler(GameObject obj)   //角色选择
    {
        Characterinfo m = obj.GetComponent<Characterinfo>();
        if (m.m_CRState == CreateRoleState.CRS_UnLock)
        {
            MsgManager.Instance.ShowPopMsg(1570382, Language.Lang(1570384));
            return;
        }
        else if (m.m_CRState == CreateRoleState.CRS_Completed)
        {

            RoleNameText.text = m.m_name;
            curRoleListIndex = m.roleListIndex;

            // The slot index is the integer before the first '_' in the object name, so "3_x"
            // gives 3. A name without a leading integer makes int.Parse throw a FormatException.
            _selectRoleIndex = int.Parse(obj.name.Split('_')[0]);

            _selectRoleJob = m.m_index;

            setBtn(_selectRoleIndex, m.m_CRState);
            DisplayLoginConfig(m.m_index);

			// A job value of 0 has no model of its own here, so the Frigate model is shown
			// instead.
			if ((int)m.m_index != 0)
			{
        DisplayCharacter(m._RoleInfo);
			}
			else
			{
				DisplayCharacter(rpc.ERoleJob.ERJ_Frigate);
			}

            // While bRandomName is true the player has not typed a name, so a new random name is
            // generated for the new job. A typed name is kept.
            if (bRandomName)
            {
                OnRandomName();
            }
        }
        else if (m.m_CRState == CreateRoleState.CRS_Creating)
        {
            m_Button1.setSelect(true, false);
            m_Button2.setSelect(false, false);
            m_Button3.setSelect(false, false);

            _selectRoleIndex = int.Parse(obj.name.Split('_')[0]);

            _selectRoleJob = m.m_index;

            setBtn(_selectRoleIndex, m.m_CRState);
            DisplayLoginConfig(m.m_index);

			if ((int)m.m_index != 0)
			{
			DisplayCharacter(m.m_index);
			}
			else
			{
				DisplayCharacter(rpc.ERoleJob.ERJ_Frigate);
			}

			if (bRandomName)
			{
				OnRandomName();
			}
		}
		else if (m.m_CRState == CreateRoleState.CRS_ToCreate)
		{
			OnRandomJob();
            m_Button1.setSelect(true, false);
            m_Button2.setSelect(false, false);
            m_Button3.setSelect(false, false);

			_selectRoleIndex = 0;
			m_nameinput.value = string.Empty;
			// Puts keyboard focus on the name field.
			UIInput.selection = myInput;

			m_mainCreateState = CreateRoleState.CRS_Creating;
            DisplaySurface();
            OnRandomName();
        }
		else if (m.m_CRState == CreateRoleState.CRS_NotCreate)
		{
			if (!Buying)
			{
				Buying = true;
				GameClient.instance.BuyCreateRoleNum();
			}

		}
    }

	/// <summary>
	/// Lets other code clear the purchase guard so another purchase can be requested.
	/// </summary>
	public bool m_Buying
	{
		set { Buying = value; }
	}
	/// <summary>
	/// The string parameter fits a dialog-callback signature and is not read. The same guard as in
	/// CharacterHandler applies.
	/// </summary>
	public void BuyCreateRoleNum(string v)
	{
		if (!Buying)
		{
			Buying = true;
			GameClient.instance.BuyCreateRoleNum();
		}
	}
    /// <summary>
    /// Gives the five slots fixed jobs in creating mode, so m_character needs at least five
    /// entries.
    /// </summary>
    private void InitCreateRoleinfo()
    {
        m_character[0].DisplayInitRole(ERoleJob.ERJ_Frigate);
        m_character[4].DisplayInitRole(ERoleJob.ERJ_Assault);
        m_character[3].DisplayInitRole(ERoleJob.ERJ_Sniper);
        m_character[1].DisplayInitRole(ERoleJob.ERJ_Ghost);
        m_character[2].DisplayInitRole(ERoleJob.ERJ_Oracle);
    }

    /// <summary>
    /// Opens the device keyboard and marks that an edit is in progress, so OnInputName can tell a
    /// player edit from a random fill.
    /// </summary>
    public void pressinput()
    {
        TouchScreenKeyboard.Open(m_nameinput.value, TouchScreenKeyboardType.Default);
        bInputState = true;
    }

    /// <summary>
    /// Only a non-empty value submitted after pressinput turns off random-name regeneration. The
    /// in-progress flag is cleared either way.
    /// </summary>
    public void OnInputName()
    {
        if (bInputState && m_nameinput.value != string.Empty)
        {
            bRandomName = false;
        }
        bInputState = false;
    }

    public int m_selectIndex
    {
        set { _selectRoleIndex = value; }
    }

    public ERoleJob m_selectRoleJob
    {
        set { _selectRoleJob = value; }
    }

    /// <summary>
    /// In creating mode only carriage returns and line feeds are trimmed from the ends, so
    /// "Ann\r\n" becomes "Ann" and surrounding spaces stay. An empty result shows a message instead
    /// of sending. In start-game mode the chosen name is saved first, which lets BubbleSort later
    /// put that role at the front, and then SelectRole is sent with the slot's guid.
    /// </summary>
    void StartBtnHandler(GameObject go)
    {
        if (m_mainCreateState == CreateRoleState.CRS_Creating)
        {
            char[] charsToTrim = { '\r', '\n' };
            string tstr = m_nameinput.value.Trim(charsToTrim);
            if (tstr == string.Empty)
            {
                MsgBox.Show(1500016, MsgBox.Null);
            }
            else
            {
                GameClient.instance.CreateRole(tstr, _selectRoleJob);
            }
        }
        else if (m_mainCreateState == CreateRoleState.CRS_StartGame)
        {
            Debug.Log(_selectRoleIndex + "  _selectRoleIndex");
            RoleDataManager.Instance.m_RoleName = m_character[_selectRoleIndex].m_name;
            RoleDataManager.Instance.SaveConfig();
            GameClient.instance.SelectRole(m_character[_selectRoleIndex].m_playerguid);
        }
    }

    /// <summary>
    /// Creating mode disables the slot colliders so their clicks no longer reach CharacterHandler.
    /// It enables each slot's inner "Button", shows pages 1 and 2, resets paging to 1/1 and assigns
    /// the fixed jobs. Start-game mode reverses the collider and button settings, sets each slot's
    /// local x to 0 while keeping y and z, moves the model and start button to selectPos and
    /// highlights the first job button.
    /// </summary>
    public void DisplaySurface()
    {
        if (m_mainCreateState == CreateRoleState.CRS_Creating)
        {

            DisplayInfo(0, true);

            m_character0Btn.GetComponent<BoxCollider>().enabled = false;
            m_character1Btn.GetComponent<BoxCollider>().enabled = false;
            m_character2Btn.GetComponent<BoxCollider>().enabled = false;
            m_character3Btn.GetComponent<BoxCollider>().enabled = false;
            m_character4Btn.GetComponent<BoxCollider>().enabled = false;


            m_character0Btn.transform.FindComponent<UIButton>("Button").isEnabled = true;
            m_character1Btn.transform.FindComponent<UIButton>("Button").isEnabled = true;
            m_character2Btn.transform.FindComponent<UIButton>("Button").isEnabled = true;
            m_character3Btn.transform.FindComponent<UIButton>("Button").isEnabled = true;
            m_character4Btn.transform.FindComponent<UIButton>("Button").isEnabled = true;

            m_StartLabel.text = Language.Lang(1510049);
            m_page0.SetActive(false);
            m_page1.SetActive(true);
            m_page2.SetActive(true);

            pages = 1;
            currentPage = 1;
            SetPage(pages.ToString(), currentPage.ToString());

            InitCreateRoleinfo();
        }
        else if (m_mainCreateState == CreateRoleState.CRS_StartGame)
        {
            m_StartLabel.text = Language.Lang(1510050);
            m_character0Btn.GetComponent<BoxCollider>().enabled = true;
            m_character1Btn.GetComponent<BoxCollider>().enabled = true;
            m_character2Btn.GetComponent<BoxCollider>().enabled = true;
            m_character3Btn.GetComponent<BoxCollider>().enabled = true;
            m_character4Btn.GetComponent<BoxCollider>().enabled = true;


            m_character0Btn.transform.FindComponent<UIButton>("Button").isEnabled = false;
            m_character1Btn.transform.FindComponent<UIButton>("Button").isEnabled = false;
            m_character2Btn.transform.FindComponent<UIButton>("Button").isEnabled = false;
            m_character3Btn.transform.FindComponent<UIButton>("Button").isEnabled = false;
            m_character4Btn.transform.FindComponent<UIButton>("Button").isEnabled = false;

            m_character0Btn.transform.Find("Mid_sorceressLabel").gameObject.SetActive(true);
            m_character1Btn.transform.Find("Mid_sorceressLabel").gameObject.SetActive(true);
            m_character2Btn.transform.Find("Mid_sorceressLabel").gameObject.SetActive(true);
            m_character3Btn.transform.Find("Mid_sorceressLabel").gameObject.SetActive(true);
            m_character4Btn.transform.Find("Mid_sorceressLabel").gameObject.SetActive(true);
            Vector3 pos1 = m_character0Btn.transform.localPosition;
            Vector3 pos2 = m_character1Btn.transform.localPosition;
            Vector3 pos3 = m_character2Btn.transform.localPosition;
            Vector3 pos4 = m_character3Btn.transform.localPosition;
            Vector3 pos5 = m_character4Btn.transform.localPosition;
            pos1.x = 0;
            pos2.x = 0;
            pos3.x = 0;
            pos4.x = 0;
            pos5.x = 0;
            m_character0Btn.transform.localPosition = pos1;
            m_character1Btn.transform.localPosition = pos2;
            m_character2Btn.transform.localPosition = pos3;
            m_character3Btn.transform.localPosition = pos4;
            m_character4Btn.transform.localPosition = pos5;


            m_page0.SetActive(true);
            m_page1.SetActive(false);
            m_page2.SetActive(false);



            m_characterpatner.transform.localPosition = selectPos[0];
            m_Startbtn.transform.localPosition = selectPos[1];

            setBtn(0, CreateRoleState.CRS_StartGame);
        }
    }

    /// <summary>
    /// Loads the config for the job, sets the background texture from "Texture/Com_RoleScene/" plus
    /// the config's icon name, and fills the text labels. Quality labels are matched by child name,
    /// and labels with other names are left unchanged. Finally the three star rows are rebuilt.
    /// </summary>
    public void DisplayLoginConfig(ERoleJob index)
    {
        int job = (int)index;
        _LoginConfigDate = LoginConfigCache.instance.GetLoginConfigData(job);
        m_rolescene.mainTexture = ResourceManager.Instance.LoadSync("Texture/Com_RoleScene/" + _LoginConfigDate.m_BgIcon) as Texture;
        m_Bglabel.text = Language.Lang(_LoginConfigDate.m_BgMs);
        m_zblabel.text = Language.Lang(_LoginConfigDate.m_ZB1Ms);
        if (_LoginConfigDate == null)
        {
            Global.LogError(">> _QualityDate not found, id = " + index);
        }


        UILabel[] all = m_Quality.GetComponentsInChildren<UILabel>();
        if (all == null) return;

        foreach (UILabel label in all)
        {
            switch (label.name)
            {
                case "Mid_LifeQuality":
                    label.text = Language.Lang(1510046);
                    break;
                case "Mid_MagicQuality":
                    label.text = Language.Lang(1510047);
                    break;
                case "Mid_PhysicsQuality":
                    label.text = Language.Lang(1510048);
                    break;
                default:
                    break;
            }
        }

        DisplayStar(m_LifeQuality, _LoginConfigDate.m_LifeQuality, _LifeStar);
        DisplayStar(m_MagicQuality, _LoginConfigDate.m_MagicQuality, _MagicStar);
        DisplayStar(m_PhysicsQuality, _LoginConfigDate.m_PhysicsQuality, _PhysicsStar);

    }

    //** 显示星星 */
    public void DisplayStar(GameObject patant, int num, List<GameObject> stars)
    {
        ClearStar(stars);

        for (int i = 0; i < num; i++)
        {
            GameObject start = Instantiate(m_Star) as GameObject;
            start.transform.parent = patant.transform;
            start.transform.localScale = Vector3.one;
            start.transform.localPosition = new Vector3(i * 36f, 0f, 0f);
            stars.Add(start);
        }
    }
    /// <summary>
    /// Destroys the instances and empties the list so the next DisplayStar starts from nothing.
    /// </summary>
    public void ClearStar(List<GameObject> stars)
    {
        for (int i = 0; i < stars.Count; i++)
        {
            Destroy(stars[i].gameObject);
        }
        stars.Clear();
    }

    /// <summary>
    /// Sorts m_roleList in place by ascending level, breaking ties by ascending job value. It then
    /// copies the roles into a new list, moving any role named like the saved name to the front;
    /// with several matches the last one ends first. For levels 5, 3 and 3 with jobs 1, 4 and 2,
    /// the sorted order is (3, 2), (3, 4), (5, 1). m_roleList itself keeps the sorted order without
    /// that move. An empty list returns an empty list.
    /// </summary>
    public List<LoginRetRoleInfo> BubbleSort()
    {
        LoginRetRoleInfo lrInfo;
        List<LoginRetRoleInfo> RoleInfo = new List<LoginRetRoleInfo>();

        string showname = RoleDataManager.Instance.m_RoleName;
        for (int i = m_roleList.Count - 1; i >= 1; i--)
        {
            for (int j = 0; j <= i - 1; j++)
            {
                if (m_roleList[j].level > m_roleList[j + 1].level)
                {
                    lrInfo = m_roleList[j];
                    m_roleList[j] = m_roleList[j + 1];
                    m_roleList[j + 1] = lrInfo;
                }
                else if (m_roleList[j].level == m_roleList[j + 1].level)
                {
                    if ((int)m_roleList[j].job > (int)m_roleList[j + 1].job)
                    {
                        lrInfo = m_roleList[j];
                        m_roleList[j] = m_roleList[j + 1];
                        m_roleList[j + 1] = lrInfo;
                    }
                }
            }
        }
        for (int i = 0; i < m_roleList.Count; i++)
        {

            if (m_roleList[i].name == showname)
            {
                RoleInfo.Insert(0, m_roleList[i]);
            }
            else
            {

                RoleInfo.Add(m_roleList[i]);

            }

        }
        return RoleInfo;
    }

    /// <summary>
    /// A role count of 0 or less puts the panel in creating mode and returns. Otherwise it shows
    /// m_roleList[0], so the list must be non-empty, and switches to start-game mode before filling
    /// the slots.
    /// </summary>
    public  void DisplayRole()
    {
        if (currentPage <= 0)
        {
            currentPage = 1;
        }

        int nRoleMaxNum = RoleDataManager.Instance.m_RoleNum;

        int openNum = RoleDataManager.Instance.m_OpenNum;

        int maxNum = RoleDataManager.Instance.m_MaxNum;   //循环数

        if (nRoleMaxNum <= 0)
        {
            m_mainCreateState = CreateRoleState.CRS_Creating;
            DisplaySurface();
            return;
        }
        if (nRoleMaxNum > 0)
        {
            DisplayLoginConfig(m_roleList[0].job);
            DisplayCharacter(m_roleList[0]);
            m_mainCreateState = CreateRoleState.CRS_StartGame;
            DisplaySurface();
        } 

        int n = 0;
        int j = 0;
        int j1 = 0;


        if (Account.instance.mGuideOver)
        {
            // The page offset is (currentPage - 1) * maxNum. With maxNum 5, page 2, seven roles
            // and openNum 9, the offset is 5. Slots 0 and 1 get roles 5 and 6, slots 2 and 3 show
            // as open and slot 4 as unopened.
            for (n = 0; n < m_roleList.Count - (currentPage - 1) * maxNum && n < maxNum; n++)
            {
                m_character[n].UpdateData(m_roleList[n + (currentPage - 1) * maxNum], n + (currentPage - 1) * maxNum);
            }

            for (j = n; j < openNum - (currentPage - 1) * maxNum && j < maxNum; j++)
            {
                m_character[j].DisplayOpen();
            }

            for (j1 = j; j1 < maxNum; j1++)
            {
                m_character[j1].DisplayUnOpen();
            }

            // Integer division plus one, capped at maxPage: openNum 9 with maxNum 5 gives 2 pages,
            // and openNum 10 gives 3.
            pages = openNum / maxNum + 1;
            if (pages >= maxPage)
            {
                pages = maxPage;
            }
            SetPage(pages.ToString(), currentPage.ToString());

			if(nRoleMaxNum > 0)
			{
			displayCharacter(m_character[0].gameObject);
			}
			else
			{
				RoleNameText.text = string.Empty;
				curRoleListIndex = 0;
			}
        }
        else
        {
          // Before the guide is over only the first role is shown, and every other slot is shown
          // as locked.
          if (nRoleMaxNum > 0) 
              m_character[0].UpdateData(m_roleList[0], 0);
          for (j1 = 1; j1 < maxNum; j1++)
          {
              m_character[j1].DisplayUnLock();
          }

          pages = openNum / maxNum + 1;
          if (pages >= maxPage)
          {
              pages = maxPage;
          }
          SetPage(pages.ToString(), currentPage.ToString());

		if(nRoleMaxNum > 0)
		{
          displayCharacter(m_character[0].gameObject);
		}
		else
		{
			RoleNameText.text = string.Empty;
			curRoleListIndex = 0;
		}
        }
    }
    /// <summary>
    /// Clears the highlight on every job button without selecting another.
    /// </summary>
    public void clearselect()
    {
        for (int i = 0; i < m_jobBtn.Count; i++)
        {
            m_jobBtn[i].setSelect(false, true);
        }
    }
    /// <summary>
    /// Refills the slots for currentPage without changing mode, then shows slot 0. The integer
    /// parameter is not read; SetPageValue calls this overload.
    /// </summary>
    void DisplayRole(int index)
    {
        int openNum = RoleDataManager.Instance.m_OpenNum;
        int maxNum = RoleDataManager.Instance.m_MaxNum;   //循环数
        clearselect();

        int n = 0;
        int j = 0;
        int j1 = 0;

        for (n = 0; n < m_roleList.Count - (currentPage - 1) * maxNum && n < maxNum; n++)
        {
            m_character[n].UpdateData(m_roleList[n + (currentPage - 1) * maxNum], n + (currentPage - 1) * maxNum);
        }

        for (j = n; j < openNum - (currentPage - 1) * maxNum && j < maxNum; j++)
        {
            m_character[j].DisplayOpen();
        }

        for (j1 = j; j1 < maxNum; j1++)
        {
            m_character[j1].DisplayUnOpen();
        }
        displayCharacter(m_character[0].gameObject);
    }
    /// <summary>
    /// Works like CharacterHandler for completed and creating slots, but without popups or name
    /// changes. Locked slots are ignored.
    /// </summary>
    private void displayCharacter(GameObject obj)
    {

        int maxNum = RoleDataManager.Instance.m_MaxNum;
        Characterinfo m = obj.GetComponent<Characterinfo>();
        if (m.m_CRState == CreateRoleState.CRS_UnLock)
        {
            return;
        }
        else if (m.m_CRState == CreateRoleState.CRS_Completed)
        {
            RoleNameText.text = m.m_name;
            curRoleListIndex = m.roleListIndex;

            _selectRoleIndex = int.Parse(obj.name.Split('_')[0]);

            _selectRoleJob = m.m_index;

            DisplayLoginConfig(m.m_index);
			if ((int)m.m_index != 0)
			{
				// The role is read at _selectRoleIndex + (currentPage - 1) * maxNum. For slot 0 on
				// page 2 with maxNum 5 this is index 5, and the guard only needs Count above 0. If
				// the guard fails, the slot's own stored info is used instead.
				if (m_roleList.Count > _selectRoleIndex*currentPage)
				{
					DisplayCharacter(m_roleList[_selectRoleIndex + (currentPage - 1) * maxNum]);
					m_jobBtn[_selectRoleIndex].setSelect(true, true);
				}
				else
				{
					DisplayCharacter(m._RoleInfo);
				}
			}
			else
			{
				DisplayCharacter(rpc.ERoleJob.ERJ_Frigate);
			}
        }
        else if (m.m_CRState == CreateRoleState.CRS_Creating)
        {
            _selectRoleIndex = int.Parse(obj.name.Split('_')[0]);
            _selectRoleJob = m.m_index;
            DisplayLoginConfig(m.m_index);
			if ((int)m.m_index != 0)
			{
			DisplayCharacter(m._RoleInfo);
			}
			else
			{
				DisplayCharacter(rpc.ERoleJob.ERJ_Frigate);
			}
        }
    }
    public int mCurrentPage
    {
        set { currentPage = value; }
    }
    /// <summary>
    /// Marks every slot unopened before any role data arrives.
    /// </summary>
    private void initCharacter()
    {
        for (int i = 0; i < m_character.Count; i++)
        {
            m_character[i].DisplayUnOpen();
        }
    }

    //** 最佳展示服装 */
    public bool DisplayCharacterWithBestShow(ERoleJob job)
    {
        if (_Actor != null)
        {
            Destroy(_Actor.gameObject);
        }

        ActorVo actorVo = new ActorVo();
        actorVo.id = (int)job;
        actorVo.index = -100 - actorVo.id;
        actorVo.job = job;
        actorVo.level = 2;
        actorVo.position = 2;
        actorVo.canChangeCloth = false;

        int index = (int)job;
        _LoginConfigDate = LoginConfigCache.instance.GetLoginConfigData(index);
        actorVo.initAction = _LoginConfigDate.initAction;
        m_zblabel.text = Language.Lang(_LoginConfigDate.m_ZB2Ms);
        actorVo.clothBoneName = _LoginConfigDate.m_AdvancedClothes;
        MusicManager.Instance.PlayVoice(_LoginConfigDate.initVoice);
        Vector3 pos = Vector3.zero;
        _Actor = SceneController.instance.CreateActorUI(actorVo, m_characterpatner, pos);

        return true;
    }
    /// <summary>
    /// Zero ids for weapons and clothing give the job's base appearance.
    /// </summary>
    public bool DisplayCharacter(ERoleJob job)
    {
        if (_Actor != null)
        {
            Destroy(_Actor.gameObject);
        }

        ActorVo actorVo = new ActorVo();
        actorVo.id = (int)job;
        actorVo.index = -100 - actorVo.id;
        actorVo.job = job;
        actorVo.level = 2;
        actorVo.position = 2;
        actorVo.SetMainWeaponId(0);
        actorVo.SetDeputyWeaponId(0);
        actorVo.SetClothingWeaponId(0);
        actorVo.SetClothingId(0);

        Vector3 pos = Vector3.zero;
        _Actor = SceneController.instance.CreateActorUI(actorVo, m_characterpatner, pos);

        return true;
    }
    /// <summary>
    /// The model takes its outfit from the role's saved clothing info.
    /// </summary>
    public bool DisplayCharacter(LoginRetRoleInfo loginRoleInfo)
    {
        if (_Actor != null)
        {
            Destroy(_Actor.gameObject);
        }

        ActorVo actorVo = new ActorVo();
        actorVo.id = (int)loginRoleInfo.job;
        actorVo.index = -100 - actorVo.id;
        actorVo.job = loginRoleInfo.job;
        actorVo.level = 2;
        actorVo.position = 2;
        actorVo.SetClothingInfo(loginRoleInfo.c_info);

        Vector3 pos = Vector3.zero;
        _Actor = SceneController.instance.CreateActorUI(actorVo, m_characterpatner, pos);

        return true;
    }
    /// <summary>
    /// Paging stays within 1 to pages, and each step refills the slots through SetPageValue.
    /// </summary>
    public void OnClick_PagePre()
    {
        if (currentPage > 1)
        {
            --currentPage;
            SetPageValue();
        }
    }

    public void OnClick_PageNext()
    {
        if (currentPage < pages)
        {
            ++currentPage;
            SetPageValue();
        }
    }
    //** 设置翻页 */
    public void SetPageValue()
    {
        SetPage(pages.ToString(), currentPage.ToString());
        DisplayRole(0);
    }
    /// <summary>
    /// The total is the first argument but is shown last, so SetPage("3", "2") displays "2/3".
    /// </summary>
    public void SetPage(string total, string value)
    {
        m_PageLabel.text = value + "/" + total;
    }

    /// <summary>
    /// The previous pop panel is closed first so the new message replaces it.
    /// </summary>
    private void showPopText(string text, float duration = 1.5f)
    {
        UIManager.Instance.ClosePanel(ePanelType.MsgPopPanel);
        MsgPopPanel popPanel = UIManager.Instance.ShowPanel(ePanelType.MsgPopPanel) as MsgPopPanel;
        popPanel.AddMsg(text, duration);
    }

    public void RenameEvent()
    {
        MsgPopPanel.PopMsg(Language.Lang(1000001034), 1, true);
    }
    /// <summary>
    /// The rename box opens only when the gem balance covers the cost. It then reaches into the
    /// input panel by the child name "InputLabel" to make the field a single line and focus it.
    /// </summary>
    private void showRenameBox(string result)
    {
        if (Account.instance.mGoldMoney < GlobalConfig.Instance.renameRoleNeedGemNumber)
        {
            showPopText(Language.Lang(1510097), 1.5f);
            return;
        }

        MsgInputBox.Show(1510090, 1510089, cancelRename, checkName, _selectRoleJob,
            GlobalConfig.Instance.renameRoleNeedGemNumber + string.Empty);

        MsgInputPanel panel = UIManager.Instance.GetPanel(ePanelType.MsgInput) as MsgInputPanel;
        if (panel != null)
        {
            panel.flag = true;
            UILabel label = Util.getChildren(panel.gameObject, "InputLabel", 0).GetComponent<UILabel>();
            label.maxLineCount = 1;
            UIInput input = Util.getChildren(panel.gameObject, "InputLabel", 0).GetComponent<UIInput>();
            UIInput.selection = input;
        }
    }
    private void cancelRename(string result)
    {
        showPopText(string.Empty, 1.5f);
    }
    /// <summary>
    /// Keeps only the first line and trims it. Empty input and lengths outside 3 to 7 inclusive
    /// show a message. "  Hero\nx" becomes "Hero", length 4, and is sent with the slot's guid.
    /// </summary>
    private void checkName(string result)
    {
        int index = result.IndexOf("\n");
        if (index != -1)
        {
            result = result.Substring(0, index);
        }
        result = result.Trim();

        if (result.Length == 0)
        {
            showPopText(Language.Lang(1510093), 1.5f);
            return;
        }
        if (result.Length < 3 || result.Length > 7)
        {
            showPopText(Language.Lang(1510094), 1.5f);
            return;
        }
        GameClient.instance.RoleRename(m_character[_selectRoleIndex].m_playerguid, result);
    }
    /// <summary>
    /// Runs from the timer in onRename. The slot is the list index modulo m_MaxNum, so index 7 with
    /// m_MaxNum 5 updates slot 2.
    /// </summary>
    private void setNewName(object param)
    {
        string newName = (string)param;
        RoleNameText.text = newName;
        m_roleList[curRoleListIndex].name = newName;
        m_character[curRoleListIndex % RoleDataManager.Instance.m_MaxNum].UpdateData(m_roleList[curRoleListIndex], curRoleListIndex);
    }

    /// <summary>
    /// On success the message box is closed. The alpha tweens and the one-second timeout fade the
    /// name while its text is swapped and flash the white board. Each failure result shows its own
    /// message, and other results show nothing.
    /// </summary>
    public void onRename(s2c_role_rename response)
    {
        if (response.result == ERoleRenameResult.ERRR_Ok)
        {
            MsgBoxPanel panel1 = UIManager.Instance.GetPanel(ePanelType.MsgBox) as MsgBoxPanel;
            if (panel1 != null)
            {
                panel1.Close();
            }
            MyTween.BeginAlpha(RoleNameText.gameObject, 1f, 0f, 0f, gameObject);
            MyTimer.SetTimeout(gameObject, 1f, setNewName, response.NewRoleName);
            MyTween.BeginAlpha(RoleNameText.gameObject, 1f, 1f, 1f, gameObject);
            MyTween.BeginAlpha(WhiteBoard.gameObject, 1f, 1f, 1f, gameObject);
            MyTween.BeginAlpha(WhiteBoard.gameObject, 1f, 0f, 2.2f, gameObject);
        }
        switch (response.result)
        {
            case ERoleRenameResult.ERRR_NewNameIsInvalid:
                showPopText(Language.Lang(1510095), 1.5f);
                break;
            case ERoleRenameResult.ERRR_NewNameExists:
                showPopText(Language.Lang(1510096), 1.5f);
                break;
            case ERoleRenameResult.ERRR_GoldMoneyIsNotEnough:
                showPopText(Language.Lang(1510097), 1.5f);
                break;
        }
    }

    /// <summary>
    /// Selects slot 0 and its job from the job table, then highlights that button.
    /// </summary>
    public void OnRandomJob()
    {
        int index = 0;
        _selectRoleJob = (rpc.ERoleJob)job[index];
        _selectRoleIndex = index;
        setBtn(index, CreateRoleState.CRS_ToCreate);
    }

    /// <summary>
    /// Creating, ToCreate and Completed highlight the given index. StartGame always highlights the
    /// first button. The other states leave the buttons unchanged.
    /// </summary>
    public void setBtn(int index, CreateRoleState state)
    {
        switch (state)
        {
            case CreateRoleState.CRS_Creating:
            case CreateRoleState.CRS_ToCreate:
            case CreateRoleState.CRS_Completed:
                for (int i = 0; i < m_jobBtn.Count; i++)
                {
                    if (i == index)
                    {
                        m_jobBtn[i].setSelect(true, true);
                    }
                    else
                    {
                        m_jobBtn[i].setSelect(false, true);
                    }
                }
                break;
            case CreateRoleState.CRS_StartGame:
                for (int i = 0; i < m_jobBtn.Count; i++)
                {
                    if (i == 0)
                    {
                        m_jobBtn[i].setSelect(true, true);
                    }
                    else
                    {
                        m_jobBtn[i].setSelect(false, true);
                    }
                }
                break;
            case CreateRoleState.CRS_UnLock:
                break;
            case CreateRoleState.CRS_NotCreate:
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Set only by pressinput and cleared by OnInputName.
    /// </summary>
    private bool bInputState = false;
    /// <summary>
    /// True while the name field holds a generated name. CharacterHandler regenerates the name only
    /// in that case.
    /// </summary>
    private bool bRandomName = true;

    /// <summary>
    /// Reads _selectRoleJob, so callers must update the job first.
    /// </summary>
    public void OnRandomName()
    {
        bRandomName = true;
        m_nameinput.value = NameCache.instance.GetRandomName(_selectRoleJob);
    }

    public override void Open()
    {
        base.Open();
        // The mode is chosen again from the role data each time the panel opens, before it is made
        // visible.
        DisplayRole();
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public override void Close()
    {
        base.Close();
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
