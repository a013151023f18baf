/*
 * Fills one partner cell of the UI, for the player's main role or a pet, from a PartnerData:
 * labels for intimacy, job, level with name and strengthen count, and state, plus quality and
 * function icons, a job property texture, a pet highlight and an optional actor model. setData
 * stores the data, paints everything and rebuilds the actor; refreshData repaints from the stored
 * m_PtData and leaves the actor alone, so setData must run first. setState writes the state it
 * shows back into m_PtData. Clicks on btnRole go to a callback set through setClickEvent, and
 * double clicks are gated by switchDoubleClick.
 */
using UnityEngine;
using System;
using rpc;

public class Partnerinfo : MonoBehaviour {

    public UILabel m_Intimacy;           // 亲密度
    public UILabel m_job;                // 职业
    public UILabel m_name;               // 名字+等级    
    public UILabel m_strength;           // 强化
    public UILabel m_qulity;             // 品质    
    public UILabel m_sFunction;          // 功能
    public UILabel m_State;

    public UISprite m_qualityIcon;       // 品质Icon
    public UISprite m_sFunctionIcon;     // 功能Icon

    public PartnerData m_PtData;
    public GameObject m_nameobj;
    public GameObject mPlayer;

    public UIEventListener btnRole;

    public UITexture m_MainProperty;

    public GameObject m_qulityEffect;
    public Game2D.Actor _actor;

    // 展示role的点击事件
    private UIEventListener.VoidDelegate clickCallback;
    /// <summary>
    /// Starts true; when false, RoleDoubleClick returns before any panel lookup.
    /// </summary>
    private bool doubleClickFlag = true;

    /// <summary>
    /// Handlers are hooked once here, so btnRole must be assigned before the component wakes; with
    /// no btnRole, neither clicks nor double clicks reach this script.
    /// </summary>
    private void Awake()
    {
        if(btnRole != null)
        {
            btnRole.onDoubleClick += RoleDoubleClick;
            btnRole.onClick += onClickEvent;
        }
    }


    /// <summary>
    /// Does nothing until setClickEvent has supplied a callback.
    /// </summary>
    private void onClickEvent(GameObject obj)
    {
        if(clickCallback != null)
        {
            clickCallback(obj);
        }

    }


    /// <summary>
    /// Replaces any earlier callback rather than adding to it; passing null stops click forwarding.
    /// </summary>
    public void setClickEvent(UIEventListener.VoidDelegate callback)
    {
        clickCallback = callback;
    }
    

    private void RoleDoubleClick(GameObject obj)
    {
        // The flag is set through switchDoubleClick.
        if(!doubleClickFlag)
        {
            return;
        }
        PartnerComb pc = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;

        if(pc != null)
        {
            // 合成界面已经吸入过宠物
            if (pc.hasHid)
            {
            }
        }
    }


    /// <summary>
    /// Sets the doubleClickFlag gate checked at the start of RoleDoubleClick.
    /// </summary>
    public void switchDoubleClick(bool flag)
    {
        doubleClickFlag = flag;
    }

