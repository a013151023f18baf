/*
 * Shows one point of a star chart: an open or closed sprite, a "new" marker on the next point to
 * activate, an effect for the chart level, and its attribute bonuses. Init sets the index and
 * refreshes. OnEnable subscribes to StarZhen's activation event and refreshes, and each activation
 * in the same graph and level refreshes again. OnClickActivate accepts only the first unactivated
 * point and asks for confirmation with the costs. ActivateStarPoint then checks three currencies,
 * plays the effect and sends the request; the display changes only when the server's reply raises
 * the event.
 */
using UnityEngine;
using CydaVik;
using rpc;

public class Star : MonoBehaviour
{
    public GameObject effects;
    public GameObject iconNew;

    public UILabel attributeDscLabel;

    public UISprite openSprite;
    public UISprite closeSprite;

    public GameObject activateEff;

    bool m_ActiveState;
    sStarIndex m_StarIndex;    
    public sStarIndex starIndex
    {
        get
        {
            return m_StarIndex;
        }
    }

    /// <summary>
    /// Start delay for the scale tween in PlayAnim; StarGraph sets it from the point's order.
    /// </summary>
    float m_DelayAnim;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {
        // The event is reached through the type, so the handler is removed in OnDisable; otherwise
        // a disabled or destroyed star would keep receiving messages.
        StarZhen.onRecvActivateStarPoint += OnRecvActivateStarPoint;

        // When the star is created by AddChild, OnEnable runs before Init with the default index;
        // Init then refreshes again.
        Refresh();
    }

    void OnDisable()
    {
        StarZhen.onRecvActivateStarPoint -= OnRecvActivateStarPoint;
        activateEff.SetActive(false);
    }

    /// <summary>
    /// 重置显示
    /// </summary>
    void Set(bool state)
    {
        // An activated star shows the open sprite and turns its collider off, so it cannot be
        // clicked again. An inactive star shows the closed sprite and can be clicked.
        if (state)
        {
            NGUITools.SetActive(closeSprite.gameObject, false);
            NGUITools.SetActive(openSprite.gameObject, true);
            GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            NGUITools.SetActive(closeSprite.gameObject, true);
            NGUITools.SetActive(openSprite.gameObject, false);
            GetComponent<BoxCollider>().enabled = true;
        }

        m_ActiveState = state;
    }

    void OnRecvActivateStarPoint(S2C_ActivateStarPoint msg)
    {
        // Any activation in the same graph and level refreshes this star, because it can move the
        // "new" marker even when this point was not the one activated.
        sStarIndex starIndex = StarZhen.Id2StarIndex(msg.starId);
        if (starIndex.starGraphLevel.starGraph != m_StarIndex.starGraphLevel.starGraph || starIndex.starGraphLevel.starLevel != m_StarIndex.starGraphLevel.starLevel)
        {
            return;
        }

        Refresh();
    }

    void Refresh()
    {
        StarPointData dat = StarZhen.Instance.GetStarPointData(m_StarIndex);
        if (dat == null)
        {
            return;
        }

        // Every effect child is hidden first, then at most one is turned back on below.
        Transform effectsTransform = effects.transform;
        for (int i = 0, count = effectsTransform.childCount; i < count; i++)
        {
            Transform child = effectsTransform.GetChild(i);
            child.gameObject.SetActive(false);
        }

        int starId = StarZhen.StarIndex2Id(m_StarIndex);
        if(starId == StarZhen.Instance.GetFirstUnActivateStarPoint(m_StarIndex.starGraphLevel))
        {
            iconNew.SetActive(true);
        }
        else
        {
            iconNew.SetActive(false);
        }
        if (StarZhen.Instance.IsStarPointActivate(m_StarIndex) == true)
        {
            Set(true);
            // The effect child is picked by starLevel - 1, so level 1 uses child 0; there must be
            // at least as many effect children as levels.
            Transform transform = effectsTransform.GetChild(m_StarIndex.starGraphLevel.starLevel - 1);
            transform.gameObject.SetActive(true);
        }
        else
        {
            Set(false);
        }

        string attributeDsc = string.Empty;

        // The type and value lists are read in parallel by index. Fight capacity is left out, and
        // every other attribute adds one line of text.
        for (int i = 0; i < dat.starProperty.PropertyTypeList.Count; ++i)
        {
            AttrType at = dat.starProperty.PropertyTypeList[i];
            float value = dat.starProperty.PropertyValueList[i];

            if (at == AttrType.AT_FightCapacity)
            {
                continue;
            }

            attributeDsc += Equip.GetSuiText(at) + " +" + MyTools.Fmt(value, 2) + Equip.GetPercent(at) + "\n";
        }

        attributeDscLabel.text = attributeDsc;

        
    }

