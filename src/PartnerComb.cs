/*
 * Drives a two-slot pet panel that either strengthens one pet by consuming another or combines two
 * pets, depending on GameClient.instance.mPartnerType. Open puts the selected role in slot 1, and
 * each later addModifPartnerHead call fills, replaces or clears slot 2. When slot 2 is filled,
 * displayLabel checks the pair locally and then sends a PetCall request, whose reply is shown by
 * displayUI or displayCompUI. The resulting verdict is kept in m_ECombinePet or
 * m_EStrenthenPetTips, and Comb_Click reads it to either show a message or send the request. After
 * an effect, Update waits for duration, hides the panel, and arms TCFinished to show the result.
 */
using UnityEngine;
using rpc;
using UnityEngine.UI;
using SyviZo;

public class PartnerComb : ViewPanel
{
    // Use this for initialization
	void Start ()
    {
        // Both handlers receive the clicked GameObject, which neither of them uses.
        btnBack.onClick += this.Back_Click;
        btnComb.onClick += this.Comb_Click;
	}
	
	// Update is called once per frame
	void Update () {

        // isplayeffect lives on GameClient. While it is set, time gathers frame time until it
        // reaches duration (1.5 s, about 90 frames at 60 fps). The panel then tweens out, and the
        // flag and timer are cleared, so this runs once per effect. If mPartnerType is neither
        // Strengthen nor Combine, time does not advance and the flag stays set.
        if (GameClient.instance.isplayeffect)
        {
            if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
            {
                time += Time.deltaTime;
                if (time >= duration)
                {
                    Tweens(false);
                    // TCFinished checks showResult, so a result is shown only after this
                    // effect-driven hide and not after the hide that Back_Click starts.
                    showResult = true;
                    GameClient.instance.isplayeffect = false;
                    time = 0;
                }
            }
            else if (GameClient.instance.mPartnerType == PartnerType.Combine)
            {
                time += Time.deltaTime;
                if (time >= duration)
                {
                    Tweens(false);
                    showResult = true;
                    GameClient.instance.isplayeffect = false;
                    time = 0;
                }
            }
        }
	}

    #region base methord
    
    public UIEventListener btnBack;
    public UIEventListener btnComb;
    public GameObject m_parent;

    /// <summary>
    /// roleIdx1 is the target pet (its strengthen limit is the one checked) and roleIdx2 is the
    /// second pet. Awake and Back_Click set both to -1 for an empty slot.
    /// </summary>
    public int roleIdx1;
    public int roleIdx2;
    //成长率
    public UILabel m_AccumulateRate;

    //增加的成长率
    public UILabel m_AddAccumulateRate;

    //成功率
    public UILabel m_BaseSuccessRate;

    //消耗的金钱
    public UILabel m_Money;

    //强化增加的金钱
    public UILabel m_StrengthenAdd;

    //合成消耗的钱
    public UILabel m_CompMoneyValue;

    //合成成功率
    public UILabel m_CompSuccessRate;
    
    public UILabel m_Combine;

    //请选择灵宠
    public UILabel m_petlabel;

    public GameObject page0;

    public GameObject page1;

    //头像   
    public PartnerHead Partnerhead1;

    public PartnerHead Partnerhead2;

    public UISprite PartnerheadBack;

    //提示符号   
    public UISprite m_BgPlus;

    public UISprite m_BgArrow;

    //tween

    public TweenPosition TP;

    public TweenColor TC;

    /// <summary>
    /// Seconds elapsed in the current effect; reset to 0 once it reaches duration.
    /// </summary>
    private float time;

    public bool showResult;

    /// <summary>
    /// Raw server value kept unformatted next to the percentage text built in displayUI.
    /// </summary>
    public int mAccumulateRate;

    public void GetStrengthenPetInfo()
    {
        PetCall.Instance.GetStrengthenPetInfo(this.roleIdx1, this.roleIdx2);
    }

    public void GetCombinePetInfo()
    {
        PetCall.Instance.GetCombinePetInfo(this.roleIdx1, this.roleIdx2);
    }

