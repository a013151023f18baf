/*
 * Lets a player who is not in a society browse recommended societies, search one by name, apply to
 * one or all of them, or create a new one. OpenPanel records where to return, raises the loading
 * layer and asks the server for the list. DoOpenPanel later hides that caller, shows this panel
 * and passes the reply to init. The currently drawn data list and the spawned cell objects are
 * built in the same order, so a cell's index in societyGoList is also the index of its data in
 * societyInfoList. onClick_Back undoes the open: it closes the panel, removes the map added in
 * Awake and restores the recorded panel and object.
 */
using UnityEngine;
using System.Collections.Generic;


public class SocietySelectPanel : ViewPanel
{
    /// <summary>
    /// Static so OpenPanel can record the return target before any panel instance exists;
    /// onClick_Back restores it.
    /// </summary>
    private static ePanelType backPanelType;
    private static GameObject backGameObject;
    /// <summary>
    /// Set by OpenPanel and cleared by the first DoOpenPanel, so a list reply that arrives with no
    /// open pending does not pop this panel up.
    /// </summary>
    private static bool isLoading;
    /// <summary>
    /// Added as a scene map in Awake and removed in onClick_Back; both calls must use the same id.
    /// </summary>
    private string mapId = "Login1";

    public GameObject CommonPanel;
    public UIButton CreateEntryBtn;
    public UIButton RecommendBtn;
    public GameObject CreatePanel;
    public UILabel LevelCondition;
    public UILabel MoneyCondition;
    public UIInput NameInput;
    public GameObject RecommendPanel;
    public GameObject RecommendCell;
    public BoxCollider RecommendCollider;