    /// <summary>
    /// Repaints every label and icon from m_PtData, which setData must already have set; the actor
    /// model is not touched, and the name comes straight from m_PtData.m_name even for pets, where
    /// setData uses the colleague's localized name instead.
    /// </summary>
    public void refreshData()
    {
        ///  亲密度
        m_Intimacy.text = String.Format(Language.Lang(1510012) + "{0}", m_PtData.m_Intimacy);

        /// 职业
        if (ConstantManager.Instance.mJobName.ContainsKey(m_PtData.m_job))
        {
            m_job.text = ConstantManager.Instance.mColorDict[7] + ConstantManager.Instance.mJobName[m_PtData.m_job] + "[-]";
        }
        else
        {
            // Jobs missing from mJobName fall back to the ERJ_Unknown entry, so that key must
            // exist or the lookup throws KeyNotFoundException.
            m_job.text = ConstantManager.Instance.mColorDict[7] + ConstantManager.Instance.mJobName[ERoleJob.ERJ_Unknown] + "[-]";
        }

        /// 名字+等级
        String name = String.Empty;
        name = m_PtData.m_name;

        /// 强化
        if (m_PtData.m_RoleType == ERoleType.ERT_MainRole)
        {
            // The main role shows no intimacy: the label is blanked and the strengthen label moves
            // into its position.
            m_Intimacy.text = String.Empty;
            m_strength.gameObject.transform.localPosition = m_Intimacy.gameObject.transform.localPosition;
            // Used only for strengthenLimit, which is read whenever m_StrengthenTime is positive,
            // so the lookup must find a row for that quality, level and job.
            PlayerData data = PlayerDataManager.Instance.GetPlayerData(m_PtData.m_qulity, m_PtData.m_level, m_PtData.m_job);
            // Example at level 30 with name Hero and limit 10: strengthen 0 gives 30.Hero, 3 gives
            // 30.Hero +3, and 10 or more gives 30.Hero +MAX, each prefixed with the mColorDict
            // entry for the quality and closed with the NGUI [-] tag.
            if (m_PtData.m_StrengthenTime <= 0)
            {
                m_name.text = ConstantManager.Instance.mColorDict[m_PtData.m_qulity] + String.Format("{0}.{1}", m_PtData.m_level, name) + "[-]";
                m_strength.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720); 
            }
            // 不到上限
            else if (m_PtData.m_StrengthenTime < data.strengthenLimit)
            {
                m_name.text = ConstantManager.Instance.mColorDict[m_PtData.m_qulity] + String.Format("{0}.{1} +{2}", m_PtData.m_level, name, m_PtData.m_StrengthenTime) + "[-]";
                m_strength.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720);
            }
            else
            {
                m_name.text = ConstantManager.Instance.mColorDict[m_PtData.m_qulity] + String.Format("{0}.{1} +MAX", m_PtData.m_level, name) + "[-]";
                m_strength.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720);
            }
        }
        else
        {
            // Pets take the limit from the pet table by role id and level, and show no strengthen
            // text.
            PetData data = PetCache.instance.GetPetData(m_PtData.m_RoleID, m_PtData.m_level);
            if (m_PtData.m_StrengthenTime <= 0)
            {
                m_name.text = ConstantManager.Instance.mColorDict[m_PtData.m_qulity] + String.Format("{0}.{1}", m_PtData.m_level, name) + "[-]";
                m_strength.text = String.Empty;
            }
            // 不到上限
            else if (m_PtData.m_StrengthenTime < data.strengthenLimit)
            {
                m_name.text = ConstantManager.Instance.mColorDict[m_PtData.m_qulity] + String.Format("{0}.{1} +{2}", m_PtData.m_level, name, m_PtData.m_StrengthenTime) + "[-]";
                m_strength.text = String.Empty;
            }
            else
            {
                m_name.text = ConstantManager.Instance.mColorDict[m_PtData.m_qulity] + String.Format("{0}.{1} +MAX", m_PtData.m_level, name) + "[-]";
                m_strength.text = String.Empty;
            }
        }

        /// 品质
        m_qulity.text = String.Empty;
        /// 功能
        m_sFunction.text = String.Empty;

        // May change m_PtData.m_PState and m_inFormation as well as the label; see setState.
        setState(m_PtData.m_PState);

        /// 品质Icon
        m_qualityIcon.spriteName = ConstantManager.Instance.mQulityIcon[m_PtData.m_qulity];

        /// 功能Icon
        m_sFunctionIcon.spriteName = ConstantManager.Instance.mFunctionIcon[m_PtData.m_sFunction];

        // The texture name comes from the job's role property and is loaded synchronously from the
        // Texture/ folder on every repaint.
        string name1 = UIItem.GetPropertyResourceName(Role.GetRoleProperty(m_PtData.m_job));
        // 技能加成图标
        if (m_MainProperty != null)
        {
            m_MainProperty.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + name1) as Texture;
        }

        // 吸入品质特效
        if (m_qulityEffect != null)
        {
            // 宠物才有激活光效
            m_qulityEffect.SetActive(PetCache.instance.IsHeroPet(m_PtData.m_RoleID));
        }

    }

    /// <summary>
    /// With createModelFlag false, any existing actor is still destroyed but no new one is made,
    /// leaving the cell without a model until ShowActor or FlashActor(true) runs.
    /// </summary>
    public void setData(PartnerData data, bool createModelFlag = true)
    {
        m_PtData = data;

        ///  亲密度
        m_Intimacy.text = String.Format(Language.Lang(1510012) + "{0}", data.m_Intimacy);

        /// 职业
        if (ConstantManager.Instance.mJobName.ContainsKey(data.m_job))
        {
            m_job.text = ConstantManager.Instance.mColorDict[7] + ConstantManager.Instance.mJobName[data.m_job] + "[-]";
        }
        else
        {
            m_job.text = ConstantManager.Instance.mColorDict[7] + ConstantManager.Instance.mJobName[ERoleJob.ERJ_Unknown] + "[-]";
        }

        /// 名字+等级
        String name = String.Empty;
        // A pet's name is the localized name of the colleague with the same role id; if no
        // colleague is found, the name stays empty and the label reads like 30. with nothing after
        // the dot.
        if (data.m_RoleType == ERoleType.ERT_MainRole)
        {
            name = data.m_name;
        }
        else
        {
            // 从同事获取
            Colleague colleague = ColleagueManager.Instance.GetColleagueById(data.m_RoleID);
            if (null != colleague)
            {
                name = Language.Lang(colleague.Name);
            }
        }

        /// 强化
        if (m_PtData.m_RoleType == ERoleType.ERT_MainRole)
        {
            m_Intimacy.text = String.Empty;
            m_strength.gameObject.transform.localPosition = m_Intimacy.gameObject.transform.localPosition;
            PlayerData data1 = PlayerDataManager.Instance.GetPlayerData(m_PtData.m_qulity, m_PtData.m_level, m_PtData.m_job);
            if (data.m_StrengthenTime <= 0)
            {
                m_name.text = ConstantManager.Instance.mColorDict[data.m_qulity] + String.Format("{0}.{1}", data.m_level, name) + "[-]";
                m_strength.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720);
            }
            // 不到上限
            else if (data.m_StrengthenTime < data1.strengthenLimit)
            {
                m_name.text = ConstantManager.Instance.mColorDict[data.m_qulity] + String.Format("{0}.{1} +{2}", data.m_level, name, data.m_StrengthenTime) + "[-]";
                m_strength.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720);
            }
            else
            {
                m_name.text = ConstantManager.Instance.mColorDict[data.m_qulity] + String.Format("{0}.{1} +MAX", data.m_level, name) + "[-]";
                m_strength.text = ConstantManager.Instance.mColorDict[7] + Language.Lang(1570720);
            }
        }
        else
        {
            PetData data1 = PetCache.instance.GetPetData(data.m_RoleID, data.m_level);
            if (data.m_StrengthenTime <= 0)
            {
                m_name.text = ConstantManager.Instance.mColorDict[data.m_qulity] + String.Format("{0}.{1}", data.m_level, name) + "[-]";
                m_strength.text = String.Empty;
            }
            // 不到上限
            else if (data.m_StrengthenTime < data1.strengthenLimit)
            {
                m_name.text = ConstantManager.Instance.mColorDict[data.m_qulity] + String.Format("{0}.{1} +{2}", data.m_level, name, data.m_StrengthenTime) + "[-]";
                m_strength.text = String.Empty;
            }
            else
            {
                m_name.text = ConstantManager.Instance.mColorDict[data.m_qulity] + String.Format("{0}.{1} +MAX", data.m_level, name) + "[-]";
                m_strength.text = String.Empty;
            }

        }

        /// 品质
        m_qulity.text = String.Empty;
        /// 功能
        m_sFunction.text = String.Empty;

        setState(data.m_PState);

        /// 品质Icon
        m_qualityIcon.spriteName = ConstantManager.Instance.mQulityIcon[data.m_qulity];

        /// 功能Icon
        m_sFunctionIcon.spriteName = ConstantManager.Instance.mFunctionIcon[data.m_sFunction];

        // The previous model is destroyed before a new one may be built, so refreshing a cell does
        // not stack models under it.
        if (_actor != null)
        {
            GameObject.Destroy(_actor.gameObject);
        }

        if (createModelFlag)
        {
            ShowActor();
        }

        string name1 = UIItem.GetPropertyResourceName(Role.GetRoleProperty(m_PtData.m_job));
        // 技能加成图标
        if (m_MainProperty != null)
        {
            m_MainProperty.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + name1) as Texture;
        }

        // 吸入品质特效
        if (m_qulityEffect != null)
        {
            // 宠物才有激活光效
            m_qulityEffect.SetActive(PetCache.instance.IsHeroPet(m_PtData.m_RoleID));
        }
    }

    /// <summary>
    /// Builds the model for m_PtData under this GameObject and stores it in _actor without removing
    /// an earlier one; setData destroys first and FlashActor checks _actor before calling.
    /// </summary>
    public void ShowActor()
    {
        // show actor
        Game2D.ActorVo actorVo = new Game2D.ActorVo();
        // Role id 0 marks the player's own role: the model id is the job value, and index and
        // clothing come from the account's main role so the outfit matches; other partners use
        // their role id and m_ID.
        if (m_PtData.m_RoleID == 0) //本人角色
        {
            actorVo.id = (int)(m_PtData.m_job);
            actorVo.job = m_PtData.m_job;
            actorVo.index = Account.instance.mPlayer.getMainRole().mIndex;
            actorVo.SetClothing(Account.instance.mPlayer.getMainRole().actorVo);
        }
        else
        {
            actorVo.id = m_PtData.m_RoleID;
            actorVo.index = m_PtData.m_ID;
        }

        // Every model faces left with zero rotation; the two trailing flags are passed to
        // CreateActorUI unchanged.
        actorVo.isLeft = true;
        actorVo.level = m_PtData.m_level;
        Vector3 papaAngle = Vector3.zero;
        _actor = Game2D.SceneController.instance.CreateActorUI(actorVo, this.gameObject, papaAngle, true, false);
    }

    // 根据标志刷新模型展示
    public void FlashActor(bool bShow)
    {
        // false destroys the model if there is one; true creates one only when _actor compares
        // equal to null, so an existing model is kept.
        if (!bShow)
        {
            if (_actor != null)
            {
                GameObject.Destroy(_actor.gameObject);
            }
        }
        else
        {
            if (_actor == null)
            {
                ShowActor();
            }
        }
    }

    public void setState(PartnerState state)
    {
        // The partner whose m_ID equals the account's reinforcement display position always shows
        // as reinforcement, whatever state was passed in.
        int reinforcementPetIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        if (reinforcementPetIndex == m_PtData.m_ID)
        {
            state = PartnerState.PTS_Reinforcement;
        }

        // Each case sets the label and also writes m_PState and m_inFormation back into m_PtData;
        // a state not listed changes nothing.
        switch (state)
        {
            case PartnerState.PTS_InFormation:
                m_State.text = Language.Lang(1510013);
                m_State.effectColor = Color.black;
                m_State.effectStyle = UILabel.Effect.Shadow;
                m_PtData.m_PState = PartnerState.PTS_InFormation;
                m_PtData.m_inFormation = true;
                break;
            case PartnerState.PTS_Master:
                m_State.text = "";
                m_State.effectColor = Color.red;
                m_State.effectStyle = UILabel.Effect.Shadow;
                m_PtData.m_PState = PartnerState.PTS_Master;
                m_PtData.m_inFormation = false;
                break;
            case PartnerState.PTS_New:
                m_State.text = Language.Lang(1510014);
                m_State.effectColor = Color.black;
                m_State.effectStyle = UILabel.Effect.Shadow;
                m_PtData.m_PState = PartnerState.PTS_New;
                m_PtData.m_inFormation = false;
                break;
            case PartnerState.PTS_Unknown:
                // Unknown is resolved by intimacy: exactly the configured maximum is shown and
                // stored as Master, any other value as NO.
                if (m_PtData.m_Intimacy == GlobalConfig.Instance.maxPetIntimacy)
                {
                    m_State.text = "";
                    m_State.effectColor = Color.red;
                    m_State.effectStyle = UILabel.Effect.Shadow;
                    m_PtData.m_PState = PartnerState.PTS_Master;
                    m_PtData.m_inFormation = false;
                }
                else
                {
                    m_State.text = "";
                    m_PtData.m_PState = PartnerState.PTS_NO;
                    m_PtData.m_inFormation = false;
                }
                break;
            case PartnerState.PTS_NO:
                m_State.text = "";
                m_PtData.m_PState = PartnerState.PTS_NO;
                m_PtData.m_inFormation = false;
                break;
            // m_PState is not written here, so the stored state keeps its previous value, and the
            // label keeps its previous effect color and style.
            case PartnerState.PTS_Reinforcement:
                m_State.text = Language.Lang(1570144);
                m_PtData.m_inFormation = false;
                break;
        }



    }



}