    public void OnClickActivate()
    {
        int starId = StarZhen.StarIndex2Id(m_StarIndex);
        // Only the first unactivated point of this graph level may be activated; any other point
        // shows a popup and stops.
        if (starId != StarZhen.Instance.GetFirstUnActivateStarPoint(m_StarIndex.starGraphLevel))
        {
            MsgManager.Instance.ShowPopMsg(1000000667);
            return;
        }

        StarPointData dat = StarZhen.Instance.GetStarPointData(m_StarIndex);
        if (dat == null)
        {
            return;
        }
        string costTypeName1 = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarChen);
        string costTypeName3 = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_Gold);

        // The confirmation lists costs 1 and 3 (star currency and gold). Cost 2 is checked later
        // in ActivateStarPoint. ActivateStarPoint runs when the box is confirmed.
        MsgBox.Show(Language.Lang(1000000692, costTypeName1, dat.activateCost1, costTypeName3, dat.activateCost3), MsgBox.Null, ActivateStarPoint);
    }

    void ActivateStarPoint(string param)
    {
        StarPointData dat = StarZhen.Instance.GetStarPointData(m_StarIndex);
        if (dat == null)
        {
            return;
        }

        // The three balances are checked in order against costs 1, 2 and 3, and the first
        // shortfall shows the message and stops.
        if (Account.instance.mStarChen < dat.activateCost1)
        {
            string typeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarChen); 

            MsgBox.Show(Language.Lang(1000000670), MsgBox.Null);
            return;
        }
        if (Account.instance.mStarDebris < dat.activateCost2)
        {
            string typeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_StarDebris);

            MsgBox.Show(Language.Lang(1000000670), MsgBox.Null);
            return;
        }
        if (Account.instance.mMoney < dat.activateCost3)
        {
            string typeName = ShopManager.Instance.GetCurrencyTypeName(CurrencyType.CT_Gold);

            MsgBox.Show(Language.Lang(1000000670), MsgBox.Null);
            return;
        }

        // Switching the effect off and then on restarts it if it was already playing.
        activateEff.SetActive(false);
        activateEff.SetActive(true);
        int starId = StarZhen.StarIndex2Id(m_StarIndex);

        C2S_ActivateStarPoint msg = new C2S_ActivateStarPoint();
        msg.starId = starId;

        // Nothing is changed locally; the star refreshes when the server's S2C_ActivateStarPoint
        // raises the event.
        UnityNetWork.instance.SendRPC<C2S_ActivateStarPoint>(msg);
    }

    public void Init(sStarIndex index, float delayAnim)
    {        
        m_StarIndex = index;
        m_DelayAnim = delayAnim;
        Refresh();
    }

    public void PlayAnim()
    {
        // After Set runs, exactly one of the two sprites is active, and its TweenScale is the one
        // replayed with this star's delay.
        TweenScale tweenScale = null;
        if (openSprite.gameObject.activeSelf)
        {
            tweenScale = openSprite.GetComponent<TweenScale>();
        }
        if (closeSprite.gameObject.activeSelf)
        {
            tweenScale = closeSprite.GetComponent<TweenScale>();
        }

        tweenScale.delay = m_DelayAnim;
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
    }
}
