/*
 * Handles the client side of pet requests and server replies: strengthening, combining, selling,
 * formation and reinforcement changes, newly granted pets, deletions and compound results. Most
 * operations pair a sender with an On... handler. The sender passes a request to UnityNetWork,
 * either as a NetData packet of ints or as a typed RPC object. The handler decodes the reply:
 * ByteArray handlers must read fields in exactly the order the bytes arrive, while object handlers
 * cast an already decoded message. Replies update Account.instance.mPlayer and
 * GameClient.instance, then refresh whichever UIManager panels exist, skipping those that are
 * absent. The strengthen cost cached in strengMoney by one reply is reused when money shortfalls
 * are reported.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CydaVik;
using SyviZo;
using rpc;

/// <summary>
/// Reached only through Instance because the constructor is private, so strengMoney is shared by
/// every caller of these handlers.
/// </summary>
public class PetCall
{
    public bool strengthing = false;
    /// <summary>
    /// Backing field for the lazily created singleton; null until Instance is first read.
    /// </summary>
    private static PetCall mInstance;

    private PetCall()
    {
    }

    public static PetCall Instance
    {
        get
        {

            // The first read creates the instance and every later read returns that same object.
            if (mInstance == null)
            {
                mInstance = new PetCall();
            }
            return mInstance;
        }
    }

    #region 强化宠物信息
    /// <summary>
    /// Cost from the last strengthen preview, set by OnStrengthenPetInfo. The not-enough-money
    /// replies subtract the account's current money from it to get the shortfall shown to the
    /// player.
    /// </summary>
    public int strengMoney;
    static NoParamCallback mz;
    /// <summary>
    /// 获取强化宠物信息
    /// </summary>
    public void GetStrengthenPetInfo(int destRoleIdx, int consumeRoleIdx)
    {
        try
        {
            // The packet carries the target pet index, then the consumed pet index;
            // OnStrengthenPetInfo reads the same two indices back in that order.
            NetData data = NetData.NewNetData(C2SProtocol.C2S_GetStrengthenPetInfo);
            data.PutInt(destRoleIdx);
            data.PutInt(consumeRoleIdx);

            UnityNetWork.instance.SendData(data);
        }
        catch (Exception err)
        {
            // Any exception from building or sending is logged and swallowed, so the caller gets
            // no signal that nothing was sent.
            Global.LogError("GetStrengthenPetInfo: " + err.Message);
        }
    }

    /// <summary>
    /// 收到服务器发送的数据
    /// </summary>
    /// <param name="bytes"></param>
    public void OnStrengthenPetInfo(ByteArray bytes)
    {
        // The result byte comes first. Only ESP_Ok is followed by info fields, so any other result
        // stops reading and changes nothing.
        EStrenthenPetResult ret = (EStrenthenPetResult)bytes.ReadByte();
        // Every result code is logged as a warning before it is examined.
        UnityEngine.Debug.LogWarning(ret);
        switch (ret)
        {
            case EStrenthenPetResult.ESP_Ok:
                // Fields are read in wire order: target index, consumed index, money, base rate,
                // accumulated rate, added accumulated rate, strengthen add. Reordering any read
                // would shift every value after it.
                StrengthenPetInfo info = new StrengthenPetInfo();
                info.mDestRoleIndex = bytes.ReadInt();
                info.mConsumeRoleIndex = bytes.ReadInt();
                info.mMoney = bytes.ReadInt();


                // Cached here so the later not-enough-money replies in OnStrengthenPet and
                // OnCombinePet can compute a shortfall.
                strengMoney = info.mMoney;
                info.mBaseSuccessRate = bytes.ReadInt();
                info.mAccumulateRate = bytes.ReadInt();
                info.mAddAccumulateRate = bytes.ReadInt();
                info.mStrengthenAdd = bytes.ReadInt();
                // The added accumulated rate and the strengthen bonus are also published on
                // GameClient, while the base and accumulated rates reach only the panel through
                // info.
                GameClient.instance.m_AccumulateRate = info.mAddAccumulateRate;
                GameClient.instance.m_StrengthenAdd = info.mStrengthenAdd;
                // If the combine panel is not open, the decoded info is dropped after the
                // GameClient fields have been updated.
                PartnerComb pc = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
                if (pc != null)
                {
                    pc.displayUI(info);
                }
                break;
        }
    }
    /// <summary>
    /// 强化宠物，返回主英雄的信息
    /// </summary>
    public void StrengthenPet(int destRoleIdx, int consumeRoleIdx)
    {
        try
        {
            NetData data = NetData.NewNetData(C2SProtocol.C2S_StrengthenPet);
            data.PutInt(destRoleIdx);
            data.PutInt(consumeRoleIdx);
            // Before sending, records the m_RoleIdx value for the consumed pet; when that index is
            // not a key, strengthindex keeps its previous value.
            if (GameClient.instance.m_RoleIdx.ContainsKey(consumeRoleIdx))
            {
                GameClient.instance.strengthindex = GameClient.instance.m_RoleIdx[consumeRoleIdx];
            }
            UnityNetWork.instance.SendData(data);
        }
        catch (Exception err)
        {
            Global.LogError("StrengthenPet: " + err.Message);
        }
    }
    public void OnStrengthenPet(ByteArray bytes)
    {
        // The result byte and both indices are read for every result, unlike the preview reply, so
        // the two ints must be present even on failure.
        EStrenthenPetResult ret = (EStrenthenPetResult)bytes.ReadByte();

        int destRoleIdx = bytes.ReadInt();
        int consumeRoleIdx = bytes.ReadInt();

        PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        PartnerComb pc = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
        // Selection and partner mode are set before the result is checked, so even a rejected
        // attempt leaves the target selected in Strengthen mode.
        GameClient.instance.m_selectRoleIdx = destRoleIdx;
        GameClient.instance.mPartnerType = PartnerType.Strengthen;

        if (pp != null)
        {
            pp.setSelect = false;
        }
        // This sound plays for every result; success and failure then play their own sound as
        // well.
        UIMusic.Instance.PlayUISound(eMusicType.PartnerStrengthen, 0f);
        // Every result except ESP_Ok re-enables the combine panel's button, including ESP_Fail; on
        // ESP_Ok canBtn is not touched here.
        if (ret != EStrenthenPetResult.ESP_Ok)
        {
            PartnerComb.canBtn = true;
        }
        switch (ret)
        {
            // On success both head effects play, the target's details are re-requested, and the
            // consumed pet is removed from the local roster.
            case EStrenthenPetResult.ESP_Ok:           //成功
                Global.Log("强化成功");
                if (pc != null)
                {
                    pc.Partnerhead1.playeffect(); //强化前
                    pc.Partnerhead2.playeffect(); //强化后
                    pc.comRoleIndex = destRoleIdx;

                }
                GameClient.instance.GetRoleDetailInfo(destRoleIdx);
                GameClient.instance.strengthsucss = true;
                GameClient.instance.isplayeffect = true;
                Account.instance.mPlayer.removeRole(consumeRoleIdx);
                // GetPanel returns a ViewPanel here, and it is cast to MainPanel only after the
                // null check.
                ViewPanel vp = UIManager.Instance.GetPanel(ePanelType.MainPanel);
                if (vp != null)
                {
                    (vp as MainPanel).rp.SetRolesInfo(null);
                }
                UIMusic.Instance.PlayUISound(eMusicType.PartnerStrengthenSuccess, 0f);
                break;
            // A failed strengthen still consumes the material pet, so it is removed and the
            // partner list refreshed. strengthsucss is set false to record the outcome.
            case EStrenthenPetResult.ESP_Fail:           //失败
                Global.Log("强化失败");
                GameClient.instance.strengthsucss = false;
                GameClient.instance.GetRoleDetailInfo(destRoleIdx);
                Account.instance.mPlayer.removeRole(consumeRoleIdx);
                if (pp != null)
                {
                    pp.refreshPartner();
                }
                if (pc != null)
                {
                    pc.Partnerhead1.playeffect(); //强化前
                    pc.Partnerhead2.playeffect(); //强化后
                    pc.comRoleIndex = destRoleIdx;
                }
                GameClient.instance.isplayeffect = true;
                UIMusic.Instance.PlayUISound(eMusicType.PartnerStrengthenFail, 0f);
                break;
            // Time-limit, target-count and main-role results show a fixed message id with a
            // close-only callback; ownership and invalid-role results show nothing.
            case EStrenthenPetResult.ESP_TimeLimit:           //强化时间限制
                MsgBox.Show(1510026, new OneParamCallback<string>(MsgBox.Null));
                break;
            case EStrenthenPetResult.ESP_IsNotRoleOwner:           //不是英雄的拥有者
                break;
            case EStrenthenPetResult.ESP_RoleIsInvalid:           //英雄是无效的
                break;
            // The shortfall is strengMoney minus current money: a cached cost of 500 with 320
            // money passes 180 into the localized text. The extra callback, GoToShop, opens the
            // shop.
            case EStrenthenPetResult.ESP_NotEnoughMoney:           //金钱不足
                if (pc != null)
                {
                    pc.SetQhLabel();
                }
                MsgBox.Show(Language.Lang(1570381, strengMoney - Account.instance.mMoney), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(GoToShop));
                break;
            case EStrenthenPetResult.ESP_DestTimeLessThanConsume:           //目标次数要小于消耗品
                MsgBox.Show(1510022, new OneParamCallback<string>(MsgBox.Null));
                break;
            case EStrenthenPetResult.ESP_NotStrengthenMainRole:           //所强化的目标是英雄本身
                MsgBox.Show(1510031, new OneParamCallback<string>(MsgBox.Null));
                break;
        }
    }

    /// <summary>
    /// Passed as the extra callback in both not-enough-money message boxes. It ignores the result
    /// string and opens the shop panel at its currency sub-shop.
    /// </summary>
    private void GoToShop(string result)
    {
        ShopPanel sp = UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel;
        sp.ShowSub(Goods.SubShopType.Currency, 1);
    }
    #endregion

    #region 合成宠物
    /// <summary>
    /// 获取合成宠物信息
    /// </summary>
    public void GetCombinePetInfo(int roleIdx1, int roleIdx2)
    {
        // Typed RPC preview request for combining two pets; OnCombinePetInfo decodes a reply with
        // both indices, the money and the success rate.
        C2S_GetCombinePetInfo _c = new C2S_GetCombinePetInfo();
        _c.RoleIdx1 = roleIdx1;
        _c.RoleIdx2 = roleIdx2;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_GetCombinePetInfo>(_c);
    }

    /// <summary>
    /// 收到服务器发送的数据
    /// </summary>
    /// <param name="bytes"></param>
    public void OnCombinePetInfo(ByteArray bytes)
    {
        // Only ECP_Ok carries data. Its fields are read as role index 1, role index 2, money, then
        // success rate; other results read nothing further.
        ECombinePetResult ret = (ECombinePetResult)bytes.ReadByte();
        switch (ret)
        {
            case ECombinePetResult.ECP_Ok:
                CombinePetInfo info = new CombinePetInfo();
                info.mRoleIndex1 = bytes.ReadInt();
                info.mRoleIndex2 = bytes.ReadInt();
                info.mMoney = bytes.ReadInt();
                info.mSuccessRate = bytes.ReadInt();

                PartnerComb pc = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
                if (pc != null)
                {
                    pc.displayCompUI(info);
                }
                break;
        }
    }
    /// <summary>
    /// 合成宠物
    /// </summary>
    public void CombinePet(int roleIdx1, int roleIdx2)
    {
        // Request to combine the two pets; OnCombinePet applies the outcome.
        C2S_CombinePet _c2 = new C2S_CombinePet();
        _c2.RoleIdx1 = roleIdx1;
        _c2.RoleIdx2 = roleIdx2;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_CombinePet>(_c2);
    }

    /// <summary>
    /// 收到服务器发送的数据
    /// </summary>
    /// <param name="bytes"></param>
    public void OnCombinePet(ByteArray bytes)
    {
        // The panel is looked up once before the switch so any branch can use it; the three
        // indices are read only on ECP_Ok.
        ECombinePetResult ret = (ECombinePetResult)bytes.ReadByte();
        PartnerComb pc = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
        switch (ret)
        {
            case ECombinePetResult.ECP_Ok:
                // An Ok reply carries the two consumed indices followed by the new pet's index.
                int olderoleIdx1 = bytes.ReadInt();
                int olderoleIdx2 = bytes.ReadInt();
                int newRoleIdx = bytes.ReadInt();
                GameClient.instance.m_selectRoleIdx = newRoleIdx;
                // Both source pets leave the local roster and the new pet is queued on the
                // account's add list. Its details are requested because only its index arrives in
                // this reply.
                Account.instance.mPlayer.removeRole(olderoleIdx1);
                Account.instance.mPlayer.removeRole(olderoleIdx2);
                Account.instance.addRoleToAddList(newRoleIdx);
                GameClient.instance.GetRoleDetailInfo(newRoleIdx);
                GameClient.instance.combineIndex = newRoleIdx;
                if (pc != null)
                {
                    pc.Partnerhead1.playeffect();
                    pc.Partnerhead2.playeffect();
                    pc.comRoleIndex = newRoleIdx;

                }
                GameClient.instance.isplayeffect = true;
                break;
            case ECombinePetResult.ECP_NotEnoughMoney:
                // Shows the shortfall message with GoToShop offered alongside the plain close
                // callback.
                MsgBox.Show(Language.Lang(1570363, strengMoney - Account.instance.mMoney), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(GoToShop));
                break;
            // Ownership and invalid-role results are ignored without a message.
            case ECombinePetResult.ECP_IsNotRoleOwner:
                break;
            case ECombinePetResult.ECP_RoleIsInvalid:
                break;
            // Quality, strengthen-count, intimacy, main-role and formation restrictions each show
            // their own message id with a close-only callback.
            case ECombinePetResult.ECP_NotSameQuality:           //两个宠物品质不一致
                MsgBox.Show(1510025, new OneParamCallback<string>(MsgBox.Null));
                break;
            case ECombinePetResult.ECP_QualityLimit:           //品质为5的宠物不能进行合成
                MsgBox.Show(1510038, new OneParamCallback<string>(MsgBox.Null));
                break;
            case ECombinePetResult.ECP_NotMaxStrengthenTime:           //非满强化次数
                MsgBox.Show(1510039, new OneParamCallback<string>(MsgBox.Null));
                break;
            case ECombinePetResult.ECP_NotMaxIntimacy:           //非满亲密度
                MsgBox.Show(1510040, new OneParamCallback<string>(MsgBox.Null));
                break;
            case ECombinePetResult.ECP_NotCombineMainRole:           //非合成英雄
                MsgBox.Show(1510033, new OneParamCallback<string>(MsgBox.Null));
                break;
            case ECombinePetResult.ECP_NotCombineInFormationPet:           //阵型英雄禁止合成
                MsgBox.Show(1570172, new OneParamCallback<string>(MsgBox.Null));
                break;
        }
    }
    #endregion

    #region 出售宠物
    /// <summary>
    /// 出售宠物
    /// </summary>
    /// <param name="roleIdx"></param>
    public void SellPet(int roleIdx)
    {
        // Typed RPC sell request for one pet; OnSellPet reads the sold index back on success.
        C2S_SellPet _c = new C2S_SellPet();
        _c.RoleIdx = roleIdx;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_SellPet>(_c);

    }

    /// <summary>
    /// 收到服务器发送的数据
    /// </summary>
    /// <param name="bytes"></param>
    public void OnSellPet(ByteArray bytes)
    {
        // selling is cleared before the result is read, so the panel leaves its selling state on
        // every outcome.
        PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        if (pp != null)
        {
            pp.selling = false;
        }
        ESellPetResult ret = (ESellPetResult)bytes.ReadByte();
        switch (ret)
        {
            case ESellPetResult.ESPR_Ok:
                // Only the Ok result carries the sold pet's index.
                int roleIdx = bytes.ReadInt();
                int id = 0;
                if (GameClient.instance.m_RoleIdx.ContainsKey(roleIdx))
                {
                    id = GameClient.instance.m_RoleIdx[roleIdx];
                }
                // The pet is removed locally, then the panel's selection, sell list and partner
                // count are refreshed.
                Account.instance.mPlayer.removeRole(roleIdx);
                UIMusic.Instance.PlayUISound(eMusicType.PartnerPanelCellPet, 0f);

                if (pp != null)
                {
                    pp.setSelect = true;
                    pp.FreshPartnerSell();
                    pp.SetPartnerNum();
                }
                break;
            case ESellPetResult.ESPR_IsNotRoleOwner:
                break;
            case ESellPetResult.ESPR_NotSellMainRole:
                break;
            case ESellPetResult.ESPR_RoleIsInvalid:
                // Only an invalid role gets a message; ownership and main-role refusals are
                // silent.
                MsgBox.Show(1510028, new OneParamCallback<string>(MsgBox.Null));
                break;
        }
    }
    #endregion
    #region 更换阵型
    /// <summary>
    /// 将宠物加入阵型
    /// </summary>
    /// <param name="inRoleIdx"></param>
    /// <param name="outRoleIdx"></param>
    public void AddPetToFormation(int inRoleIdx, int outRoleIdx = -1)
    {
        try
        {
            // outRoleIdx defaults to -1 when the caller gives no pet to swap out, and both ints
            // are always sent.
            NetData data = NetData.NewNetData(C2SProtocol.C2S_AddPetToFormation);
            data.PutInt(inRoleIdx);
            data.PutInt(outRoleIdx);
            UnityNetWork.instance.SendData(data);
        }
        catch (Exception err)
        {
            Global.LogError("AddPetToFormation: " + err.Message);
        }
    }

    /// <summary>
    /// One reply reports both halves of a swap: a removal result for the outgoing pet and an add
    /// result for the incoming pet.
    /// </summary>
    public void OnAddPetToFormation(ByteArray bytes)
    {
        // Wire order is add result byte, removal result byte, incoming index, then outgoing index.
        // All four are read before either result is acted on.
        EAddPetToFormationResult ret = (EAddPetToFormationResult)bytes.ReadByte();
        ERemovePetFromFormationResult roleResult = (ERemovePetFromFormationResult)bytes.ReadByte();
        int parterIn = bytes.ReadInt();
        int parterOut = bytes.ReadInt();

        PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        BattleFormationPanel bfp = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;
        // The removal half is applied before the add half. Every non-Ok removal result, including
        // unknown codes through default, marks the panel's formation change as finished.
        switch (roleResult)
        {
            case ERemovePetFromFormationResult.ERFF_Ok:
                // Membership is held in two places: the role's mInFormation flag and the player's
                // formation list. Both are updated for the outgoing pet.
                Role petOut = Account.instance.mPlayer.getRoleByIdx(parterOut);
                if (petOut != null)
                {
                    petOut.mInFormation = false;
                }
                Account.instance.mPlayer.removePetFromFormation(parterOut);
                if (pp != null)
                {
                    pp.setSelect = true;
                    pp.s2c_CommonDown(parterOut);
                }
                if (bfp != null)
                {
                    // The formation panel reloads its slots and its table after the outgoing pet
                    // is removed.
                    bfp.LoadFormationData();
                    bfp.LoadTableViewData();
                }
                break;
            case ERemovePetFromFormationResult.ERFF_IsNotRoleOwner:          //不是角色的拥有者
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            case ERemovePetFromFormationResult.ERFF_RoleIsInvalid:           //角色无效
                MsgBox.Show(1510028, new OneParamCallback<string>(MsgBox.Null));
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            case ERemovePetFromFormationResult.ERFF_NotOutMainRole:          //不能移出英雄
                MsgBox.Show(1510032, new OneParamCallback<string>(MsgBox.Null));
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            default:
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
        }

        switch (ret)
        {
            // Marks the incoming role in formation and updates the partner panel. It is then
            // recorded through the static PartnerPanel.addPetToFormation, which runs even when no
            // partner panel is open.
            case EAddPetToFormationResult.EATF_Ok:            //成功加入
                Role petIn = Account.instance.mPlayer.getRoleByIdx(parterIn);
                if (petIn != null)
                {
                    petIn.mInFormation = true;
                }
                if (pp != null)
                {
                    pp.setSelect = true;
                    pp.s2c_CommonUp(parterIn);
                    pp.setPartnerInformation(parterIn);
                }
                PartnerPanel.addPetToFormation(parterIn);

                if (bfp != null)
                {
                    bfp.LoadFormationData();
                    bfp.LoadTableViewData();
                }
                break;
            case EAddPetToFormationResult.EATF_IsNotRoleOwner:           //不是角色的拥有者
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            case EAddPetToFormationResult.EATF_RoleIsInvalid:            //角色无效
                MsgBox.Show(1510028, new OneParamCallback<string>(MsgBox.Null));
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            case EAddPetToFormationResult.EATF_PetLimit:            //抉择的上阵精灵数已满
                // EATF_PetLimit and EATF_RoleLimit show the same pop message id.
                MsgManager.Instance.ShowPopMsg(1510035);
                break;
            case EAddPetToFormationResult.EATF_RoleLimit:            //已达上阵英雄数上限
                MsgManager.Instance.ShowPopMsg(1510035);
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            case EAddPetToFormationResult.EATF_SameRoleID:            //阵型中有相同的宠物或者本身
                MsgManager.Instance.ShowPopMsg(1500020);
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
            default:
                if (pp != null)
                {
                    pp.changeformationover = true;
                }
                break;
        }
        // Runs after both switches for every combination of results, passing both indices to the
        // partner panel.
        if (pp != null)
        {
            pp.s2c_ReplacePetToFormation(parterIn, parterOut);
        }

    }
    /// <summary>
    /// 将宠物移除阵型
    /// </summary>
    /// <param name="roleIdx"></param>
    public void RemovePetFromFormation(int roleIdx)
    {
        try
        {
            // Sends one index; OnRemovePetFromFormation reads it back only on success.
            NetData data = NetData.NewNetData(C2SProtocol.C2S_RemovePetFromFormation);
            data.PutInt(roleIdx);
            UnityNetWork.instance.SendData(data);
        }
        catch (Exception err)
        {
            Global.LogError("RemovePetFromFormation: " + err.Message);
        }
    }
    public void OnRemovePetFromFormation(ByteArray bytes)
    {
        ERemovePetFromFormationResult ret = (ERemovePetFromFormationResult)bytes.ReadByte();
        PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        BattleFormationPanel bfp = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;
        // The formation change is marked finished before the result is examined, so every outcome
        // releases the partner panel.
        if (pp != null)
        {
            pp.changeformationover = true;
        }
        switch (ret)
        {
            case ERemovePetFromFormationResult.ERFF_Ok:
                // The index follows the result byte only on ERFF_Ok.
                int roleIdx = bytes.ReadInt();
                Role role = Account.instance.mPlayer.getRoleByIdx(roleIdx);
                if (role != null)
                {
                    role.mInFormation = false;
                }
                // As in the swap reply, both the role flag and the player's formation list are
                // updated.
                Account.instance.mPlayer.removePetFromFormation(roleIdx);
                if (pp != null)
                {
                    pp.s2c_CommonDown(roleIdx);
                }
                if (bfp != null)
                {
                    bfp.LoadFormationData();
                    bfp.LoadTableViewData();
                }
                break;
            // Failure results are acknowledged silently; the panel flag set above is their only
            // effect.
            case ERemovePetFromFormationResult.ERFF_IsNotRoleOwner:          //不是角色的拥有者
                break;
            case ERemovePetFromFormationResult.ERFF_NotOutMainRole:          //不能移出英雄
                break;
            case ERemovePetFromFormationResult.ERFF_RoleIsInvalid:           //角色无效
                break;
            case ERemovePetFromFormationResult.ERFF_Unknown:           //未知错误
                break;
        }
    }
    #endregion



    /// <summary>
    /// Adds every granted pet to the roster and the account's new-pet list. It then either
    /// refreshes panels quietly or queues a show for each pet.
    /// </summary>
    public void OnPlayerGetPet(object o)
    {
        S2C_PlayerGetPet retData = (S2C_PlayerGetPet)o;
        // The shop goods are looked up by nShopId before branching. The quiet path is taken when
        // exhibit is false, or when the goods exist with isShowResult false. For example, exhibit
        // true with no goods found takes the show path.
        Goods goods = ShopManager.Instance.GetGoods(retData.nShopId);
        if (!retData.exhibit || (goods != null && !goods.isShowResult))
        {
            // On the quiet path all roles are added first, and the panels are refreshed once
            // afterwards.
            int count = retData.roleinfo.Count;
            for (int i = 0; i < count; ++i)
            {
                Role role = new Role(retData.roleinfo[i]);
                Account.instance.mPlayer.addRole(role);
                Account.instance.addToNewPetList(role.mIndex);
            }
            PartnerPanel _partnerPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
            if (_partnerPanel != null)
            {
                _partnerPanel.initPartner();
                _partnerPanel.SetPartnerNum();
            }
            // The leveling panel's role list is reloaded only when that panel exists.
            if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
            {
                PartnerLevelingPanel partnerInformationPanel = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
                partnerInformationPanel.roleinfo.LoadScrollViewData();
            }
        }
        else
        {
            // On the show path each role is added and shown inside the loop, so the partner panel
            // is refreshed once per role.
            int count = retData.roleinfo.Count;
            for (int i = 0; i < count; ++i)
            {
                Role role = new Role(retData.roleinfo[i]);
                Account.instance.mPlayer.addRole(role);
                Account.instance.addToNewPetList(role.mIndex);

                // mShowType changes only when the mode was NewPet or Unkonw at that point. Because
                // mPartnerType is then set to NewPet, every later pass meets the test. Example:
                // two pets arriving in Strengthen mode leave mShowType unchanged for the first pet
                // and set it for the second.
                if (GameClient.instance.mPartnerType == PartnerType.NewPet ||
                    GameClient.instance.mPartnerType == PartnerType.Unkonw)
                {
                    GameClient.instance.mShowType = PartnerShowType.PST_NewPet;
                    GameClient.instance.mPartnerType = PartnerType.NewPet;
                }

                PartnerPanel _partnerPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                if (_partnerPanel != null)
                {
                    _partnerPanel.initPartner();
                    _partnerPanel.SetPartnerNum();
                }
                GameClient.instance.mPartnerType = PartnerType.NewPet;

                // Show record holding the role and the shop id it came from, marked to be shown.
                sPartnerShowInfo showInfo = new sPartnerShowInfo();
                showInfo.isShow = true;
                showInfo.role = role;
                showInfo.goodsId = retData.nShopId;
                // When the reward manager does not route through the partner show manager, the
                // show for this role is skipped and the loop moves on to the next role.
                if (!RewardPopManager.Instance.ShowPartnerWithPartnerShowManager)
                {
                    continue;
                }
                // hasPanel tests existence while GetPanelActive below tests visibility. An
                // existing battle panel, even a hidden one, changes forceShow before the info is
                // queued.
                if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
                {
                    PartnerShowManager.Instance.forceShow = 2;
                }
                PartnerShowManager.Instance.addPartnerShowInfo(showInfo);
                // While the battle panel is active the info is only queued. Outside battle it is
                // shown now, deferred to the combine panel's callback, or handed to the signup
                // panel.
                if (!UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
                {
                    if (UIManager.Instance.hasPanel(ePanelType.PetCombinePanel))
                    {
                        PetCombinePanel ppc = (PetCombinePanel)UIManager.Instance.GetPanel(ePanelType.PetCombinePanel);
                        // The callback is reassigned for each pet, so only the last assignment
                        // remains; it calls showPartnerShowInfo when the combine panel invokes it.
                        ppc.petCombinelSucceedCallBack = () =>
                        {
                            PartnerShowManager.Instance.showPartnerShowInfo(null, true);
                        };
                    }
                    else if (UIManager.Instance.GetPanelActive(ePanelType.SignupPanel))
                    {
                        SignupPanel _signup = UIManager.Instance.GetPanel(ePanelType.SignupPanel) as SignupPanel;
                        _signup.ShowPetResult();
                    }
                    else
                    {
                        PartnerShowManager.Instance.showPartnerShowInfo(null, true);
                        // The main panel's new-partner object is activated only when that panel
                        // exists.
                        if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
                        {
                            ((UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel).newPartner as Component).gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        // This runs after both branches.
        PartnerStrengthPanel psp = UIManager.Instance.GetPanel(ePanelType.PartnerStrengthPanel) as PartnerStrengthPanel;
        // The strengthen panel's table is reloaded on both paths, but only while that panel is
        // open.
        if (psp != null)
        {
            psp.LoadTableViewData();
        }
    }


    #region 英雄替补

    public void PetReinforcementInFormation(int roleIdx)
    {
        // Typed RPC request to place a pet in the reinforcement slot;
        // OnPetReinforcementInFormation applies the result.
        C2S_PetReinforcementInFormation fightInfo = new C2S_PetReinforcementInFormation();
        fightInfo.roleIdx = roleIdx;
        CydaVik.UnityNetWork.instance.SendRPC<C2S_PetReinforcementInFormation>(fightInfo);
    }

    public void OnPetReinforcementInFormation(System.Object o)
    {
        S2C_PetReinforcementInFormation fightInfo = (S2C_PetReinforcementInFormation)o;
        switch (fightInfo.result)
        {
            case EAddRoleToFormationResult.EATF_Ok:
                {
                    bool netFresh = false;
                    // The previous slot value is kept in tmp before being overwritten, so the
                    // partner panel can move that pet out while moving the new one in.
                    int tmp = Account.instance.mPlayer.mReinforcementPetDisplayPos;
                    Account.instance.mPlayer.mReinforcementPetDisplayPos = fightInfo.roleIdx;
                    // Listeners are notified after the player's slot is updated, so they see the
                    // new index.
                    OZEventManager.Instance.notify((int)OZEvents.FreshReinforcmentState);
                    PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                    if (pp != null)
                    {
                        pp.setReinforcementOutformation(tmp);
                        pp.s2c_ReplacePetToFormation(fightInfo.roleIdx);
                        netFresh = true;
                    }

                    BattleFormationPanel bfp = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;
                    if (bfp != null)
                    {
                        bfp.FlashPos(9);
                        bfp.LoadTableViewData();
                        netFresh = true;
                    }

                    // The confirmation pop message appears only when at least one of the two
                    // panels was refreshed.
                    if (netFresh)
                    {
                        MsgManager.Instance.ShowPopMsg(1570558);
                    }
                }
                break;

            // Invalid-role and ownership results give no feedback.
            case EAddRoleToFormationResult.EATF_RoleIsInvalid:
                {

                }
                break;

            case EAddRoleToFormationResult.EATF_IsNotRoleOwner:
                {

                }
                break;

            // Pet-limit, role-limit and duplicate results each show a distinct pop message.
            case EAddRoleToFormationResult.EATF_PetLimit:           //抉择的上阵精灵数已满
                {
                    MsgManager.Instance.ShowPopMsg(1570348);
                }
                break;

            case EAddRoleToFormationResult.EATF_RoleLimit:           //已达上阵英雄数上限
                {
                    MsgManager.Instance.ShowPopMsg(1570349);
                }
                break;

            case EAddRoleToFormationResult.EATF_SameRoleID:           //阵型中有相同的宠物或者本身
                {
                    MsgManager.Instance.ShowPopMsg(1570350);
                }
                break;
        }
    }

    public void PetReinforcementOutFormation(int roleIdx)
    {
        C2S_PetReinforcementOutFormation fightInfo = new C2S_PetReinforcementOutFormation();
        fightInfo.roleIdx = roleIdx;
        // Typed RPC request to clear the reinforcement slot of the given pet.
        CydaVik.UnityNetWork.instance.SendRPC<C2S_PetReinforcementOutFormation>(fightInfo);
    }

    public void OnPetReinforcementOutFormation(System.Object o)
    {
        S2C_PetReinforcementOutFormation fightInfo = (S2C_PetReinforcementOutFormation)o;
        PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        BattleFormationPanel bfp = UIManager.Instance.GetPanel(ePanelType.BattleFormationPanel) as BattleFormationPanel;

        switch (fightInfo.result)
        {
            case ERemoveRoleFromFormationResult.ERFF_Ok:
                // -1 is written to the reinforcement slot once the pet leaves it.
                Account.instance.mPlayer.mReinforcementPetDisplayPos = -1;
                if (pp != null)
                {
                    pp.s2c_ReplacePetOutFormation(fightInfo.roleIdx);
                }
                // The notification is sent after the partner panel update and before the formation
                // panel reload.
                OZEventManager.Instance.notify((int)OZEvents.FreshReinforcmentState);
                if (bfp != null)
                {
                    bfp.FlashPos(9);
                    bfp.LoadTableViewData();
                }
                break;

            // Each failure marks the formation change finished on the partner panel, with no
            // message.
            case ERemoveRoleFromFormationResult.ERFF_RoleIsInvalid:
                {
                    if (pp != null)
                    {
                        pp.changeformationover = true;
                    }
                }
                break;

            case ERemoveRoleFromFormationResult.ERFF_IsNotRoleOwner:
                {
                    if (pp != null)
                    {
                        pp.changeformationover = true;
                    }
                }
                break;

            case ERemoveRoleFromFormationResult.ERFF_NotOutMainRole:
                {
                    if (pp != null)
                    {
                        pp.changeformationover = true;
                    }
                }
                break;
        }
    }

    #endregion

    #region 宠物强化

    /// <summary>
    /// Unlike StrengthenPet, strengthindex here takes the target index itself, and only when
    /// m_RoleIdx contains it as a key.
    /// </summary>
    public void GetStrengthenPetInfoEx(int destPetIdx, List<int> consumePets)
    {
        C2S_GetStrengthenPetInfo sendData = new C2S_GetStrengthenPetInfo();
        sendData.destPetIdx = destPetIdx;
        if (GameClient.instance.m_RoleIdx.ContainsKey(destPetIdx))
        {
            GameClient.instance.strengthindex = destPetIdx;
        }

        // Consumed pet indices are appended to the message's list in caller order; an empty list
        // is sent as it is.
        foreach (int roleIdx in consumePets)
        {
            sendData.consumePetIdx.Add(roleIdx);
        }

        CydaVik.UnityNetWork.instance.SendRPC<C2S_GetStrengthenPetInfo>(sendData);
        // A loading layer is shown after sending, and OnGetStrengthenPetInfoEx hides it first
        // thing.
        ShieldingPanel.ShowLoadingLayerEx(true, 0.5f, 0.85f, true);
    }

    public void OnGetStrengthenPetInfoEx(System.Object o)
    {
        // The layer is hidden before the result is examined, so every outcome removes it,
        // including the silent failures.
        ShieldingPanel.ShowLoadingLayer(false);
        S2C_GetStrengthenPetInfoEx sendData = (S2C_GetStrengthenPetInfoEx)o;
        switch (sendData.result)
        {
            case EStrenthenPetResult.ESP_Ok:
                {
                    PartnerStrengthPanel parentPanel = UIManager.Instance.GetPanel(ePanelType.PartnerStrengthPanel) as PartnerStrengthPanel;
                    if (parentPanel != null)
                    {
                        // The whole decoded reply is handed to the strengthen panel when that
                        // panel is open.
                        parentPanel.LoadStrengthDate(sendData);
                    }
                }
                break;

            // The remaining results do nothing beyond hiding the loading layer.
            case EStrenthenPetResult.ESP_ConsumePetNumValid:
                {

                }
                break;

            case EStrenthenPetResult.ESP_IsNotRoleOwner:
            case EStrenthenPetResult.ESP_RoleIsInvalid:
            case EStrenthenPetResult.ESP_NotStrengthenMainRole:
                {

                }
                break;

            case EStrenthenPetResult.ESP_TimeLimit:
                {

                }
                break;
        }
    }

    public void StrengthenPetEx(int destPetIdx, List<int> consumePets)
    {
        // Sends the target and its material list. Unlike the preview request, it shows no loading
        // layer and does not touch strengthindex.
        C2S_StrengthenPet sendData = new C2S_StrengthenPet();
        sendData.destPetIdx = destPetIdx;

        foreach (int roleIdx in consumePets)
        {
            sendData.consumePetIdx.Add(roleIdx);
        }

        CydaVik.UnityNetWork.instance.SendRPC<C2S_StrengthenPet>(sendData);
    }

    public void OnStrengthenPetEx(System.Object o)
    {
        S2C_StrengthenPetEx sendData = (S2C_StrengthenPetEx)o;
        switch (sendData.result)
        {
            case EStrenthenPetResult.ESP_Ok:
                {
                    // The consumed pets listed in the reply, rather than those in the request, are
                    // removed from the local roster.
                    for (int i = 0; i != sendData.consumePetIdx.Count; ++i)
                    {
                        Account.instance.mPlayer.removeRole(sendData.consumePetIdx[i]);
                    }

                    Role role = Account.instance.mPlayer.getRoleByIdx(sendData.destPetIdx);
                    // The target's current and maximum strengthen points are overwritten from the
                    // reply.
                    role.mCurStrengthPoint = sendData.strengthenPoint;
                    role.mMaxStrengthPoint = sendData.strengthenUpPoint;

                    PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                    if (pp != null)
                    {
                        // A fresh PartnerData built from the updated role lets the partner panel
                        // redraw just that one item.
                        PartnerData p = new PartnerData();
                        p.RoleToPartner(role);
                        pp.freshOneItem(p);
                    }

                    PartnerStrengthPanel psp = UIManager.Instance.GetPanel(ePanelType.PartnerStrengthPanel) as PartnerStrengthPanel;
                    if (psp != null)
                    {
                        // The strengthen panel receives the whole reply to show the result.
                        psp.LoadStrengthResult(sendData);
                    }
                }
                break;

            // Failure results are ignored here.
            case EStrenthenPetResult.ESP_ConsumePetNumValid:
                {

                }
                break;

            case EStrenthenPetResult.ESP_IsNotRoleOwner:
            case EStrenthenPetResult.ESP_RoleIsInvalid:
            case EStrenthenPetResult.ESP_NotStrengthenMainRole:
                {

                }
                break;

            case EStrenthenPetResult.ESP_TimeLimit:
                {

                }
                break;
        }
    }

    #endregion

    public void OnDelPet(object o)
    {
        // Removes each pet listed by guid from the roster, then reloads the leveling panel's role
        // list when that panel exists.
        S2C_DelAccountPet data = (S2C_DelAccountPet)o;
        for (int i = 0; i < data.petGuid.Count; ++i)
        {
            Account.instance.mPlayer.removeRole(data.petGuid[i]);
        }
        if (UIManager.Instance.hasPanel(ePanelType.PartnerLevelingPanel))
        {
            PartnerLevelingPanel partnerInformationPanel = UIManager.Instance.GetPanel(ePanelType.PartnerLevelingPanel) as PartnerLevelingPanel;
            if (partnerInformationPanel != null)
            {
                partnerInformationPanel.roleinfo.LoadScrollViewData();
            }
        }
    }

    //合成结果
    public void OnProtocol_S2C_CompoundPet(System.Object obj)
    {
        S2C_CompoundPet p = (S2C_CompoundPet)(obj);
        // Only an mRst of 0 is acted on; a null message or any other code does nothing.
        if (p != null && p.mRst == 0)
        {

            PetCombinePanel petcombine = UIManager.Instance.GetPanel(ePanelType.PetCombinePanel) as PetCombinePanel;
            // Unity's object truth test is false for a destroyed panel as well as a missing one.
            if (petcombine)
            {
                petcombine.S2C_CompoundPet(p.newPetGuid);
            }
        }
    }

    public void OnProtocol_S2C_CompoundPlayer(System.Object obj)
    {
        // Uses the same success test as the pet compound reply, but passes 0 as the guid to the
        // combine panel.
        S2C_CompoundPlayer p = (S2C_CompoundPlayer)(obj);
        if (p != null && p.mRst == 0)
        {
            PetCombinePanel petcombine = UIManager.Instance.GetPanel(ePanelType.PetCombinePanel) as PetCombinePanel;
            if (petcombine)
            {
                petcombine.S2C_CompoundPet(0L);
            }
        }
    }
}
