/*
 * Holds the SDK login fields that IapPayForTencentManager copies into each payment request. The
 * JSON constructor and updateOrderInfo both copy each key that is present and leave absent ones at
 * their current value, so a partial update keeps the earlier credentials.
 */
using System;

public class TencentSDKLoginInfo
{
    public string openid = string.Empty;
    public string openkey = string.Empty;
    public string pf = string.Empty;
    public string pfkey = string.Empty;
    public string pay_token = string.Empty;
    public string appid = string.Empty;
    public string platform = string.Empty;

    /// <summary>
    /// Defaults to true, so JSON without a test key leaves the request flagged as a test.
    /// </summary>
    public bool test = true;

    /// <summary>
    /// Private, so outside code can only build an instance from JSON.
    /// </summary>
    private TencentSDKLoginInfo() { }
    public TencentSDKLoginInfo(JSONObject json)
    {
        if (json.keys.Contains("openid"))
        {
            this.openid = json["openid"].Value;
        }

        if (json.keys.Contains("openkey"))
        {
            this.openkey = json["openkey"].Value;
        }

        if (json.keys.Contains("pf"))
        {
            this.pf = json["pf"].Value;
        }

        if (json.keys.Contains("pfkey"))
        {
            this.pfkey = json["pfkey"].Value;
        }

        if (json.keys.Contains("pay_token"))
        {
            this.pay_token = json["pay_token"].Value;
        }

        if (json.keys.Contains("appid"))
        {
            this.appid = json["appid"].Value;
        }

        if (json.keys.Contains("platform"))
        {
            this.platform = json["platform"].Value;
        }

        if (json.keys.Contains("test"))
        {
            // Read as a JSON boolean through b rather than as a string, unlike the other fields.
            this.test = json["test"].b;
        }
    }

    /// <summary>
    /// Applies the same key-by-key copy as the constructor to an existing instance; keep the two
    /// lists of keys in step when adding a field.
    /// </summary>
    public void updateOrderInfo(JSONObject json)
    {
        if (json.keys.Contains("openid"))
        {
            this.openid = json["openid"].Value;
        }

        if (json.keys.Contains("openkey"))
        {
            this.openkey = json["openkey"].Value;
        }

        if (json.keys.Contains("pf"))
        {
            this.pf = json["pf"].Value;
        }

        if (json.keys.Contains("pfkey"))
        {
            this.pfkey = json["pfkey"].Value;
        }

        if (json.keys.Contains("pay_token"))
        {
            this.pay_token = json["pay_token"].Value;
        }

        if (json.keys.Contains("appid"))
        {
            this.appid = json["appid"].Value;
        }

        if (json.keys.Contains("platform"))
        {
            this.platform = json["platform"].Value;
        }

        if (json.keys.Contains("test"))
        {
            this.test = json["test"].b;
        }
     }
}