    /// <summary>
    /// Server recommendations kept across tab switches; onClick_Recommend redraws from it, and the
    /// apply handlers keep its IsRequest flags in step by Guid.
    /// </summary>
    private List<rpc.Society_BaseInfo> societyRecommendList = new List<rpc.Society_BaseInfo>();
    /// <summary>
    /// Whichever list is currently drawn, recommendations or search results, in the same order as
    /// societyGoList.
    /// </summary>
    private List<rpc.Society_BaseInfo> societyInfoList = new List<rpc.Society_BaseInfo>();
    private List<GameObject> societyGoList = new List<GameObject>();


    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null)
    {
        isLoading = true;
        backPanelType = panelType;
        backGameObject = go;
        ShieldingPanel.ShowLoadingLayer(true);
        GameClient.instance.OnProtocol_C2S_SocietyGetList();
    }

    public static void DoOpenPanel(rpc.S2C_SocietyGetList msg)
    {
        if (isLoading)
        {
            isLoading = false;
            ShieldingPanel.ShowLoadingLayer(false);
            UIManager.Instance.SetPanelActive(backPanelType, false);
            Util.HideGameObject(backGameObject);

            SocietySelectPanel panel = UIManager.Instance.ShowPanel(ePanelType.SocietySelectPanel) as SocietySelectPanel;
            panel.init(msg);
        }
    }

    void Awake()
    {
        // The required level is shown plain when the main role meets it and wrapped in a color tag
        // when it does not; the money line below follows the same rule against
        // Account.instance.mMoney.
        string requireLevel = Account.instance.mPlayer.getMainRole().mLevel >= GlobalConfig.Instance.SocietyCreateNeedLevel ? "" + GlobalConfig.Instance.SocietyCreateNeedLevel : "[FF0000]" + GlobalConfig.Instance.SocietyCreateNeedLevel + "[-]";
        LevelCondition.text = "[332210]" + Language.Lang(1570482, requireLevel) + "[-]";
        string requireMoney = Account.instance.mMoney >= GlobalConfig.Instance.SocietyCreateNeedMoney ? "" + GlobalConfig.Instance.SocietyCreateNeedMoney : "[FF0000]" + GlobalConfig.Instance.SocietyCreateNeedMoney + "[-]";
        MoneyCondition.text = "[332210]" + Language.Lang(1570483, requireMoney) + "[-]";
        SceneManager.instance.AddMap(mapId, true);
    }

    void init(rpc.S2C_SocietyGetList msg)
    {
        CreatePanel.SetActive(true);
        RecommendPanel.SetActive(true);
        initCreatePanel();
        initRecommendPanel(msg);

        // Opening always lands on the recommend tab, which is also what builds the cells.
        onClick_Recommend();
    }

    void initCreatePanel()
    {
        // onClick_Create reads this limit back as the maximum name length, so the input limit and
        // the check share one config value.
        NameInput.characterLimit = GlobalConfig.Instance.SocietyNameLengthLimit;
    }

    /// <summary>
    /// Sorts by free slots ascending, so fuller societies come first: A at 40/50 has 10 free, B at
    /// 20/50 has 30 free, 10 - 30 = -20, so A sorts before B.
    /// </summary>
    int compareSociety(rpc.Society_BaseInfo A, rpc.Society_BaseInfo B)
    {
        return (A.MaxNum - A.CurNum) - (B.MaxNum - B.CurNum);
    }

    void updateRecommendScroll(List<rpc.Society_BaseInfo> societyList)
    {
        // Old cells are destroyed at once, so the new cells added below do not share the parent
        // with leftovers.
        for(int i = 0; i < societyGoList.Count ; ++i)
        {
            GameObject.DestroyImmediate(societyGoList[i]);
        }
        societyGoList.Clear();

        // The sort is in place, so the caller's list, for example societyRecommendList, is
        // reordered too; societyInfoList is later set to this same list, in the same order as the
        // cells.
        societyList.Sort(compareSociety);

        for (int i = 0; i < societyList.Count; ++i)
        {
            rpc.Society_BaseInfo info = societyList[i];
            GameObject ins = Instantiate(RecommendCell) as GameObject;
            ins.SetActive(true);
            ins.transform.parent = RecommendCell.transform.parent;
            ins.transform.localScale = Vector3.one;
            // Cells sit in one row 350 units apart, so the fourth cell is at x = 1050.
            ins.transform.localPosition = new Vector3(i * 350, 0, 0);

            Util.getChildren(ins, "SocietyName", 0).GetComponent<UILabel>().text = info.Name;
            Util.getChildren(ins, "HeaderName", 0).GetComponent<UILabel>().text = Language.Lang(1570623) + "：" + info.ChairManName;
            Util.getChildren(ins, "Number", 0).GetComponent<UILabel>().text = Language.Lang(1570742) + "：" + info.CurNum + "/" + info.MaxNum;
            Util.getChildren(ins, "Announcement", 0).GetComponent<UILabel>().text = Language.Lang(1570490) + "：" + info.Board;
            Util.getChildren(ins, "ApplyText", 0).GetComponent<UILabel>().text = Language.Lang(1570493);

            // onClick_Apply finds the clicked society by matching this button's grandparent
            // against societyGoList, so the button must stay two levels below the cell root.
            Util.getChildren(ins, "ApplyBtn", 0).AddComponent<UIEventListener>().onClick = onClick_Apply;

            societyGoList.Add(ins);

            // Societies the server reports as already requested are drawn as applied.
            if (info.IsRequest)
            {
                setApplied(i);
            }
        }

        societyInfoList = societyList;

        // The template cell stays hidden; only its clones are shown.
        RecommendCell.SetActive(false);
        RecommendCell.transform.parent.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
        // Scrolling is enabled only for more than three cells: four cells turn the collider on,
        // three leave it off.
        RecommendCollider.enabled = societyGoList.Count > 3;
    }

    void initRecommendPanel(rpc.S2C_SocietyGetList msg)
    {
        // Only stores the list; the drawing happens in onClick_Recommend, which init calls right
        // after this.
        societyRecommendList = msg.mSocietyItem;
    }

    #region UI
    public void onClick_CreateEntry()
    {
        CreatePanel.SetActive(true);
        RecommendPanel.SetActive(false);
        Util.setButtonEnabled(CreateEntryBtn, false);
        Util.setButtonEnabled(RecommendBtn, true);
    }

    public void onClick_Recommend()
    {
        CreatePanel.SetActive(false);
        RecommendPanel.SetActive(true);
        Util.setButtonEnabled(CreateEntryBtn, true);
        Util.setButtonEnabled(RecommendBtn, false);

        // Redraws from the stored recommendations, replacing any search results shown before.
        updateRecommendScroll(societyRecommendList);
    }

    /// <summary>
    /// Callback for the not-enough-money box; the passed string is ignored, and the shop opens on
    /// its currency tab.
    /// </summary>
    void openShopPanel(string result)
    {
        ShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        panel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    public void onClick_Create()
    {
        // The name is read from the label under the NameInput child rather than from the NameInput
        // field itself.
        string name = Util.getChildren(CreatePanel, "NameInput", 0).GetComponent<UILabel>().text;
        // Keeps only the text before the first CR, LF or tab, so "Guild\nX" becomes "Guild".
        name = name.Split("\r\n\t".ToCharArray())[0];
        int maxLength = NameInput.characterLimit;
        // The checks run in this order: length, level, money, existing membership. The first one
        // that fails shows its message, and nothing is sent.
        if (name.Length > maxLength)
        {
            MsgBox.Show(Language.Lang(1570495, maxLength), MsgBox.Null);
            return;
        }

        if (Account.instance.mPlayer.getMainRole().mLevel < GlobalConfig.Instance.SocietyCreateNeedLevel)
        {
            MsgBox.Show(Language.Lang(1570496, GlobalConfig.Instance.SocietyCreateNeedLevel), MsgBox.Null);
            return;
        }

        if (Account.instance.mMoney < GlobalConfig.Instance.SocietyCreateNeedMoney)
        {
            MsgBox.Show(Language.Lang(1570497), MsgBox.Null, openShopPanel);
            return;
        }

        if (Account.instance.mSocietyGuid != 0)
        {
            MsgBox.Show(Language.Lang(1570499), MsgBox.Null);
            return;
        }

        // The loading layer stays up until doSocietyCreate handles the server reply.
        ShieldingPanel.ShowLoadingLayer(true);
        GameClient.instance.OnProtocol_C2S_SocietyCreate(name);
    }

    public void doSocietyCreate(rpc.S2C_SocietyCreate msg)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        switch((rpc.EmSocietyResult)msg.mRst)
        {
            case rpc.EmSocietyResult.Em_Society_Success:
                // On success this panel closes first; then the society view is opened from the
                // main panel, but only if that panel is active.
                onClick_Back();
                MainPanel main = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                if (main != null && main.gameObject.activeSelf)
                {
                    main.OnClick_Society();
                }
                break;
            case rpc.EmSocietyResult.Em_Society_HaveSocietyName:
                MsgPopPanel.PopMsg(Language.Lang(1570740), 1, true);
                break;
            case rpc.EmSocietyResult.Em_Society_StrError:
                MsgPopPanel.PopMsg(Language.Lang(1570739), 1, true);
                break;
            case rpc.EmSocietyResult.Em_Society_CreateMax:
                MsgPopPanel.PopMsg(Language.Lang(1570770), 1, true);
                break;
            // Result codes not handled above are only logged.
            default:
                Debug.Log("result : " + msg.mRst);
                break;
        }
    }

    void setApplied(int index)
    {
        // Indexes past the end of the cell list are ignored.
        if (index < societyGoList.Count)
        {
            UIButton btn = Util.getChildren(societyGoList[index], "ApplyBtn", 0).GetComponent<UIButton>();
            // Freezes the button in its pressed look: the sprite is set to pressedSprite, and
            // normalSprite is overwritten so it does not revert; then the button is disabled.
            btn.gameObject.GetComponent<UISprite>().spriteName = btn.pressedSprite;
            btn.normalSprite = btn.pressedSprite;
            btn.enabled = false;
            Util.getChildren(societyGoList[index], "ApplyText", 0).GetComponent<UILabel>().text = Language.Lang(1570500);
        }
    }

    void setRecommendList(rpc.Society_BaseInfo info)
    {
        // Copies the IsRequest flag to the recommendation with the same Guid, so a society applied
        // to from search results still shows as applied after switching back; the loop stops at
        // the first match.
        for(int i = 0 ; i < societyRecommendList.Count ; ++i)
        {
            if (info.Guid == societyRecommendList[i].Guid)
            {
                societyRecommendList[i].IsRequest = info.IsRequest;
                break;
            }
        }
    }

    void onClick_Apply(GameObject go)
    {
        // index stays -1 when the clicked button's grandparent is not one of the current cells,
        // and then nothing happens.
        int index = -1;
        for (int i = 0; i < societyGoList.Count; ++i)
        {
            if(societyGoList[i] == go.transform.parent.parent.gameObject)
            {
                index = i;
                break;
            }
        }
        if(index != -1)
        {
            // The same index is valid here because updateRecommendScroll builds societyInfoList
            // and societyGoList in one order.
            rpc.Society_BaseInfo info = societyInfoList[index];
            if(info.IsRequest)
            {
                return;
            }
            if(info.CurNum >= info.MaxNum)
            {
                MsgBox.Show(Language.Lang(1570501), MsgBox.Null);
                return;
            }
            if (Account.instance.mSocietyGuid != 0)
            {
                MsgBox.Show(Language.Lang(1570499), MsgBox.Null);
                return;
            }

            List<long> applyGuidList = new List<long>();
            applyGuidList.Add(info.Guid);
            // The society is marked as applied locally before the request goes out, so a second
            // click returns early.
            info.IsRequest = true;
            setApplied(index);
            setRecommendList(info);

            GameClient.instance.OnProtocol_C2S_SocietyRequest(applyGuidList);
            MsgPopPanel.PopMsg(Language.Lang(1570272), 1, true);
        }
    }

    public void onClick_ApplyAll()
    {
        if (Account.instance.mSocietyGuid != 0)
        {
            MsgBox.Show(Language.Lang(1570499), MsgBox.Null);
            return;
        }
        // An empty list shows a popup instead of sending an empty request.
        if (societyInfoList.Count == 0)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570767), 1, true);
            return;
        }

        List<long> applyGuidList = new List<long>();

        // Full societies and ones already applied to are skipped; the rest are marked as applied
        // and their Guids are collected into one request.
        for (int i = 0; i < societyInfoList.Count; ++i )
        {
            rpc.Society_BaseInfo info = societyInfoList[i];
            if(info.IsRequest)
            {
                continue;
            }
            if (info.CurNum >= info.MaxNum)
            {
                continue;
            }
            applyGuidList.Add(info.Guid);
            info.IsRequest = true;
            setApplied(i);
            setRecommendList(info);
        }

        // No request and no popup when every society was skipped.
        if(applyGuidList.Count > 0)
        {
            GameClient.instance.OnProtocol_C2S_SocietyRequest(applyGuidList);
            MsgPopPanel.PopMsg(Language.Lang(1570272), 1, true);
        }
    }

    public void onClick_ApplySpecified()
    {
        // The input box hands the entered name to societySearch.
        MsgBox.Show(1570502, "" , MsgBox.Null , societySearch);
    }

    void societySearch(string name)
    {
        ShieldingPanel.ShowLoadingLayer(true);
        GameClient.instance.OnProtocol_C2S_SocietySearch(name);
    }

    public void doSocietySearch(rpc.S2C_SocietySearch msg)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        // An empty result still redraws, which clears the cells and leaves societyInfoList empty.
        if (msg.mSocietyItem.Count == 0)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570769), 1, true);
        }

        updateRecommendScroll(msg.mSocietyItem);
    }

    public void onClick_Back()
    {
        // Reverses OpenPanel and Awake: closes this panel, removes the map, and shows the recorded
        // panel and object again.
        UIManager.Instance.ClosePanel(ePanelType.SocietySelectPanel);
        SceneManager.instance.RemoveMap(mapId);
        UIManager.Instance.SetPanelActive(backPanelType, true);
        Util.ShowGameObject(backGameObject);
    }

    #endregion
}
