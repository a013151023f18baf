/*
 * Shows modal message boxes, a victory reward panel and a debug command panel, all opened and
 * closed through UIManager. A static MsgBox.Show overload builds a MsgBox. Its constructor closes
 * any open message box panel, opens a fresh MsgBoxPanel and calls Init on it, which lays out the
 * text and buttons and stores the callbacks back on the MsgBox. When a button is pressed, the
 * panel records which one it was and plays a shrink-and-fade tween. When the tween ends, it closes
 * itself and then invokes the matching callback read from the MsgBox. NewresultPanel lists reward
 * items and, depending on the award state it was opened with, either requests the award or just
 * closes, while PanelGM sends typed text as a command over the network.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Caller-facing handle for one message box, holding the callbacks the panel fires and the panel it
/// opened. Each Show overload stores the new box as the static current one and returns it, so the
/// caller can later call AutoClose or Close on it.
/// </summary>
public class MsgBox
{
    #region Out
    /// <summary>
    /// Overloads taking an int id resolve the body with Language.Lang(nId, args), so args fill its
    /// placeholders; string overloads use the text as given. One callback gives a centred OK
    /// button, cancel plus ok gives a pair, and adding close also shows a close button. Button
    /// texts passed as string.Empty fall back to the panel's default labels.
    /// </summary>
    static public MsgBox Show(int nId, OneParamCallback<string> ok = null, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), ok);
        return msgBox;
    }

    static public MsgBox Show(int nId, OneParamCallback<string> ok, string btnOkTxt, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), ok, btnOkTxt);
        return msgBox;
    }

    static public MsgBox Show(string text, OneParamCallback<string> ok = null)
    {
        msgBox = new MsgBox(text, ok);
        return msgBox;
    }

    static public MsgBox Show(string text, OneParamCallback<string> ok, string btnOkTxt)
    {
        msgBox = new MsgBox(text, ok, btnOkTxt);
        return msgBox;
    }

    static public MsgBox Show(int nId, OneParamCallback<string> cancel, OneParamCallback<string> ok, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), cancel, ok);
        return msgBox;
    }

    static public MsgBox Show(int nId, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), cancel, btnCancelTxt, ok, btnOkTxt);
        return msgBox;
    }

    static public MsgBox Show(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok)
    {
        msgBox = new MsgBox(text, cancel, ok);
        return msgBox;
    }

    static public MsgBox Show(string text, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt)
    {
        msgBox = new MsgBox(text, cancel, btnCancelTxt, ok, btnOkTxt);
        return msgBox;
    }

    static public MsgBox Show(int nId, OneParamCallback<string> cancel, OneParamCallback<string> ok, OneParamCallback<string> close, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), cancel, ok, close);
        return msgBox;
    }

    static public MsgBox Show(int nId, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt, OneParamCallback<string> close, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), cancel, btnCancelTxt, ok, btnOkTxt, close);
        return msgBox;
    }

    static public MsgBox Show(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok, OneParamCallback<string> close, params object[] args)
    {
        msgBox = new MsgBox(text, cancel, ok, close);
        return msgBox;
    }

    static public MsgBox Show(string text, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt, OneParamCallback<string> close, params object[] args)
    {
        msgBox = new MsgBox(text, cancel, btnCancelTxt, ok, btnOkTxt, close);
        return msgBox;
    }

    /// <summary>
    /// These overloads use the input layout: nId becomes the description, tId becomes the title
    /// through Language.Lang without args, and the OK callback receives whatever the user typed.
    /// </summary>
    static public MsgBox Show(int nId, int tId, OneParamCallback<string> cancel, OneParamCallback<string> ok, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), Language.Lang(tId), cancel, ok);
        return msgBox;
    }

    static public MsgBox Show(int nId, int tId, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), Language.Lang(tId), cancel, btnCancelTxt, ok, btnOkTxt);
        return msgBox;
    }

    /// <summary>
    /// Here the title string is shown as given, with no language lookup.
    /// </summary>
    static public MsgBox Show(int nId, string tId, OneParamCallback<string> cancel, OneParamCallback<string> ok, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), tId, cancel, ok);
        return msgBox;
    }

    static public MsgBox Show(int nId, string tId, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt, params object[] args)
    {
        msgBox = new MsgBox(Language.Lang(nId, args), tId, cancel, btnCancelTxt, ok, btnOkTxt);
        return msgBox;
    }
    #endregion

    #region In
    /// <summary>
    /// Each constructor opens a fresh panel and passes itself as ctx, so Init writes the callbacks
    /// onto this object during construction.
    /// </summary>
    public MsgBox(string text, OneParamCallback<string> ok)
    {
        MsgBoxPanel().Init(text, ok, this);
    }

    public MsgBox(string text, OneParamCallback<string> ok, string btnOkTxt)
    {
        MsgBoxPanel().Init(text, ok, this, btnOkTxt);
    }

    public MsgBox(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok)
    {
        MsgBoxPanel().Init(text, cancel, ok, this);
    }

    public MsgBox(string text, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt)
    {
        MsgBoxPanel().Init(text, cancel, ok, this, btnCancelTxt, btnOkTxt);
    }

    public MsgBox(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok, OneParamCallback<string> close)
    {
        MsgBoxPanel().Init(text, cancel, ok, close, this);
    }

    public MsgBox(string text, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt, OneParamCallback<string> close)
    {
        MsgBoxPanel().Init(text, cancel, ok, close, this, btnCancelTxt, btnOkTxt);
    }


    public MsgBox(string text, string title, OneParamCallback<string> cancel, OneParamCallback<string> ok)
    {
        MsgBoxPanel().Init(text, title, cancel, ok, this);
    }

    public MsgBox(string text, string title, OneParamCallback<string> cancel, string btnCancelTxt, OneParamCallback<string> ok, string btnOkTxt)
    {
        MsgBoxPanel().Init(text, title, cancel, ok, this, btnCancelTxt, btnOkTxt);
    }
    #endregion

    /// <summary>
    /// Closes any open panel of the MsgBox type first, so only one message box is shown at a time
    /// and each new Show replaces the previous box; the new panel is kept in mbp for AutoClose and
    /// Close.
    /// </summary>
    MsgBoxPanel MsgBoxPanel()
    {
        UIManager.Instance.ClosePanel(ePanelType.MsgBox);
        var mbp = UIManager.Instance.ShowPanel(ePanelType.MsgBox) as MsgBoxPanel;
        this.mbp = mbp;

        return mbp;
    }

    /// <summary>
    /// No-op callback for places where a handler must be passed but nothing should happen.
    /// </summary>
    static public void Null(string result) { }

    /// <summary>
    /// Passing false makes the OK button fire its callback at once, without tweening or closing, so
    /// the box stays open until Close is called; the Cancel and Close buttons still close it. Does
    /// nothing if no panel was opened.
    /// </summary>
    public void AutoClose(bool flag)
    {
        if (mbp == null) return;
        mbp.flag = flag;
    }

    /// <summary>
    /// Acts only when auto-close is off (flag false), because with flag true the panel closes
    /// itself after its tween. It then closes the panel and clears the static current box.
    /// </summary>
    public void Close()
    {
        if (mbp.flag == true) return;
        mbp.Close();
        msgBox = null;
    }

    /// <summary>
    /// Most recently shown box; every Show overwrites it and Close clears it.
    /// </summary>
    private static MsgBox msgBox = null;

    public MsgBoxPanel mbp = null;
    /// <summary>
    /// MsgBoxPanel.Init assigns these callbacks and its NotifyEvent invokes them; any left null are
    /// skipped.
    /// </summary>
    public OneParamCallback<string> callOK = null;
    public OneParamCallback<string> callCancel = null;
    public OneParamCallback<string> callClose = null;
}

/// <summary>
/// Panel behind MsgBox with two layouts, a single text label or a titled description with an input
/// field, and up to three buttons. Awake hides every part, Init turns on the parts its overload
/// needs, and the click handlers choose between tweening closed and notifying at once.
/// </summary>
public class MsgBoxPanel : ViewPanel
{
    public Transform tsfSingleTxt = null;
    public UILabel txtSingle = null;

    public Transform tsfInputTxt = null;
    public UILabel txtInputTitle = null;
    public UILabel txtInputDescription = null;
    public UIInput txtInputValue = null;

    public Transform tsfBtnOk = null;
    public UILabel btnTxtOk = null;

    public Transform tsfBtnCancel = null;
    public UILabel btnTxtCancel = null;

    public Transform tsfBtnClose = null;

    public TweenAlpha taMask = null;
    public TweenScale tsBox = null;

    private int characterLimit = 0;

    private string cancelTxt = null;
    private string okTxt = null;

    /// <summary>
    /// Owning MsgBox, set by Init; NotifyEvent reads the callbacks from it.
    /// </summary>
    private MsgBox ctx = null;

    private enum MsgCloseType
    {
        Null,       // 初始值
        Cancel,     // 取消
        OK,         // 确定
        Close,      // 关闭
    }

    /// <summary>
    /// Records which button ended the box; NotifyEvent uses it to pick the callback.
    /// </summary>
    private MsgCloseType mct = MsgCloseType.Null;

    /// <summary>
    /// When true, OK tweens, closes and then notifies; when false, OK notifies immediately and the
    /// panel stays open.
    /// </summary>
    public bool flag = true;    // 控制自动关闭

    /// <summary>
    /// Turns on the input blocker, blanks all labels and hides every section, so Init only has to
    /// enable what it uses; Close turns the blocker off again.
    /// </summary>
    void Awake()
    {
        BlockManager.Instance.SetBlockEnable(true);

        txtSingle.text = string.Empty;
        txtInputTitle.text = string.Empty;
        txtInputDescription.text = string.Empty;
        txtInputValue.value = string.Empty;
        btnTxtOk.text = string.Empty;
        btnTxtCancel.text = string.Empty;

        tsfSingleTxt.gameObject.SetActive(false);
        tsfInputTxt.gameObject.SetActive(false);
        tsfBtnOk.gameObject.SetActive(false);
        tsfBtnCancel.gameObject.SetActive(false);
        tsfBtnClose.gameObject.SetActive(false);

        // Default button labels, used when Init receives string.Empty.
        cancelTxt = Language.Lang(1570038);
        okTxt = Language.Lang(1560005);
    }

    //加载是触发引导
    void Start()
    {
        GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_MsgBox, eGuideTriggerType.None);
    }

    private void SetSingleTxt(string txt)
    {
        txtSingle.text = txt;

        tsfSingleTxt.gameObject.SetActive(true);
    }

    private void SetInputTxt(string txt, string title)
    {
        txtInputDescription.text = txt;
        txtInputTitle.text = title;

        tsfInputTxt.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only string.Empty selects the default label; any other value, including null, is assigned as
    /// is.
    /// </summary>
    private void SetBtnOk(string btnOkTxt)
    {
        if (btnOkTxt == string.Empty)
        {
            btnTxtOk.text = okTxt;
        }
        else
        {
            btnTxtOk.text = btnOkTxt;
        }

        // A lone OK button is centred at x 0, keeping the y it already has.
        tsfBtnOk.localPosition = new Vector3(0, tsfBtnOk.localPosition.y, 0);
        tsfBtnOk.gameObject.SetActive(true);
    }

    private void SetBtnCancelOk(string btnCancelTxt, string btnOkTxt)
    {
        if(btnCancelTxt == string.Empty)
        {
            btnTxtCancel.text = cancelTxt;
        }
        else
        {
            btnTxtCancel.text = btnCancelTxt;
        }

        if(btnOkTxt == string.Empty)
        {
            btnTxtOk.text = okTxt;
        }
        else
        {
            btnTxtOk.text = btnOkTxt;
        }

        // The pair sits symmetrically at x -140 and 140, each keeping its own y.
        tsfBtnCancel.localPosition = new Vector3(-140, tsfBtnCancel.localPosition.y, 0);
        tsfBtnCancel.gameObject.SetActive(true);

        tsfBtnOk.localPosition = new Vector3(140, tsfBtnOk.localPosition.y, 0);
        tsfBtnOk.gameObject.SetActive(true);
    }


    private void SetBtnCancelOkClose(string btnCancelTxt, string btnOkTxt)
    {
        if (btnCancelTxt == string.Empty)
        {
            btnTxtCancel.text = cancelTxt;
        }
        else
        {
            btnTxtCancel.text = btnCancelTxt;
        }

        if (btnOkTxt == string.Empty)
        {
            btnTxtOk.text = okTxt;
        }
        else
        {
            btnTxtOk.text = btnOkTxt;
        }

        tsfBtnCancel.localPosition = new Vector3(-140, tsfBtnCancel.localPosition.y, 0);
        tsfBtnCancel.gameObject.SetActive(true);

        tsfBtnOk.localPosition = new Vector3(140, tsfBtnOk.localPosition.y, 0);
        tsfBtnOk.gameObject.SetActive(true);

        // The close button goes to x 356, to the right of the OK button at 140.
        tsfBtnClose.localPosition = new Vector3(356, tsfBtnClose.localPosition.y, 0);
        tsfBtnClose.gameObject.SetActive(true);
    }

    /// <summary>
    /// Single-text layout with one OK button showing the default label.
    /// </summary>
    public void Init(string text, OneParamCallback<string> ok, MsgBox ctx)
    {
        this.ctx = ctx;
        this.ctx.callOK = ok;
        SetSingleTxt(text);
        SetBtnOk(string.Empty);
    }

    public void Init(string text, OneParamCallback<string> ok, MsgBox ctx,string btnOkTxt)
    {
        this.ctx = ctx;
        this.ctx.callOK = ok;
        btnTxtOk.text = btnOkTxt;
        SetSingleTxt(text);
        SetBtnOk(btnOkTxt);
    }
    public void Init(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok, MsgBox ctx)
    {
        this.ctx = ctx;
        this.ctx.callCancel = cancel;
        this.ctx.callOK = ok;
        SetSingleTxt(text);
        SetBtnCancelOk(string.Empty, string.Empty);
    }

    public void Init(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok, MsgBox ctx, string btnCancenTxt, string btnOkTxt)
    {
        this.ctx = ctx;
        this.ctx.callCancel = cancel;
        this.ctx.callOK = ok;
        SetSingleTxt(text);
        SetBtnCancelOk(btnCancenTxt, btnOkTxt);
    }

    public void Init(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok, OneParamCallback<string> close, MsgBox ctx)
    {
        this.ctx = ctx;
        this.ctx.callCancel = cancel;
        this.ctx.callOK = ok;
        this.ctx.callClose = close;
        SetSingleTxt(text);
        SetBtnCancelOkClose(string.Empty, string.Empty);
    }

    public void Init(string text, OneParamCallback<string> cancel, OneParamCallback<string> ok, OneParamCallback<string> close, MsgBox ctx, string btnCancenTxt, string btnOkTxt)
    {
        this.ctx = ctx;
        this.ctx.callCancel = cancel;
        this.ctx.callOK = ok;
        this.ctx.callClose = close;
        SetSingleTxt(text);
        SetBtnCancelOkClose(btnCancenTxt, btnOkTxt);
    }

    /// <summary>
    /// Input layout: text becomes the description under the title, and the typed value is what OK
    /// passes to its callback.
    /// </summary>
    public void Init(string text, string title, OneParamCallback<string> cancel, OneParamCallback<string> ok, MsgBox ctx)
    {
        this.ctx = ctx;
        this.ctx.callCancel = cancel;
        this.ctx.callOK = ok;
        SetInputTxt(text, title);
        SetBtnCancelOk(string.Empty, string.Empty);
    }

    public void Init(string text, string title, OneParamCallback<string> cancel, OneParamCallback<string> ok, MsgBox ctx, string btnCancelTxt, string btnOkTxt)
    {
        this.ctx = ctx;
        this.ctx.callCancel = cancel;
        this.ctx.callOK = ok;
        SetInputTxt(text, title);
        SetBtnCancelOk(btnCancelTxt, btnOkTxt);
    }


    /// <summary>
    /// Fades the mask from 0.5 to 0 and shrinks the box from scale 1 to 0.02 over 0.3 seconds. Both
    /// tweens are reset first, so a repeated call starts from the beginning. EndTween runs when the
    /// scale tween finishes, so closing and notifying wait for the animation.
    /// </summary>
    private void PlayTween()
    {
        taMask.ResetToBeginning();
        taMask.duration = 0.3f;
        taMask.from = 0.5f;
        taMask.to = 0.0f;
        taMask.PlayForward();

        tsBox.ResetToBeginning();
        tsBox.SetOnFinished(EndTween);
        tsBox.duration = 0.3f;
        tsBox.from = new Vector3(1, 1, 0);
        tsBox.to = new Vector3(0.02f, 0.02f, 0);
        tsBox.PlayForward();
    }

    /// <summary>
    /// mct is set before either branch so that NotifyEvent, whether called now or after the tween,
    /// picks the OK callback.
    /// </summary>
    public void OnClick_OK()
    {
        mct = MsgCloseType.OK;

        if (flag == true)
        {
            PlayTween();
        }else
        {
            NotifyEvent();
        }
    }
    
    /// <summary>
    /// Cancel and Close ignore flag and always tween closed before notifying.
    /// </summary>
    public void OnClick_Cancel()
    {
        
        mct = MsgCloseType.Cancel;

        PlayTween();
    }

    public void OnClick_Close()
    {
        mct = MsgCloseType.Close;

        PlayTween();
    }

    /// <summary>
    /// The panel is closed before the callback runs. Closing by panel type after the callback could
    /// also close a message box that the callback just opened.
    /// </summary>
    private void EndTween()
    {
          Close();
        
        NotifyEvent();
    }

    /// <summary>
    /// OK passes the input field's current value, which Awake set to string.Empty and which only
    /// the input layout lets the user edit. Cancel and Close pass string.Empty, and the Null type
    /// set by CloseTween invokes nothing.
    /// </summary>
    private void NotifyEvent()
    {
        if (mct == MsgCloseType.OK)
        {
            if (ctx.callOK != null)
                ctx.callOK(txtInputValue.value);
        }
        else if (mct == MsgCloseType.Cancel)
        {
            if (ctx.callCancel != null)
                ctx.callCancel(string.Empty);
        }
        else if (mct == MsgCloseType.Close)
        {
            if (ctx.callClose != null)
                ctx.callClose(string.Empty);
        }
    }

    /// <summary>
    /// Closes with the animation but fires no callback, since NotifyEvent ignores the Null type.
    /// </summary>
    public void CloseTween()
    {
        mct = MsgCloseType.Null;

        PlayTween();
    }

    /// <summary>
    /// Releases the input blocker that Awake enabled, then closes the panel.
    /// </summary>
    public void Close()
    {
        BlockManager.Instance.SetBlockEnable(false);
        UIManager.Instance.ClosePanel(ePanelType.MsgBox);
    }

    /// <summary>
    /// A limit of 0 means no limit. Otherwise overlong input shows a pop message with the limit and
    /// is cut to its first characterLimit characters; for example, with limit 8 and 11 typed
    /// characters, the first 8 are kept.
    /// </summary>
    public void OnTxtInputEnter_Submit()
    {
        if (characterLimit != 0)
        {
            if (txtInputValue.value.Length > characterLimit)
            {
                MsgManager.Instance.ShowPopMsg(1570024, characterLimit);
                txtInputValue.value = txtInputValue.value.Substring(0, characterLimit);
            }
        }
    }

    public int CharacterLimit
    {
        get { return characterLimit; }
        set { characterLimit = value; }
    }

    /// <summary>
    /// Opens the on-screen keyboard and clears the field, so each press starts from empty input.
    /// </summary>
    public void PressInput()
    {
        TouchScreenKeyboard.Open(string.Empty);
        txtInputValue.value = string.Empty;
    }
}

/// <summary>
/// 胜利结算界面
/// </summary>
public class NewresultPanel : ViewPanel
{
    public GameObject ItemCell;
    public GameObject btnClose;
    public GameObject btnAchieve;
    public UIEventListener Bg;

    /// <summary>
    /// mType is the stage kind (Chapter or wujing) and selects the award request; mtype is the
    /// award state and selects the buttons and how closing works.
    /// </summary>
    private MType mType;
    private int mId;
    private rpc.GetAwardResult mtype;
    private NoParamCallback mCallback;

    public enum MType
    {
        Chapter,
        wujing
    }
    
    /// <summary>
    /// type 1 -- 已领取  2 -- 关卡未通过  0 -- 可以领取
    /// </summary>
    /// <param name="type"></param>
    public static void OpenPanel(rpc.GetAwardResult type, Chapter chapter, NoParamCallback callback)
    {
        OpenPanel(type, chapter.id, chapter.NewresultItems, MType.Chapter, callback);
    }

    public static void OpenPanel(rpc.GetAwardResult type, Dungeon dungeon, NoParamCallback callback)
    {
        OpenPanel(type, dungeon.id, dungeon.NewresultItems, MType.wujing, callback);
    }

    /// <summary>
    /// The callback, if any, is called when the panel closes.
    /// </summary>
    public static void OpenPanel(rpc.GetAwardResult type, int id, Dictionary<int,int> itemArray, MType mtype, NoParamCallback callback = null)
    {
        // Stage kind and callback are set before Init, which builds the buttons and item list from
        // the award state.
        NewresultPanel newResult = UIManager.Instance.ShowPanel(ePanelType.NewresultPanel) as NewresultPanel;
        newResult.mType = mtype;
        newResult.mCallback = callback;
        newResult.Init(type, id, itemArray);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="type"></param>
    public void Init(rpc.GetAwardResult type, int id, Dictionary<int, int> itemArray)
    {
        // Background taps go to OnclickClosePanel, which ignores them while the award can still be
        // claimed.
        Bg.onClick = OnclickClosePanel;
        mtype = type;
        mId = id;
        // Only GAR_Ok shows the claim button; every other state shows just the close button.
        if (type == rpc.GetAwardResult.GAR_Ok)
        {
            btnAchieve.SetActive(true);
            btnClose.SetActive(false);
        }
        else
        {
            btnAchieve.SetActive(false);
            btnClose.SetActive(true);
        }

        //生成胜利结算奖励Item
        initShowItems(itemArray);
    }

    /// <summary>
    /// 生成胜利Item
    /// </summary>
    /// <param name="itemArray"></param>
    private void initShowItems(Dictionary<int,int> itemArray)
    {
        Dictionary<ItemBase, int> newResultItemArray = new Dictionary<ItemBase,int>();

        // Spreads items evenly across 576 units using integer division. For example, 3 items give
        // a width of 144 and positions 144, 288 and 432; an empty dictionary creates no items.
        int width = 576 / (itemArray.Count + 1);

        // ItemCell is a hidden template; each item gets an active clone with the template's parent
        // and scale.
        ItemCell.SetActive(false);
        int count = 0;
        foreach (var item in itemArray)
        {
            var itemData = ItemFactory.Instance.GetItemData(item.Key);
            var num = item.Value;
            if (itemData != null)
                newResultItemArray.Add(itemData, num);
            GameObject itemObj = Instantiate(ItemCell) as GameObject;
            itemObj.SetActive(true);
            itemObj.transform.parent = ItemCell.transform.parent;
            itemObj.transform.localScale = ItemCell.transform.localScale;
            itemObj.transform.localPosition = new Vector3(width * ++count, 0, 0);
            RewardData data = itemObj.GetComponent<RewardData>();
            data.SetData(LBStype.Item, itemData.m_Id, item.Value);
            Util.getChildren(itemObj, "Name", 1).GetComponent<UILabel>().text = Language.Lang(itemData.m_NameId);
        }
    }
    /// <summary>
    /// 请求领取胜利领取按钮
    /// </summary>
    public void OnClick_Request()
    {
        // GAR_Ok sends the request matching the stage kind and closes the panel; GAR_Geted and
        // GAR_CantGet only close it; any other state does nothing.
        switch (mtype)
        {
            case rpc.GetAwardResult.GAR_Ok:
                switch (mType)
                {
                    case MType.Chapter:
                        NewresultManager.Instance.RequestChapterPassAward(mId);
                        UIManager.Instance.ClosePanel(ePanelType.NewresultPanel);
                        break;
                    case MType.wujing:
                        // The wujing request also sends the award level stored for this id in the
                        // account's mMysteriousNewresultCustoms.
                        NewresultManager.Instance.RequestWujingPassAward(mId, Account.instance.mMysteriousNewresultCustoms[mId].nAwardLevel);
                        UIManager.Instance.ClosePanel(ePanelType.NewresultPanel);
                        break;
                }
                break;
            case rpc.GetAwardResult.GAR_Geted:
            case rpc.GetAwardResult.GAR_CantGet:
                UIManager.Instance.ClosePanel(ePanelType.NewresultPanel);
                break;
        }
    }

    public override void Close()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }

    /// <summary>
    /// For GAR_Ok a background tap does nothing, so an unclaimed award can only leave through the
    /// claim button.
    /// </summary>
    public void OnclickClosePanel(GameObject go)
    {
        switch (mtype)
        {
            case rpc.GetAwardResult.GAR_Ok:
                break;
            case rpc.GetAwardResult.GAR_Geted:
            case rpc.GetAwardResult.GAR_CantGet:
                UIManager.Instance.ClosePanel(ePanelType.NewresultPanel);
                break;
        }
    }


}

/// <summary>
/// Debug panel that sends the typed line to the server as an rpc.GmCommond.
/// </summary>
public class PanelGM : ViewPanel
{
    public UILabel LabelInput = null;
    public UILabel LabelContext = null;

    public void OnSubmit()
    {
        // Empty input sends nothing.
        if (LabelInput.text == string.Empty)
        {
            return;
        }

        rpc.GmCommond gmComm = new rpc.GmCommond();

        gmComm.cmd = LabelInput.text;

        string[] split = gmComm.cmd.Split(' ');
        // Only the first space-separated word is checked, lowercased, so addPet or ADDPET also
        // match.
        string ary = split[0].ToLower();
        if (ary.Equals("addpet"))
        {
            // 现在如果 拉起宠物 强制显示宠物模型  ;
            SyviZo.PartnerShowManager.Instance.forceShow = 1;
        }

        CydaVik.UnityNetWork.instance.SendRPC<rpc.GmCommond>(gmComm);

    }

    public void OnClose()
    {
        // 关闭GM 面板 
        UIManager.Instance.ClosePanel(ePanelType.Panel_GM);

        // GM测试  打开竞技场界面后，关闭GM测试界面时，恢复对角色的观察界面;
        ArenaPanel arenaPanel = UIManager.Instance.GetPanel(ePanelType.ArenaPanel) as ArenaPanel;

        if(arenaPanel != null)
        {       
            arenaPanel.Camera_Role.SetActive(true);
        }
    }
}
