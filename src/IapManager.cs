/*
 * Drives one purchase at a time. Payment asks the server for an order serial, OnGetOrderSerial
 * builds a JSON order from account, server and goods data and hands it to ntModule.buyProduct, and
 * OnBuyProduct handles the platform's reply. The goods passed to Payment wait in mGoods for the
 * later order, and mIsPayment blocks new requests until the serial arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IapManager
{
    /// <summary>
    /// True while an order serial request is outstanding; it is cleared by OnGetOrderSerial or from
    /// outside through IsPayment.
    /// </summary>
    bool mIsPayment = false;
    Goods mGoods;

    private static IapManager instance;
    private IapManager()
    {

    }

    public static IapManager Instance
    {
        get
        {
            if(instance==null)
            {
                instance = new IapManager();
            }
            return instance;
        }
    }

    public bool IsPayment
    {
        set
        {
            mIsPayment = value;
        }
    }

    public void Payment(payrpc.IAPSystemType iapType,string productID,Goods goods)
    {
        // A second call made while a request is pending is dropped silently, along with its goods.
        if(mIsPayment==false)
        {
            mGoods = goods;
            IapCall.instance.IapGetOrderSerial(iapType, productID);
            mIsPayment = true;

        }
    }

    /// <summary>
    /// 从服务器返回订单号，向企鹅后台下单
    /// </summary>
    /// <param name="iapType"></param>
    /// <param name="orderSerial"></param>
    public void OnGetOrderSerial(payrpc.IAPSystemType iapType,string productID, string orderSerial,List<string> metaData)
    {
        // The flag is cleared before the empty check, so a failed serial still allows a new
        // Payment.
        mIsPayment = false;
        if (string.IsNullOrEmpty(orderSerial))
        {
            string errMsg = Language.Lang(1570848);//订单尚未生成，请稍后尝试
            MsgBox.Show(errMsg, MsgBox.Null);
            return;
        }
        JSONObject order = new JSONObject();
        order.AddField("userId",Account.instance.mUserID);
        order.AddField("roleId",Account.instance.mPlayerGUID.ToString());
        order.AddField("roleName", Account.instance.mPlayer.mName);
        order.AddField("roleLevel",Account.instance.mLevel);
        order.AddField("zoneId", Global.curServerItem.Id);
        order.AddField("zoneName", Global.curServerItem.Name);
        order.AddField("productId",productID);
        order.AddField("orderSerial", orderSerial);
        // mGoods comes from the matching Payment call, so Payment must run before this reply
        // arrives.
        order.AddField("CurrencyNum",mGoods.CurrencyNum);
        order.AddField("productName", Language.Lang(mGoods.nameId));
        //必须加字段
        order.AddField("vipLevel",Account.instance.VipInfo.VipLevel);
        order.AddField("partyName", string.Empty);
        order.AddField("gooldMoney", Account.instance.mGoldMoney);

        JSONObject jsonMetaData = JSONObject.arr;

        foreach(string str in metaData)
        {
            jsonMetaData.Add(str);
        }

        order.AddField("metaData", jsonMetaData);

        // IsTXAccount serials go into IapPayForTencentManager's saved list so they can be replayed
        // later; other accounts keep only the latest serial in ConfigManager.
        if (Util.IsTXAccount())
        {
            IapPayForTencentManager.getInstance().addOrderIDWithUserID(Account.instance.mUserID, orderSerial);
        }
        else
        {
            ConfigManager.Instance.OrderSerial = orderSerial;
            ConfigManager.Instance.SaveConfig();
        }
        
        Debug.Log("buyProduct jsonStr:"+order.ToString());
        GameClient.instance.ntModule.buyProduct(order.ToString(), OnBuyProduct);
    }
    /// <summary>
    /// 根据服务器返回的最终充值结果,IOS充值
    /// </summary>
    /// <param name="isOk"></param>
    public void OnIapPurchaseProduct(bool isOk)
    {
        if(isOk)
        {
        }
    }

    public void OnBuyProduct(string jsonStr)
    {
        // The loading layer shown in IapCall is hidden for every reply; accounts that are not
        // IsTXAccount need nothing further here.
        ShieldingPanel.ShowLoadingLayer(false);
        if (Util.IsTXAccount()) //腾讯这个坑
        {
            JSONObject json = new JSONObject(jsonStr, -2, false, false);
            // An ErrorMsgID key with an empty value means success, and the serial is then sent to
            // the server. Any other reply removes the serial from the saved list, and code 1016
            // also shows ErrorMsg to the player.
            if(json.keys.Contains("ErrorMsgID") && string.IsNullOrEmpty( json["ErrorMsgID"].Value))
            {
                IapPayForTencentManager.getInstance().IapPayForTencent(json["orderSerial"].Value);
            }
            else
            {
                if(json["ErrorMsgID"].Value == "1016") //用户取消
                {
                    MsgBox.Show(json["ErrorMsg"].Value, MsgBox.Null);
                }
                IapPayForTencentManager.getInstance().removeOrderIDWithUserID(Account.instance.mUserID, json["orderSerial"].Value);
            }
        }
    }
}
