/*
 * Thin network adapter for purchases. IapGetOrderSerial sends the order request, and the On
 * handlers cast the incoming server messages and pass their fields to IapManager or
 * IapPayForTencentManager. It is a lazily created singleton reached through instance.
 */
using UnityEngine;

public class IapCall
{
    private static IapCall mInstance;
    public static IapCall instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new IapCall();
            }
            return mInstance;
        }
    }

    public void IapGetOrderSerial(payrpc.IAPSystemType iapType,string productID)
    {
		rpc.C2S_IapGetOrderSerial msg = new rpc.C2S_IapGetOrderSerial();
		msg.iapType = iapType;
		msg.productID = productID;
        // The blocking loading layer is shown for every account that is not IsTXAccount, and for
        // IsTXAccount ones only when ntModule reports that payments are possible;
        // IapManager.OnBuyProduct hides it again.
        if (!Util.IsTXAccount() || GameClient.instance.ntModule.canMakePayments())
        {
            ShieldingPanel.ShowLoadingLayerWithoutNet(true);
        }

		UnityEngine.Debug.Log("SendRPC:C2S_IapGetOrderSerial,   iapType:" + msg.iapType.ToString());
        CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_IapGetOrderSerial>(msg);
    }

    public void OnIapGetOrderSerial(object o)
    {
        // Each handler casts the untyped payload directly, so a message of the wrong type throws
        // InvalidCastException.
        rpc.S2C_IapGetOrderSerial msg = (rpc.S2C_IapGetOrderSerial)o;
        Debug.Log("OnIapGetOrderSerial,orderSerial:" + msg.orderSerial);
        IapManager.Instance.OnGetOrderSerial(msg.iapType, msg.productID, msg.orderSerial,msg.metaData);
    }

    public void OnIapPurchaseProduct(object o)
    {
        rpc.S2C_IapPurchaseProduct msg = (rpc.S2C_IapPurchaseProduct)o;
        IapManager.Instance.OnIapPurchaseProduct(msg.isOk);
    }

    //腾讯支付返回
    public void OnIapPayForTencent(object o)
    {
        rpc.S2C_PayForTencent msg = (rpc.S2C_PayForTencent)o;
        IapPayForTencentManager.getInstance().OnIapPayForTencent(msg);
    }
}
