/*
 * Shows one partner entry: quality icon, avatar, fight power, coloured level and name, job title
 * and a strengthen tag, plus an invite button whose state depends on how many receives remain.
 * Init stores the partner data and the click handler, fills the display, then picks the button
 * state; when no receives remain it starts a cooldown measured from the partner's nTime.
 * FixedUpdate adds up frame time and calls setCountdown about once per accumulated second, which
 * ticks mCountdownTime down and calls SetBtneble when it reaches zero. Invite and cancel clicks go
 * through SetFocus, which refuses them while timeInviteCD is positive, before passing the partner
 * guid to the handler.
 */
using rpc;
using Game2D;
using System;
using UnityEngine;

public class ItemPartner : MonoBehaviour
{
	/// <summary>
	/// Set true when SetBtnInfo starts a cooldown; this class never sets it back to false.
	/// </summary>
	[HideInInspector]
	public bool isCountDown;

	public UISprite bg;
	public UISprite bgTitle;
	public UISprite iconRoleQuality;
	public UITexture iconAvatar;
	public UILabel txtName;
	public UILabel txtProfession;
	public UILabel txtStatus;
	public GameObject btnCancelInvite;
	public GameObject btnCountdown;
	public GameObject btnInvite;
	public UILabel InviteText;
	public UILabel CancelInviteText;
	public UILabel TxtMAX;
	public UILabel TxtName;
	public UILabel TxtTitle;

	public Society_Partner societyPartner;
	private HandlerPartnerInvite handler;

	/// <summary>
	/// Start time of the aid cooldown in seconds, on the same clock as GlobalManager.GetTimeSecond.
	/// </summary>
	private int timeAid = -1;
	/// <summary>
	/// Start time of the invite cooldown in seconds, taken from the partner's nTime.
	/// </summary>
	private int timeInvite = -1;
	private int timeAidCD;
	/// <summary>
	/// Cooldown length in seconds; while positive, SetFocus rejects clicks, and SetBtneble sets it
	/// to 0.
	/// </summary>
	private int timeInviteCD;
	/// <summary>
	/// Frame time gathered by FixedUpdate toward the next one-second tick.
	/// </summary>
	private float deltatm;
	/// <summary>
	/// Seconds left on the invite cooldown, or -1 or less when none runs; setCountdown ignores any
	/// value below 1.
	/// </summary>
	private int mCountdownTime;

	/// <summary>
	/// Must run before any click; with a null handler, clicks do nothing.
	/// </summary>
	public void Init(Society_Partner societyPartner, HandlerPartnerInvite handler)
	{
		this.societyPartner = societyPartner;
		this.handler = handler;
		SetItemPartnerInfo();
		SetBtnStatus(this.societyPartner);
	}

	private void SetItemPartnerInfo()
	{
		iconRoleQuality.spriteName = ConstantManager.Instance.GetQualityAsset((eQuality)this.societyPartner.Quality);
		iconAvatar.gameObject.SetActive(true);
		string texName = RoleCache.instance.GetRoleData(this.societyPartner.RoleID).avatorName;
		// The avatar loads synchronously from "Texture/" plus the role's avatar name; if nothing
		// loads, the texture already on iconAvatar stays.
		UnityEngine.Object asset = ResourceManager.Instance.LoadSync("Texture/" + texName);
		if (asset != null)
		{
			Texture texture = asset as Texture;
			iconAvatar.mainTexture = texture;
		}
		txtProfession.text = Language.Lang(1571005, societyPartner.FightPower);
		txtName.text = Language.Lang(1571006, societyPartner.PublishName);
		TxtTitle.text = Role.GetRoleJob(((ERoleJob)this.societyPartner.PartnerJob));

		// The name comes from the colleague table first, then from the monster config; if neither
		// has the id, TxtName keeps its earlier text. The quality colour prefix and the closing
		// "[-]" wrap text such as "12.Name" for a level 12 partner.
		Colleague colleague = ColleagueManager.Instance.GetColleagueById(this.societyPartner.RoleID);
		if (colleague != null)
		{
			TxtName.text = ConstantManager.Instance.mColorDict[this.societyPartner.Quality] + 
				string.Format("{0}.{1}", this.societyPartner.Level, Language.Lang(colleague.Name)) + "[-]";
		}
		else
		{
			MonsterManager.MonsterConfig config = MonsterManager.Instance.getMonsterConfigById(this.societyPartner.RoleID);
			if (config != null)
			{
				TxtName.text = ConstantManager.Instance.mColorDict[this.societyPartner.Quality] +
					string.Format("{0}.{1}", this.societyPartner.Level, Language.Lang(config.nameId)) + "[-]";
			}
		}
		PetData petData = PetCache.instance.GetPetData(this.societyPartner.RoleID, this.societyPartner.Level);
		// Empty when StrengthenTime is 0 or less; otherwise "+N", or "+MAX" once N reaches the
		// pet's strengthenLimit. With a limit of 10, 4 gives "+4" and 10 gives "+MAX".
		TxtMAX.text = (this.societyPartner.StrengthenTime <= 0) ? string.Empty : (ConstantManager.Instance.mColorDict[this.societyPartner.Quality] + "+" +
			((this.societyPartner.StrengthenTime < petData.strengthenLimit) ? this.societyPartner.StrengthenTime.ToString() : "MAX") + "[-]");
	}

