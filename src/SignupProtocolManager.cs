/*
 * Sends sign-in RPCs, handles their replies, keeps the last item-list reply and updates the
 * sign-up panel when it exists.
 */
using CydaVik;
using rpc;

public class SignupProtocolManager
{
	private static SignupProtocolManager _instance;

	private S2C_GetSignInItem _signInMsg;

	private SignupProtocolManager()
	{
	}

	public static SignupProtocolManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SignupProtocolManager();
			}
			return _instance;
		}
	}

	public S2C_GetSignInItem SignInMsg
	{
		get
		{
			return _signInMsg;
		}
	}

	public void GetSignInItem()
	{
		C2S_GetSignInItem message = new C2S_GetSignInItem();
		UnityNetWork.instance.SendRPC<C2S_GetSignInItem>(message);
	}

	public void OnGetSignInItem(object o)
	{
		_signInMsg = (S2C_GetSignInItem)o;
		// The reply is stored either way, but the panel is filled only for a non-empty item list
		// and an existing panel instance.
		if (_signInMsg != null && _signInMsg.mItemList.Count > 0 && SignupPanel.Instance)
		{
			SignupPanel.Instance.init(_signInMsg);
		}
	}

	public void SignIn(int id)
	{
		C2S_SignIN message = new C2S_SignIN();
		message.mId = id;
		UnityNetWork.instance.SendRPC<C2S_SignIN>(message);
	}

	public void OnSignIN(object o)
	{
		S2C_SignIN s2C_SignIN = (S2C_SignIN)o;
		// The sign-in flag is cleared before the result is checked, so it is false even when mRst
		// is non-zero.
		Account.instance.mCanSignup = false;
		if (s2C_SignIN != null && s2C_SignIN.mRst == 0 && SignupPanel.Instance)
		{
			SignupPanel.Instance.UpdateUIItemSignup(s2C_SignIN.mId);
		}
	}
}
