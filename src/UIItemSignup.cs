/*
 * One cell of the sign-in grid. init looks up the cell's SignupData and picks one of three states:
 * claimed, claimable today or not claimable. It draws icon, name and claimed mark, labels a VIP
 * double-reward level and auto-clicks itself 0.1 seconds later when claimable. OnClick_SignupItem
 * sends the claim, warning first when a bag item meets a full bag or a currency is at its cap;
 * other cells open item tips instead. showCheckIcon marks the cell and plays its tween, and
 * TweenEnd calls the panel's callback.
 */
using UnityEngine;
using rpc;

public class UIItemSignup : MonoBehaviour
{
    public UITexture signupDataIcon;
    public UISprite signupDataQualityBg;
    public UILabel signupDataName;
    public UISprite iconChecked;
    public TweenScale ts;
    public UILabel doubleLabel;
    private SignupData _signupData;
    private rpc.SignInItem _signItem;
    private SignupCallback signupCallback;
    private SignupStateEnum signupState;

    public SignupData SignupData
    {
        get { return _signupData; }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public static GameObject New()
    {
        // Returns the GameObject from UIManager's loader; SignupPanel.init parents, positions and
        // scales it.
        return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "UIItemSignup");
    }

    public void init(rpc.SignInItem siItem, int curDay, SignupCallback callback)
    {
        this.signupCallback = callback;
        _signItem = siItem;
        _signupData = SignupManager.Instance.getSignupDataById(siItem.mId);

        // Claimed takes precedence, so a claimed item for the current day stays Checked.
        if (_signItem.mIsGet)
        {
            signupState = SignupStateEnum.Checked;
        }
        else if (_signItem.mDay == curDay)
        {
            signupState = SignupStateEnum.CanCheck;
        }
        else
        {
            signupState = SignupStateEnum.NotCheck;
        }

        // A SignupData must exist for siItem.mId, because the lines below dereference it at once.
        signupDataQualityBg.spriteName = _signupData.QualityAsset;
        signupDataIcon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + _signupData.ItemData.m_AssetName) as Texture;
        signupDataName.text = Language.Lang(_signupData.ItemData.m_NameId);

        iconChecked.gameObject.SetActive(_signItem.mIsGet);

        // A claimable cell starts its own claim 0.1 seconds later without a tap.
        if (signupState == SignupStateEnum.CanCheck)
            this.Invoke("OnClick_SignupItem", 0.1f);

        VipData[] allVipData = VipConfig.Instance.GetAllVipData();
        // Labels the first VIP level in config order whose list holds this day; the badge is only
        // ever switched on here.
        for (int i = 0; i != allVipData.Length; ++i)
        {
            VipData v = allVipData[i];
            if (v.signInDoubleGiftDays.Contains(_signItem.mDay))
            {
                doubleLabel.transform.parent.gameObject.SetActive(true);
                doubleLabel.text = "V" + v.level + Language.Lang(1570885);
                break;
            }
        }
    }

    public void OnClick_SignupItem()
    {
        if (signupState == SignupStateEnum.CanCheck)
        {
            // Item types from Material to Equip inclusive go to the bag. A full bag shows a warning,
            // but the player can still continue.
            if (_signupData.ItemData.m_ItemType >= eItemType.Material && _signupData.ItemData.m_ItemType <= eItemType.Equip
                && BagManager.Instance.SortItemList.Count >= BagManager.Instance.CellCount)
            {
                // Confirming through Delegate_ContinueSignIn still sends the claim.
                MsgBox.Show(1570431, MsgBox.Null, Delegate_ContinueSignIn);
            }
            else if (_signupData.ItemData.m_ItemType == eItemType.Currency)
            {
                string hasMaxResult = string.Empty;
                // An id of at least three digits is required; for example, id 1021234 gives
                // resType 102.
                eFunctionType resType = (eFunctionType)int.Parse(_signupData.ItemData.m_Id.ToString().Substring(0, 3));//前三位是资源类型
                //金币
                if (resType == eFunctionType.Gold)
                {
                    if (Account.instance.mMoney >= Account.instance.mMoneyMax)
                        hasMaxResult = Language.Lang(1570156);
                }
                //宝石
                else if (resType == eFunctionType.Gem)
                {
                    if (Account.instance.mGoldMoney >= Account.instance.mGoldMoneyMax)
                        hasMaxResult = Language.Lang(1570157);
                }
                //挑战卷
                else if (resType == eFunctionType.ChallengeTicket)
                {
                    if (Account.instance.mChallengeTicket >= GlobalConfig.Instance.maxChallengeTicket)
                        hasMaxResult = Language.Lang(1570159);
                }
                //体力
                else if (resType == eFunctionType.Mobility)
                {
                    if (Account.instance.mVitality >= GlobalConfig.Instance.maxVitality)
                        hasMaxResult = Language.Lang(1570158);
                }
                //友情
                else if (resType == eFunctionType.FriendShip)
                {
                    if (Account.instance.mFriendShip >= GlobalConfig.Instance.maxFriendShip)
                        hasMaxResult = Language.Lang(1570160);
                }
                //荣誉
                else if (resType == eFunctionType.HonorPoint)
                {
                    if (Account.instance.mHonorPoint >= Account.instance.mHonorPointMax)
                        hasMaxResult = Language.Lang(1570161);
                }
                // Any capped currency shows a confirm box with the reason text, and continuing
                // still claims; resource types not checked above never block.
                if (hasMaxResult == string.Empty)
                    SignupProtocolManager.Instance.SignIn(_signupData.Id);
                else
                    MsgBox.Show(1570441, MsgBox.Null, Delegate_ContinueSignIn, hasMaxResult);
            }
            else
            {
                SignupProtocolManager.Instance.SignIn(_signupData.Id);
            }
        }

        // The claim path never changes signupState, so this acts as the else branch: only
        // non-claimable cells open the item tips.
        if (signupState != SignupStateEnum.CanCheck)
        {
            IconTipsPanel.ShowPanel(1, _signItem.mItemId, 1);
        }
    }

    public void showCheckIcon()
    {
        // Once Checked, a later tap opens item tips instead of claiming again.
        signupState = SignupStateEnum.Checked;
        iconChecked.gameObject.SetActive(true);
        ts.PlayForward();
    }

    private void Delegate_GotoBagPanel(string result)
    {
        RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole,
            Account.instance.mPlayer.getMainRole(),
            ePanelType.SignupPanel,
            0);
        UIManager.Instance.ClosePanel(ePanelType.SignupPanel);
    }

    private void Delegate_ContinueSignIn(string result)
    {
        // Sends the claim after the player goes past a full-bag or capped-currency warning.
        SignupProtocolManager.Instance.SignIn(_signupData.Id);
    }

    public void TweenEnd()
    {
        // Null until init runs; SignupPanel passes its SignupCallback here.
        if (signupCallback != null)
        {
            signupCallback();
        }
    }
}