	private void SetBtnStatus(Society_Partner partner)
	{
		this.SetBtnInfo(partner);
	}

	public void SetBtnInfo(Society_Partner partner)
	{
		// All three buttons are hidden first so that only the one chosen below is shown.
		this.btnInvite.SetActive(false);
		this.btnCancelInvite.SetActive(false);
		this.btnCountdown.SetActive(false);
		Debug.Log(partner.ReceiveTimesMax + " ---- " + partner.ReceiveTimes + "  --- " + partner.index);
		// With a max of 3 and 1 received, the invite button shows and the status reads 2 of 3.
		if (partner.ReceiveTimesMax - partner.ReceiveTimes > 0)
		{
			this.btnInvite.SetActive(true);
			this.mCountdownTime = -1;
			this.txtStatus.text = Language.Lang(1571014, partner.ReceiveTimesMax - partner.ReceiveTimes, partner.ReceiveTimesMax);
		}
		else
		{
			this.btnCountdown.SetActive(true);
			this.timeInvite = partner.nTime;
			// The configured cooldown is in minutes; 30 becomes 1800 seconds.
			this.timeInviteCD = GlobalConfig.Instance.SocietyWarlordCollDown * 60;
			// Working out the remaining time at once means an already expired cooldown re-enables
			// the invite button right away.
			this.RunCountdownInvite();
			this.isCountDown = true;
		}
	}

	/// <summary>
	/// Picks the largest whole unit, with days capped at 7: 200000 seconds gives 2 days, 5000 gives
	/// 1 hour, 90 gives 1 minute.
	/// </summary>
	private string GetRecentTime(int time)
	{
		string result = string.Empty;
		int minutes = time / 60;
		int hours = time / 3600;
		int days = time / 3600 / 24;
		if (days > 0)
		{
			if (days >= 7)
			{
				result = 7 + Language.Lang(1570188, new object[0]);
			}
			else
			{
				result = days.ToString() + Language.Lang(1570188, new object[0]);
			}
		}
		else if (hours > 0)
		{
			result = hours.ToString() + Language.Lang(1570187, new object[0]);
		}
		else
		{
			result = minutes.ToString() + Language.Lang(1570186, new object[0]);
		}
		return result;
	}

	/// <summary>
	/// Shows whole hours when there is at least one, else the minutes of the remainder: 3700 gives
	/// 1 hour, 300 gives 5 minutes.
	/// </summary>
	private string GetAidCDTime(int time)
	{
		string result = string.Empty;
		int hours = time / 3600;
		int minutes = time % 3600 / 60;
		if (hours > 0)
		{
			result = hours.ToString() + Language.Lang(1570187, new object[0]);
		}
		else if (minutes >= 0)
		{
			result = minutes.ToString() + Language.Lang(1570186, new object[0]);
		}
		return result;
	}

	private void RunCountdownAid()
	{
		int secondsLeft = this.timeAid + this.timeAidCD - GlobalManager.Instance.GetTimeSecond();
		this.txtStatus.text = "\u51b7\u5374\u65f6\u95f4\uff1a" + this.GetAidCDTime(secondsLeft);
		this.btnCountdown.SetActive(true);
	}