    public void displayUI(StrengthenPetInfo Info)
    {
        // Rates arrive as whole percents and P0 multiplies by 100, so they are divided by 100
        // first. A value of 35 becomes 0.35f and prints as 35%.
        m_AccumulateRate.text = string.Format(Language.Lang(1510016) + "{0:P0}", Info.mAccumulateRate / 100f);
        mAccumulateRate = Info.mAccumulateRate;
        m_AddAccumulateRate.text = string.Format(Language.Lang(1510017) + "{0:P0}", Info.mAddAccumulateRate / 100f);
        m_BaseSuccessRate.text = string.Format(Language.Lang(1510018) + "{0:P0}", Info.mBaseSuccessRate / 100.0f);
        m_Money.text = string.Format(Language.Lang(1510019) + "{0}", Info.mMoney);
        m_StrengthenAdd.text = string.Format(Language.Lang(1510020) + "{0:P0}", Info.mStrengthenAdd / 100f);
        // Cached so UpdataBtn can compare the cost against the player's money again later.
        needMoney = Info.mMoney;
        // Runs after displayLabel has already set the strengthen state, so a money shortfall
        // recolours the button text and replaces only an Ok state with the money state.
        if (Info.mMoney > Account.instance.mMoney)
        {
            if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_Ok)
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_NotEnoughMoney;
            SetQhLabel();
        }
    }

    public void displayCompUI(CombinePetInfo Info)
    {
        // Kept so Comb_Click can compute the money shortfall for its message.
        mCombineInfo = Info;
        m_CompMoneyValue.text = string.Format(Language.Lang(1510019) + "{0}", Info.mMoney);
        m_CompSuccessRate.text = string.Format(Language.Lang(1510021) + "{0:P0}", Info.mSuccessRate / 100f);
        needMoney = Info.mMoney;
        // In Combine mode, SetQhLabel itself sets ECP_NotEnoughMoney. A shortfall therefore
        // replaces whatever verdict displayLabel gave the pair, unlike the strengthen path.
        if (Info.mMoney > Account.instance.mMoney)
        {
            m_ECombinePet = ECombinePetResult.ECP_NotEnoughMoney;
            SetQhLabel();
        }
    }

    /// <summary>
    /// Only the labels of the current mode are reset to zero. The accumulate-rate text is emptied
    /// rather than zeroed, and the verdict fields are left alone.
    /// </summary>
    public void initLabel()
    {
        if (GameClient.instance.mPartnerType == PartnerType.Combine)
        {
            m_CompMoneyValue.text = string.Format(Language.Lang(1510019) + "{0}", 0);
            m_CompSuccessRate.text = string.Format(Language.Lang(1510021) + "{0:P0}", 0);
        }

        if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
        {
            m_BaseSuccessRate.text = string.Format(Language.Lang(1510018) + "{0:P0}", 0);
            m_AccumulateRate.text = string.Empty;
            m_AddAccumulateRate.text = string.Format(Language.Lang(1510017) + "{0:P0}", 0);
            m_Money.text = string.Format(Language.Lang(1510019) + "{0}", 0);
            m_StrengthenAdd.text = string.Format(Language.Lang(1510020) + "{0:P0}", 0);
        }
    }

    /// <summary>
    /// 压缩 强化状态下的判定情况
    /// </summary>
    public void displayLabel()
    {
        // Both indices must point at existing roles. In this file it is called only right after
        // slot 2 is filled, when roleIdx1 and roleIdx2 are both set.
        Role role1 = Account.instance.mPlayer.getRoleByIdx(roleIdx1);
        Role role2 = Account.instance.mPlayer.getRoleByIdx(roleIdx2);

        PetData petData1 = PetCache.instance.GetPetData(role1.mRoleID, role1.mLevel);
        PetData petData2 = PetCache.instance.GetPetData(role2.mRoleID, role2.mLevel);

        // The role at mReinforcementPetDisplayPos is treated like a pet in formation, so a pair
        // that includes it cannot be combined.
        int posIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
        if (GameClient.instance.mPartnerType == PartnerType.Combine)
        {
            m_CompMoneyValue.text = string.Format(Language.Lang(1510019) + "{0}", 0);
            m_CompSuccessRate.text = string.Format(Language.Lang(1510021) + "{0:P0}", 0);

            // Checks run in order, and the first failure sets the verdict: formation, display
            // position, unequal quality, either pet below its strengthen limit, either below max
            // intimacy, then either already at max quality. Only a pair passing all of them gets
            // ECP_Ok.
            if (role1.mInFormation || role2.mInFormation)
            {
                m_CompSuccessRate.text = Language.Lang(1510084);
                m_ECombinePet = ECombinePetResult.ECP_NotCombineInFormationPet;
            }
            else if (posIndex == role1.mIndex || posIndex == role2.mIndex)
            {
                m_CompSuccessRate.text = Language.Lang(1510084);
                m_ECombinePet = ECombinePetResult.ECP_NotCombineInFormationPet;
            }
            else if (role1.getRoleBaseValue(rpc.AttrType.AT_Quality) != role2.getRoleBaseValue(rpc.AttrType.AT_Quality))
            {
                m_CompSuccessRate.text = Language.Lang(1510084);
                m_ECombinePet = ECombinePetResult.ECP_NotSameQuality;
            }
            else if (role1.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) < petData1.strengthenLimit ||
                     role2.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) < petData2.strengthenLimit)
            {
                m_CompSuccessRate.text = Language.Lang(1510084);
                m_ECombinePet = ECombinePetResult.ECP_NotMaxStrengthenTime;
            }
            else if (role1.getRoleBaseValue(rpc.AttrType.AT_Intimacy) < GlobalConfig.Instance.maxPetIntimacy ||
                     role2.getRoleBaseValue(rpc.AttrType.AT_Intimacy) < GlobalConfig.Instance.maxPetIntimacy)
            {
                m_CompSuccessRate.text = Language.Lang(1510084);
                m_ECombinePet = ECombinePetResult.ECP_NotMaxIntimacy;
            }
            else if (role1.getRoleBaseValue(rpc.AttrType.AT_Quality) >= GlobalConfig.Instance.maxPetQuality ||
                     role2.getRoleBaseValue(rpc.AttrType.AT_Quality) >= GlobalConfig.Instance.maxPetQuality)
            {
                m_CompSuccessRate.text = Language.Lang(1510084);
                m_ECombinePet = ECombinePetResult.ECP_QualityLimit;
            }
            else
            {
                m_ECombinePet = ECombinePetResult.ECP_Ok;
            }
        }

        // Here role1 is the target and role2 is consumed, so only role1's strengthen limit is
        // read. A target whose strengthen count is lower than the consumed pet's is still allowed,
        // but Comb_Click asks for confirmation first.
        if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
        {
            PetData petData = PetCache.instance.GetPetData(role1.mRoleID, role1.mLevel);

            if (role1.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= petData.strengthenLimit)
            {
                m_BaseSuccessRate.text = Language.Lang(1510022);
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_TimeLimit;
            }
            else if (role1.getRoleBaseValue(rpc.AttrType.AT_Quality) < role2.getRoleBaseValue(rpc.AttrType.AT_Quality))
            {
                m_BaseSuccessRate.text = string.Format(Language.Lang(1510022));
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_DestQualityLessThanConsume;
            }
            else if (role1.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) < role2.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime))
            {
                m_BaseSuccessRate.text = string.Format(Language.Lang(1510018) + "{0:P0}", 0);
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_DestTimeLessThanConsume;
            }
            else
            {
                m_BaseSuccessRate.text = string.Format(Language.Lang(1510018) + "{0:P0}", 0);
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_Ok;

            }

            // Cost and rate labels show zero until the server reply reaches displayUI.
            m_AccumulateRate.text = string.Empty;
            m_AddAccumulateRate.text = string.Format(Language.Lang(1510017) + "{0:P0}", 0);
            m_Money.text = string.Format(Language.Lang(1510019) + "{0}", 0);
            m_StrengthenAdd.text = string.Format(Language.Lang(1510020) + "{0:P0}", 0);
        }
    }

    /// <summary>
    /// Rechecks the cached cost against current money. With needMoney 500 and 300 money, the button
    /// text stays coloured. With 600 money, the plain text returns and only a money verdict is
    /// cleared.
    /// </summary>
    public void UpdataBtn()
    {
        if (needMoney > Account.instance.mMoney)
        {
            SetQhLabel();
        }
        else
        {
            if (GameClient.instance.mPartnerType == PartnerType.Combine)
            {
                // Having enough money clears only the money state; other failures set by
                // displayLabel are kept.
                if (m_ECombinePet == ECombinePetResult.ECP_NotEnoughMoney)
                    m_ECombinePet = ECombinePetResult.ECP_Ok;
                m_Combine.text = Language.Lang(1510009);
            }
            if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
            {
                if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_NotEnoughMoney)
                    m_EStrenthenPetTips = EStrenthenPetTips.EPT_Ok;
                m_Combine.text = Language.Lang(1510008);
            }

        }
    }

    /// <summary>
    /// In Combine mode this forces the money verdict itself. In Strengthen mode it only recolours
    /// the text and leaves the verdict to its caller. The text is wrapped in NGUI colour tags.
    /// </summary>
    public void SetQhLabel()
    {
        if (GameClient.instance.mPartnerType == PartnerType.Combine)
        {
            m_ECombinePet = ECombinePetResult.ECP_NotEnoughMoney;
            m_Combine.text = string.Format("[C81E23]" + Language.Lang(1510009, new object[0] { }) + "[-]");
        }
        if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
        {
            m_Combine.text = string.Format("[C81E23]" + Language.Lang(1510008, new object[0] { }) + "[-]");
        }
    }

    /// <summary>
    /// Handles three slot states. With both slots empty, the role fills slot 1. With only slot 1
    /// filled, any other role fills slot 2. With both filled, picking the slot-1 role clears slot
    /// 2, and any other role replaces slot 2. No branch handles slot 2 filled with slot 1 empty.
    /// </summary>
    public void addModifPartnerHead(Role data)
    {
        if (!Partnerhead1.hasData && !Partnerhead2.hasData)
        {
            roleIdx1 = data.mIndex;
            Partnerhead1.setVelue(data, PartnerHeadType.PHT_NoBlood);
            m_ECombinePet = ECombinePetResult.ECP_NotEnoughPet;
            m_EStrenthenPetTips = EStrenthenPetTips.EPT_NotEnoughPet;
            m_petlabel.text = Language.Lang(1510085);
            PartnerheadBack.gameObject.SetActive(true);
        }
        else if (Partnerhead1.hasData && !Partnerhead2.hasData)
        {
            m_petlabel.text = Language.Lang(1510085);
            m_ECombinePet = ECombinePetResult.ECP_NotEnoughPet;
            m_EStrenthenPetTips = EStrenthenPetTips.EPT_NotEnoughPet;
            PartnerheadBack.gameObject.SetActive(true);

            // Picking the slot-1 pet again leaves slot 2 empty, with the not-enough-pet verdicts
            // and the prompt already set above.
            if (Partnerhead1.mId == data.mIndex)
            {
                return;
            }
            else
            {
                roleIdx2 = data.mIndex;
                int posIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;

                // isinFormation is read only by the strengthen path of Comb_Click. It is true for
                // the display-position pet even when that pet's mInFormation is false.
                if (posIndex == roleIdx2)
                {
                    isinFormation = true;
                }
                else
                {
                    isinFormation = data.mInFormation;
                }

                Partnerhead2.setVelue(data, PartnerHeadType.PHT_NoBlood);
                // displayLabel must run before the request, because the reply handlers only adjust
                // the money state on top of its verdict.
                displayLabel();
                if (GameClient.instance.mPartnerType == PartnerType.Combine)
                {
                    GetCombinePetInfo();
                }
                else if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
                {
                    GetStrengthenPetInfo();
                }
                m_petlabel.text = string.Empty;
                PartnerheadBack.gameObject.SetActive(false);
            }
        }
        else if (Partnerhead1.hasData && Partnerhead2.hasData)
        {
            // Both slots are full here, so picking the slot-1 pet acts as a deselect of slot 2 and
            // restores the empty-pair labels and prompt.
            if (Partnerhead1.mId == data.mIndex)
            {
                roleIdx2 = -1;
                isinFormation = false;
                m_ECombinePet = ECombinePetResult.ECP_NotEnoughPet;
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_NotEnoughPet;
                Partnerhead2.initWidow();
                initLabel();
                m_petlabel.text = Language.Lang(1510085);
                PartnerheadBack.gameObject.SetActive(true);

            }
            else
            {

                roleIdx2 = data.mIndex;
                int posIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;

                if (posIndex == roleIdx2)
                {
                    isinFormation = true;
                }
                else
                {
                    isinFormation = data.mInFormation;
                }
                Partnerhead2.setVelue(data, PartnerHeadType.PHT_NoBlood);
                displayLabel();
                if (GameClient.instance.mPartnerType == PartnerType.Combine)
                {
                    GetCombinePetInfo();
                }
                else if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
                {
                    GetStrengthenPetInfo();
                }
                m_petlabel.text = string.Empty;
                PartnerheadBack.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// While canBtn is false, clicks are only counted. The third counted click (cancellimit 3 &gt;
    /// 2) re-enables the button, and the following click acts again. canBtn is static, so the lock
    /// is shared by every instance of this panel.
    /// </summary>
    void Comb_Click(GameObject go)
    {
        if (canBtn)
        {
            cancellimit = 0;
            if (GameClient.instance.mPartnerType == PartnerType.Combine)
            {
                int posIndex = Account.instance.mPlayer.mReinforcementPetDisplayPos;
                // The pet the panel was opened with is checked directly. If it sits at the display
                // position, combining is refused whatever the stored verdict says.
                if (GameClient.instance.m_selectRoleIdx == posIndex)
                {
                    MsgBox.Show(1570172, MsgBox.Null);
                    return;
                }
                if (m_ECombinePet == ECombinePetResult.ECP_Ok)
                {
                    MsgBox.Show(1500018, null, CombinePet);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_NotSameQuality)
                {
                    MsgBox.Show(1510025, MsgBox.Null);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_QualityLimit)
                {
                    MsgBox.Show(1510038, MsgBox.Null);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_NotMaxStrengthenTime)
                {
                    MsgBox.Show(1510039, MsgBox.Null);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_NotMaxIntimacy)
                {
                    MsgBox.Show(1510040, MsgBox.Null);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_NotEnoughMoney)
                {
                    // The shortfall is cost minus current money; a 1000 cost with 700 held passes
                    // 300 into the message. Confirming goes to the shop.
                    MsgBox.Show(Language.Lang(1570363, mCombineInfo.mMoney - Account.instance.mMoney), MsgBox.Null, GoToShop);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_NotEnoughPet)
                {
                    MsgBox.Show(1510023, MsgBox.Null);
                }
                else if (m_ECombinePet == ECombinePetResult.ECP_NotCombineInFormationPet)
                {
                    MsgBox.Show(1570172, MsgBox.Null);
                }
            }

            if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
            {
                // A formation or display-position pet in slot 2 blocks strengthening before any
                // verdict is read.
                if (isinFormation)
                {
                    MsgBox.Show(1510044, MsgBox.Null);
                }
                else
                {
                    if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_DestQualityLessThanConsume)
                    {
                        MsgBox.Show(1510087, MsgBox.Null);
                    }
                    else if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_Ok)
                    {
                        // The lock is set before sending, so further clicks are counted instead of
                        // sending a second request.
                        canBtn = false;
                        PetCall.Instance.StrengthenPet(this.roleIdx1, this.roleIdx2);
                    }
                    else if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_TimeLimit)
                    {
                        MsgBox.Show(1510026, MsgBox.Null);
                    }
                    else if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_NotEnoughMoney)
                    {
                        MsgBox.Show(1510029, MsgBox.Null);
                    }
                    else if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_DestTimeLessThanConsume)
                    {
                        // This case needs confirmation first. The box's callback, StrengthenPet,
                        // sends the request, and the lock is already set while the box is open.
                        canBtn = false;                        
                        MsgBox.Show(1510030, MsgBox.Null, StrengthenPet);
                    }
                    else if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_NotEnoughPet)
                    {
                        MsgBox.Show(1510023, MsgBox.Null);
                    }
                }
            }
        }
        else
        {
            cancellimit++;

            if (cancellimit > 2)
                canBtn = true;
        }
    }

    
    /// <summary>
    /// Message-box callback. It ignores its argument and sends with the current indices without
    /// rechecking the verdict.
    /// </summary>
    public void StrengthenPet(string ok)
    {
        PetCall.Instance.StrengthenPet(this.roleIdx1, this.roleIdx2);
    }

    /// <summary>
    /// 确认合成后发送合成请求
    /// </summary>
    public void CombinePet(string ok)
    {
        // The mode is set before the request so that Update and TCFinished take the combine branch
        // for the resulting effect.
        GameClient.instance.mPartnerType = PartnerType.Combine;
        PetCall.Instance.CombinePet(this.roleIdx1, this.roleIdx2);
    }

    /// <summary>
    /// TCFinished looks up the role to present in the result display by this index.
    /// </summary>
    public int comRoleIndex = -1;

    /// <summary>
    /// Tween 播放结束
    /// </summary>
    public void TCFinished()
    {
        // The strengthen branch clears showResult and keeps the panel open with slot 2 emptied.
        // The combine branch instead closes the panel.
        if (this.showResult)
        {
            if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
            {
                showResult = false;

                PartnerPanel petPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                Partnerhead2.initWidow();

                if (petPanel != null)
                {
                    petPanel.initPartner();
                    petPanel.SetPartnerNum();
                }


                sPartnerShowInfo partShowInfo = new sPartnerShowInfo();
                partShowInfo.isShow = true;
                // forceShow is set only for the strengthen result. Its show call also passes
                // GameClient.instance.strengthsucss, where the combine branch passes true.
                PartnerShowManager.Instance.forceShow = 1;
                partShowInfo.role = Account.instance.mPlayer.getRoleByIdx(comRoleIndex);
                SyviZo.PartnerShowManager.Instance.addPartnerShowInfo(partShowInfo);
                SyviZo.PartnerShowManager.Instance.showPartnerShowInfo(null, GameClient.instance.strengthsucss);
            }
            else if (GameClient.instance.mPartnerType == PartnerType.Combine)
            {
                GameClient.instance.mShowType = PartnerShowType.PST_Combine;
                SyviZo.sPartnerShowInfo partShowInfo = new SyviZo.sPartnerShowInfo();
                partShowInfo.isShow = true;
                partShowInfo.role = Account.instance.mPlayer.getRoleByIdx(comRoleIndex);
                SyviZo.PartnerShowManager.Instance.addPartnerShowInfo(partShowInfo);
                SyviZo.PartnerShowManager.Instance.showPartnerShowInfo(null, true);

                // After a combine, the partner panel is pointed at the resulting pet through
                // m_selectRoleIdx before it rebuilds its list.
                GameClient.instance.combineIndex = -1;

                PartnerPanel petPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                if (petPanel != null)
                {
                    GameClient.instance.m_selectRoleIdx = comRoleIndex;
                    petPanel.setSelect = false;
                    petPanel.initPartner();
                    petPanel.SetPartnerNum();
                }

                UIManager.Instance.ClosePanel(ePanelType.Panel_PartnerComb);
            }
        }
    }

    /// <summary>
    /// TC is reset and its from and to colours are swapped, so the same forward play fades in
    /// (alpha 0 to 1) or out (1 to 0). TP plays forward to show and in reverse to hide. hasHid
    /// records which way it went.
    /// </summary>
    public void Tweens(bool show)
    {
        if (show)
        {
            TP.PlayForward();
            TC.ResetToBeginning();
            TC.from = new Color(1, 1, 1, 0);
            TC.to = new Color(1, 1, 1, 1);
            TC.PlayForward();
            hasHid = false;
        }
        else
        {
            TP.PlayReverse();
            TC.ResetToBeginning();
            TC.from = new Color(1, 1, 1, 1);
            TC.to = new Color(1, 1, 1, 0);
            TC.PlayForward();
            hasHid = true;
            m_petlabel.text = Language.Lang(1510085);
            PartnerheadBack.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The partner panel is told to tween its own view back first; this panel then hides and
    /// empties both slots. showResult is not set, so the hide tween shows no result.
    /// </summary>
    void Back_Click(GameObject go)
    {
        PartnerPanel partner = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        if (partner != null)
        {
            partner.setTP(true);
        }

        Tweens(false);
        Partnerhead1.initWidow();
        Partnerhead2.initWidow();
        roleIdx1 = -1;
        roleIdx2 = -1;
        hasHid = true;
    }

    /// <summary>
    /// Switches page0/page1 and the plus/arrow hints for the mode. In Combine mode the money label
    /// shows a prompt text instead of a number.
    /// </summary>
    public void displayPartner()
    {
        if (GameClient.instance.mPartnerType == PartnerType.Combine)
        {
            m_Combine.text = Language.Lang(1510009);
            page0.SetActive(false);
            page1.SetActive(true);
            m_CompMoneyValue.text = Language.Lang(1510023);
            m_CompSuccessRate.text = string.Format(Language.Lang(1510021) + "{0:P0}", 0);
            m_BgPlus.gameObject.SetActive(true);
            m_BgArrow.gameObject.SetActive(false);
        }

        if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
        {
            m_Combine.text = Language.Lang(1510008);
            page0.SetActive(true);
            page1.SetActive(false);
            // Reads m_selectRoleIdx, which equals roleIdx1 when called from Open. A pet at its
            // limit gets EPT_TimeLimit, and otherwise the not-enough-pet verdict set by
            // addModifPartnerHead is kept.
            Role role1 = Account.instance.mPlayer.getRoleByIdx(GameClient.instance.m_selectRoleIdx);
            PetData petData = PetCache.instance.GetPetData(role1.mRoleID, role1.mLevel);

            if (role1.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= petData.strengthenLimit)
            {
                m_BaseSuccessRate.text = Language.Lang(1510022);
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_TimeLimit;
            }
            else if (m_EStrenthenPetTips == EStrenthenPetTips.EPT_NotEnoughPet)
            {
                m_BaseSuccessRate.text = string.Format(Language.Lang(1510018) + "{0:P0}", 0);
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_NotEnoughPet;

            }
            else
            {
                m_BaseSuccessRate.text = string.Format(Language.Lang(1510018) + "{0:P0}", 0);
                m_EStrenthenPetTips = EStrenthenPetTips.EPT_Ok;

            }
            m_AccumulateRate.text = string.Empty;
            m_AddAccumulateRate.text = string.Format(Language.Lang(1510017) + "{0:P0}", 0);
            m_Money.text = string.Format(Language.Lang(1510019) + "{0}", 0);
            m_StrengthenAdd.text = string.Format(Language.Lang(1510020) + "{0:P0}", 0);
            m_BgPlus.gameObject.SetActive(false);
            m_BgArrow.gameObject.SetActive(true);
        }

    }

    public bool hasHid = false;

    public UILabel m_CombDes;
    public UILabel m_StrengthenDes;
    /// <summary>
    /// Static, so the click lock survives Open and Close and is shared across instances.
    /// </summary>
    public static bool canBtn = true;
    #endregion

    #region ViewPanel基本定制
    /// <summary>
    /// Set whenever slot 2 is filled; cleared when slot 2 is cleared by reselecting the slot-1 pet.
    /// </summary>
    public bool isinFormation;
    /// <summary>
    /// The order matters. roleIdx1 comes from the selected role, addModifPartnerHead fills slot 1
    /// and sets the not-enough-pet verdicts, and displayPartner then reads that verdict. This
    /// relies on both slots being empty, as Awake and Back_Click leave them.
    /// </summary>
    public override void Open()
    {
        base.Open();
        hasHid = false;
        TP.PlayForward();
        roleIdx1 = GameClient.instance.m_selectRoleIdx;
        Role role = Account.instance.mPlayer.getRoleByIdx(roleIdx1);
        addModifPartnerHead(role);
        displayPartner();
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }
    public override void Close()
    {
        base.Close();
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Empties both slots and sets both indices to -1 before the first Open, so Open's
    /// addModifPartnerHead takes the both-empty branch.
    /// </summary>
    private void Awake()
    {
        Partnerhead1.initWidow();
        Partnerhead2.initWidow();
        roleIdx1 = -1;
        roleIdx2 = -1;
        m_CombDes.text = Language.Lang(1510025);
        m_StrengthenDes.text = Language.Lang(1510024);
        m_petlabel.text = Language.Lang(1510085);
        PartnerheadBack.gameObject.SetActive(true);
    }

    private void GoToShop(string result)
    {
        // Opens the shop panel on its currency sub-shop. Used as the confirm callback of the
        // combine money message.
        ShopPanel shopPanel = UIManager.Instance.ShowPanel(ePanelType.ShopPanel) as ShopPanel;
        shopPanel.ShowSub(Goods.SubShopType.Currency, 1);
    }

    public EStrenthenPetTips m_EStrenthenPetTips;
    public ECombinePetResult m_ECombinePet;

    public CombinePetInfo mCombineInfo;

    /// <summary>
    /// Cost from the most recent reply of either kind; UpdataBtn compares it with the player's
    /// money.
    /// </summary>
    public int needMoney;
    public int cancellimit;

    public Vector3 m_leftTrage = new Vector3(100, -80, 0);
    public Vector3 m_rightTrage = new Vector3(-100, -80, 0);
    /// <summary>
    /// Seconds Update waits after an effect starts before hiding the panel.
    /// </summary>
    private float duration = 1.5f;
}
