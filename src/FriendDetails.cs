/*
 * Holds the details of the account being viewed in a lazily created shared instance, along with a
 * cached JSON result tied to that account.
 */
using UnityEngine;
using rpc;

public class FriendDetails {//查看详情
    FriendDetails() {
    }

    static FriendDetails mInstance=null;
    public static FriendDetails Instance{
        get {
            if (mInstance == null) {
                mInstance = new FriendDetails();
            }
            return mInstance;
        }
    }
	
    public long mAccountGuid;
    public string mAccountName;
    public bool mIsFriend;
    public int mJob;
    public int mLevel;
    public bool mIsOnline;
    public ClothingInfo mClothInfo;
    public int mQuality;
    public int mVipLevel;
    string mAccount;

    public string Account{
        // Setting a new account clears MomoInfo, so a result cached for the previous account is
        // dropped.
        set {
            mAccount=value;
            momoResult = null;
        }
        get {
            return mAccount;
        }
    }

    JSONObject momoResult = null;

    public JSONObject MomoInfo{
        set{
            momoResult=value;
        }
        get{
            return momoResult;
        }
    }
}