	/// <summary>
	/// Zero-pads to HH:MM, so 3725 seconds gives "01:02".
	/// </summary>
	private string GetInviteCDTime(int time)
	{
		int hours = time / 3600;
		int minutes = time % 3600 / 60;
		return ((hours.ToString().Length <= 1) ? "0" : string.Empty) + hours.ToString() + ":" + ((minutes.ToString().Length <= 1) ? "0" : string.Empty) + minutes.ToString();
	}

	private void RunCountdownInvite()
	{
		// Remaining seconds equal the start time plus the cooldown minus the current time. A
		// value of zero or less re-enables inviting at once.
		int secondsLeft = this.timeInvite + this.timeInviteCD - GlobalManager.Instance.GetTimeSecond();
		// Storing this lets setCountdown carry on ticking from the computed value.
		this.mCountdownTime = secondsLeft;
		if (secondsLeft <= 0)
		{
			this.SetBtneble();
			return;
		}
		this.txtStatus.text = ConstantManager.Instance.GetCountDownTimeString(secondsLeft);
	}

	/// <summary>
	/// Resets ReceiveTimes to 0 so the status shows the full maximum, and clears timeInviteCD so
	/// SetFocus accepts clicks again.
	/// </summary>
	public void SetBtneble()
	{
		this.btnInvite.SetActive(true);
		this.btnCancelInvite.SetActive(false);
		this.btnCountdown.SetActive(false);
		this.societyPartner.ReceiveTimes = 0;
		this.timeInviteCD = 0;
		this.txtStatus.text = Language.Lang(1571014, new object[]
		{
			this.societyPartner.ReceiveTimesMax - this.societyPartner.ReceiveTimes,
			this.societyPartner.ReceiveTimesMax
		});
		// Leaves mCountdownTime below 0 (0 becomes -1), so setCountdown stops ticking.
		this.mCountdownTime--;
		// If the battle panel is open, it gets the updated partner with its reset receive count.
		if (UIManager.Instance.hasPanel(ePanelType.goBattlePanel))
		{
			goBattlePanel goBattlePanel = UIManager.Instance.GetPanel(ePanelType.goBattlePanel) as goBattlePanel;
			goBattlePanel.setSociety_Partner(this.societyPartner);
		}
	}

	/// <summary>
	/// Called once per second. A value of 2 becomes 1 and shows the remaining time; 1 becomes 0 and
	/// re-enables inviting.
	/// </summary>
	public void setCountdown()
	{
		if (this.mCountdownTime < 1)
		{
			return;
		}
		this.mCountdownTime--;
		if (this.mCountdownTime == 0)
		{
			this.SetBtneble();
		}
		else if (this.mCountdownTime > 0)
		{
			this.txtStatus.text = ConstantManager.Instance.GetCountDownTimeString(this.mCountdownTime);
		}
	}

	public void FixedUpdate()
	{
		this.deltatm += Time.deltaTime;
		if (this.deltatm > 1f)
		{
			// Subtracting one second rather than resetting keeps the leftover fraction for the
			// next tick.
			this.deltatm -= 1f;
			this.setCountdown();
		}
	}

	public void OnClick_Cancel()
	{
		// SetFocus swaps the buttons before the handler runs, and its false result blocks the call
		// during a cooldown.
		if (this.handler == null || !this.SetFocus(false))
		{
			return;
		}
		this.handler.Invoke(this.societyPartner.PartnerGuid, false);
	}

	public void OnClick_Invite()
	{
		if (this.handler == null || !this.SetFocus(true))
		{
			return;
		}
		this.handler.Invoke(this.societyPartner.PartnerGuid, true);
	}

	public void OnClick_CD()
	{
		// Pressing the countdown button only shows a popup message.
		MsgManager.Instance.ShowPopMsg(1571018);
	}

	public bool SetFocus(bool invite)
	{
		// While a cooldown is active, timeInviteCD is positive and invites and cancels
		// are refused.
		if (this.timeInviteCD > 0)
		{
			return false;
		}
		// Inviting shows the cancel button in place of the invite button, and cancelling does the
		// reverse; true lets the caller go on to the handler.
		if (invite)
		{
			this.btnInvite.SetActive(false);
			this.btnCancelInvite.SetActive(true);
		}
		else
		{
			this.btnInvite.SetActive(true);
			this.btnCancelInvite.SetActive(false);
		}
		return true;
	}
}
