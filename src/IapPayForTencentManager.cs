/*
 * Keeps, per user, the order serials that still need server confirmation, saved as JSON under the
 * PlayerPrefs key "users". A serial is added when it is issued and sent to the server with the
 * credentials in tencentLoginInfo. It is removed once OnIapPayForTencent reports a final result,
 * while transient failures resend the same serial after 60 seconds. IapPayForTencentWithLocalOrder
 * replays whatever an earlier run left behind, and every public method prefixes the user id with
 * "Pay" to form the dictionary key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IapPayForTencentManager
{
    private static IapPayForTencentManager instance;

    //USERID, orderSerial数组
    Dictionary<string, List<string>> userOrderListDic = null;
    /// <summary>
    /// Must be assigned before IapPayForTencent runs, because that method reads its fields without
    /// a null check.
    /// </summary>
    public TencentSDKLoginInfo tencentLoginInfo = null;

    private IapPayForTencentManager()
    {
        userOrderListDic = new Dictionary<string, List<string>>();

        // Rebuilds the dictionary from the saved JSON, which maps each key to an array of serial
        // strings; saveUserOrderListDic writes the same shape.
        if(PlayerPrefs.HasKey("users"))
        {
            string usersOrderInfoStr = PlayerPrefs.GetString("users", "{}");
            Debug.Log("usersOrderInfoStr :" + usersOrderInfoStr);
            JSONObject usersOrderInfoJson = new JSONObject(usersOrderInfoStr,-2,false,false);
            List<string> orderList = null;
            foreach(string key in usersOrderInfoJson.keys)
            {
                orderList = new List<string>();
                foreach(JSONObject item in usersOrderInfoJson[key].list)
                {
                    orderList.Add(item.Value);
                    UnityEngine.Debug.Log("add orderList :" + item.Value);
                }
                userOrderListDic.Add(key, orderList);
                UnityEngine.Debug.Log("add userOrderListDic key : " + key + "  value:" + orderList.ToString());
            }
        }
    }

    public static IapPayForTencentManager getInstance()
    {
        if(instance == null)
        {
            instance = new IapPayForTencentManager();
        }
        return instance;
    }

    //是否有未完成的订单
    public bool hasOrder(string userID)
    {
        // True only if the user has at least one stored serial; removal already deletes empty
        // lists, and the Count check covers any empty list that remains.
        string keyUserID = "Pay" + userID;
        if (userOrderListDic.ContainsKey(keyUserID) && userOrderListDic[keyUserID].Count != 0)
        {
            return true;
        }
        return false;
        
    }

    //添加用户对应的订单
    public void addOrderIDWithUserID(string userID,string orderID)
    {
        string keyUserID = "Pay"+userID;
        Debug.Log("addOrderIDWithUserID key:" + keyUserID + "   orderID:" + orderID);
        // A serial already stored for the user is not added twice, and the dictionary is saved in
        // either case.
        if (userOrderListDic.ContainsKey(keyUserID))
        {
            if(!userOrderListDic[keyUserID].Contains(orderID))
            {
                userOrderListDic[keyUserID].Add(orderID);
                UnityEngine.Debug.Log("orderList has orderID :" + orderID);
            }
            else
            {
                UnityEngine.Debug.Log("orderList not have orderID :" + orderID);
            }
            
        }
        else
        {
            List<string> orderList = new List<string>();
            orderList.Add(orderID);
            userOrderListDic.Add(keyUserID,orderList);
        }
        saveUserOrderListDic();
    }

    //移除用户对应的订单
    public void removeOrderIDWithUserID(string userID, string orderID)
    {
        string keyUserID = "Pay" + userID;
        if (userOrderListDic.ContainsKey(keyUserID) && userOrderListDic[keyUserID].Contains(orderID))
        {
            userOrderListDic[keyUserID].Remove(orderID);
            UnityEngine.Debug.Log("remove orderID :" + orderID);
            // A user whose last serial is removed loses the key entirely, so the saved JSON holds
            // no empty arrays. Nothing is saved when the serial was not stored.
            if (userOrderListDic[keyUserID].Count == 0)
            {
                UnityEngine.Debug.Log("remove from userOrderLIstDic with key :" + keyUserID);
                userOrderListDic.Remove(keyUserID);
            }
            saveUserOrderListDic();
        }
    }

    //保存订单信息
    private void saveUserOrderListDic()
    {
        // Rewrites the whole dictionary on every save rather than patching one user.
        JSONObject usersJson = new JSONObject();
        foreach (KeyValuePair<string, List<string>> item in userOrderListDic)
        {
            JSONObject orderArr = new JSONObject(JSONObject.Type.ARRAY);
            foreach(string orderID in item.Value)
            {
                orderArr.Add(orderID);
            }
            usersJson.AddField(item.Key, orderArr);
        }
        Debug.Log("saveUserOrderListDic jsonString:" + usersJson.ToString());
        PlayerPrefs.SetString("users", usersJson.ToString());
    }

    /// <summary>
    /// 本地未完成的订单继续支付
    /// </summary>
    public void IapPayForTencentWithLocalOrder(string userID)
    {
        // The user must have an entry (see hasOrder), because the dictionary indexer throws for a
        // missing key. Requests are spaced one second apart starting at 60 seconds, so three
        // serials go out at 60, 61 and 62 seconds.
        int time = 60;
        string keyUserID = "Pay" + userID;
        foreach (string orderID in userOrderListDic[keyUserID])
        {
            // Each lambda captures this per-iteration local, so every timer sends its own serial.
            string pendingOrderID = orderID;
            UnityEngine.Debug.Log(time + "秒之后向服务器请求处理本地未完成的订单:" + orderID);
            MyTimer.SetTimeout((float)(time++),(object o) =>
            {
                IapPayForTencent(pendingOrderID);
            },null);
        }
    }

    //向服务器请求支付
    public void IapPayForTencent(string orderSerial)
    {
        rpc.C2S_PayForTencent msg = new rpc.C2S_PayForTencent();
        payrpc.PayForTencent ptData= new payrpc.PayForTencent();
        ptData.openid = tencentLoginInfo.openid;
        ptData.openkey = tencentLoginInfo.openkey;
        ptData.pay_token = tencentLoginInfo.pay_token;
        ptData.appid = tencentLoginInfo.appid;
        ptData.pf = tencentLoginInfo.pf;
        ptData.pfkey = tencentLoginInfo.pfkey;
        ptData.isqq = tencentLoginInfo.platform == "QQ";
        ptData.test = tencentLoginInfo.test;
        ptData.order_serial = orderSerial;
        msg.sdk_data = ptData;
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_PayForTencent>(msg);
    }

    public void OnIapPayForTencent(rpc.S2C_PayForTencent msg)
    {
        UnityEngine.Debug.Log("OnIapPayForTencent");
        // Unknown, paid, no-order and already-handled results are final, so the serial is dropped.
        // Not-enough, busy and verify-failed results resend the same serial after 60 seconds, and
        // each such reply schedules another attempt. Any other value leaves the serial stored
        // without a new attempt.
        switch (msg.ret)
        {
            case payrpc.EPayErrorTencent.PER_TX_Unknown :
            case payrpc.EPayErrorTencent.PER_TX_PayOK:
            case payrpc.EPayErrorTencent.PER_TX_NoOrder:
            case payrpc.EPayErrorTencent.PER_TX_OrderHandled:
                removeOrderIDWithUserID(Account.instance.mUserID, msg.order_serial);
                UnityEngine.Debug.Log("remove ===============================");
                break;
            case payrpc.EPayErrorTencent.PER_TX_NotEnough:
            case payrpc.EPayErrorTencent.PER_TX_Busy:
            case payrpc.EPayErrorTencent.PER_TX_VerfiyFailed:
                MyTimer.SetTimeout(60.0f,(object o) =>
                {
                    IapPayForTencent(msg.order_serial);
                },null);
                UnityEngine.Debug.Log("pay，60 second later==================");
                break;
        }

    }
}
