/*
 * Shows a loading screen that drives one of three startup update stages: package download, local
 * resource copy, or resource download. It polls the stage's state every 0.1 s and mirrors it in a
 * progress bar, percentage and labels. Dialogs pause the stage by setting its state to None, and
 * their callbacks resume it. When a stage finishes, the panel advances Global.initState: package
 * to Init_CopyResource, copy to Init_UpdateResource, download to Init_LoadUI. A separate 20 s
 * timer reloads the background texture, and three login methods forward to InitGame.autoLogin.
 */
using UnityEngine;

public class UpdatePanel : ViewPanel
{
	private const string PREFIX = "";

	private const int BG_Count = 1;

	public UITexture BgImage;

	public GameObject SubPanel;

	public UISprite progress;

	public UILabel introduce;

	public UILabel number;

	public UILabel title;

	public UILabel subTitle;

	public UILabel rate;

	public UpdateType _type;

	public GameObject loginBtn;

	public GameObject qqLoginBtn;

	public GameObject weixinLoginBtn;

	public UILabel Description;

	private object updateTimer;

	private bool finished;

	/// <summary>
	/// Starts at 1, so the first background loaded is "Background/1".
	/// </summary>
	private int index = 1;

	/// <summary>
	/// Called every 20 s from Awake. With index at 1 the test index &lt; 1 fails, so index stays 1
	/// and the same "Background/1" texture is reloaded each time.
	/// </summary>
	private void updateBG(object param)
	{
		index = ((index < 1) ? (index + 1) : 1);
		string text = index + string.Empty;
		BgImage.mainTexture = ResourceManager.Instance.LoadSync("Background/" + text) as Texture;
	}

	/// <summary>
	/// Hides the update detail labels and zeroes the bar width until Initial picks a stage. The
	/// background timer's handle is not kept in updateTimer, so later Remove calls never stop it.
	/// </summary>
	private void Awake()
	{
		SubPanel.SetActive(false);
		introduce.text = "Updating...";
		Util.SetDimensions(progress, 0, 10);
		title.gameObject.SetActive(false);
		subTitle.gameObject.SetActive(false);
		rate.gameObject.SetActive(false);
		title.text = Language.Lang(1570450);
		Description.text = string.Empty;
		MyTimer.SetInterval(base.gameObject, 20f, updateBG, null);
	}

	/// <summary>
	/// Must run before any polling, because UpdateLoading branches on _type. Calling it again
	/// removes the previous poll interval before adding a new one, so only one 0.1 s poll runs per
	/// panel.
	/// </summary>
	public void Initial(UpdateType type)
	{
		SubPanel.SetActive(true);
		_type = type;
		switch (_type)
		{
		case UpdateType.Download_Apk:
			title.gameObject.SetActive(true);
			title.text = Language.Lang(1570443);
			subTitle.gameObject.SetActive(false);
			rate.gameObject.SetActive(false);
			break;
		case UpdateType.Copy_Resource:
			title.gameObject.SetActive(true);
			title.text = Language.Lang(1571048);
			subTitle.gameObject.SetActive(false);
			rate.gameObject.SetActive(false);
			DownloadConfig.instance = null;
			DownloadConfig.instance.Start(true);
			break;
		case UpdateType.Download_Resource:
			title.gameObject.SetActive(true);
			title.text = Language.Lang(1570450);
			subTitle.gameObject.SetActive(false);
			rate.gameObject.SetActive(false);
			DownloadConfig.instance = null;
			DownloadConfig.instance.Start(false);
			break;
		}
		MyTimer.Remove(base.gameObject, updateTimer);
		updateTimer = MyTimer.SetInterval(base.gameObject, 0.1f, UpdateLoading, null);
		// Cleared so the Finished state needs two fresh ticks before the stage is left.
		finished = false;
	}

	/// <summary>
	/// Runs every 0.1 s. The value defaults to 1 (full bar) and is overwritten per state, and each
	/// branch then writes the same three outputs: message, bar width of value * 592 px, and a whole
	/// percent. For example, 0.25 gives a 148 px bar and "25%".
	/// </summary>
	private void UpdateLoading(object param)
	{
		float value = 1f;
		switch (_type)
		{
		case UpdateType.Download_Apk:
			// Runs every tick, so the package state below reflects the latest check.
			InitGame.instance.CheckAndDownUpdate();
			switch (InitGame.instance.packageState)
			{
			case InitGame.PackageState.PackageState_ConfirmDownload:
				// On Wi-Fi the download starts at once; otherwise the state is set to None and the
				// size prompt is shown once, until a callback sets the state again.
				if (GameClient.instance.ntModule.getPlatformWifiState())
				{
					InitGame.instance.packageState = InitGame.PackageState.PackageState_DownLoadFiles;
				}
				else
				{
					InitGame.instance.packageState = InitGame.PackageState.PackageState_None;
					MsgBox.Show(Language.Lang(1570452, Util.getSizeStr(DownloadConfig.instance.totalSize)), continueDownloadPackage, Language.Lang(1570448), openWifiPackage, Language.Lang(1570449));
				}
				break;
			case InitGame.PackageState.PackageState_DownLoading:
				// Bytes received over the package size. For example, 30 MB of 120 MB gives 0.25.
				// With no download object the bar shows full.
				value = ((InitGame.instance.myDownload != null) ? ((float)InitGame.instance.myDownload.currentSize / (float)Global.pkgSize) : 1f);
				title.text = Language.Lang(1570445);
				subTitle.text = Language.Lang(1570444) + "  " + Util.getSizeStr(Global.pkgSize);
				rate.text = Util.getSizeStr((long)InitGame.instance.speeder.rate) + "/s";
				subTitle.gameObject.SetActive(true);
				rate.gameObject.SetActive(true);
				break;
			// Setting the state to None makes later ticks hit the default return, so the dialog
			// appears once. The early return skips the bar update, and downloadAgainPackage
			// restarts the download.
			case InitGame.PackageState.PackageState_DownLoadFailed:
			{
				value = 1f;
				string text = Language.Lang(1570451);
				if (InitGame.instance.myDownload != null)
				{
					value = (float)InitGame.instance.myDownload.currentSize / (float)Global.pkgSize;
					if (InitGame.instance.myDownload.errorCode == MyDownload.ErrorCode.Error_Storage)
					{
						text = Language.Lang(1570463);
					}
				}
				InitGame.instance.packageState = InitGame.PackageState.PackageState_None;
				MsgBox.Show(text, downloadAgainPackage);
				return;
			}
			case InitGame.PackageState.PackageState_Install:
				value = 0f;
				title.text = Language.Lang(1570456);
				rate.gameObject.SetActive(false);
				break;
			case InitGame.PackageState.PackageState_DownLoadFiles:
				break;
			// Hands off to the copy stage and stops this poll. The bar and labels below still
			// refresh once on this tick.
			case InitGame.PackageState.PackageState_Finished:
				Global.initState = InitState.Init_CopyResource;
				SubPanel.SetActive(false);
				MyTimer.Remove(base.gameObject, updateTimer);
				break;
			default:
				return;
			}
			introduce.text = DownloadConfig.instance.msg;
			Util.SetDimensions(progress, (int)(value * 592f), 17);
			number.text = (int)(value * 100f) + "%";
			break;
		case UpdateType.Copy_Resource:
		{
			// None means paused behind a dialog or not started, and nothing on screen changes
			// until a callback sets a state again.
			if (DownloadConfig.instance._state == DownloadConfig.UpdateState.UpdateState_None)
			{
				break;
			}
			DownloadConfig.instance.Update();
			value = DownloadConfig.instance.percent;
			switch (DownloadConfig.instance._state)
			{
			case DownloadConfig.UpdateState.UpdateState_DownLoadPackage:
			case DownloadConfig.UpdateState.UpdateState_DownLoadFiles:
				title.text = Language.Lang(1571049);
				if (DownloadConfig.instance._state == DownloadConfig.UpdateState.UpdateState_DownLoadFiles)
				{
					rate.gameObject.SetActive(false);
				}
				break;
			case DownloadConfig.UpdateState.UpdateState_CheckVersion:
				break;
			// Dropping to None before showing the size prompt stops the 0.1 s poll from stacking
			// dialogs. The two callbacks set ConfirmDownload again to resume.
			case DownloadConfig.UpdateState.UpdateState_ConfirmDownload:
				DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_None;
				MsgBox.Show(Language.Lang(1570447, Util.getSizeStr(DownloadConfig.instance.totalSize)), continueDownloadUpdate, Language.Lang(1570448), openWifiUpdate, Language.Lang(1570449));
				value = 1f;
				break;
			case DownloadConfig.UpdateState.UpdateState_DownLoadVersionFile:
			case DownloadConfig.UpdateState.UpdateState_DownLoadEdtionFile:
				value = 0f;
				break;
			case DownloadConfig.UpdateState.UpdateState_UncompressPackage:
				title.text = Language.Lang(1570462);
				subTitle.gameObject.SetActive(false);
				rate.gameObject.SetActive(false);
				break;
			// A storage error while uncompressing offers a retry of the uncompress step. Any other
			// failure sends initState back to Init_CopyResource. Both error codes are cleared so
			// the next attempt starts clean.
			case DownloadConfig.UpdateState.UpdateState_DownLoadFailed:
				if (DownloadConfig.instance.uncompressError == MyCompress.ErrorCode.Error_Storage)
				{
					MsgBox.Show(Language.Lang(1570464), uncompressAgainUpdate);
				}
				else
				{
					MsgBox.Show(Language.Lang(1570463), downloaLocaldAgainUpdate);
				}
				DownloadConfig.instance.downloadError = MyDownload.ErrorCode.Error_Null;
				DownloadConfig.instance.uncompressError = MyCompress.ErrorCode.Error_Null;
				DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_None;
				break;
			// The first tick here only sets finished and draws 100%. The next tick advances
			// initState, hides the panel and stops polling, so the full bar is visible for at
			// least one tick.
			case DownloadConfig.UpdateState.UpdateState_Finished:
				value = 1f;
				if (finished)
				{
					Global.initState = InitState.Init_UpdateResource;
					SubPanel.SetActive(false);
					MyTimer.Remove(base.gameObject, updateTimer);
				}
				finished = true;
				break;
			}
			introduce.text = DownloadConfig.instance.msg;
			Util.SetDimensions(progress, (int)(value * 592f), 17);
			number.text = (int)(value * 100f) + "%";
			break;
		}
		case UpdateType.Download_Resource:
		{
			if (DownloadConfig.instance._state == DownloadConfig.UpdateState.UpdateState_None)
			{
				break;
			}
			DownloadConfig.instance.Update();
			value = DownloadConfig.instance.percent;
			switch (DownloadConfig.instance._state)
			{
			case DownloadConfig.UpdateState.UpdateState_CheckVersion:
				title.text = Language.Lang(1570443);
				break;
			case DownloadConfig.UpdateState.UpdateState_DownLoadPackage:
			case DownloadConfig.UpdateState.UpdateState_DownLoadFiles:
				title.text = Language.Lang(1570445);
				// Shows the total update size, and rate shows the speed measured by the download's
				// speeder, per second.
				subTitle.text = Language.Lang(1570444) + "  " + Util.getSizeStr(DownloadConfig.instance.totalSize);
				rate.text = Util.getSizeStr((long)DownloadConfig.instance.speeder.rate) + "/s";
				subTitle.gameObject.SetActive(true);
				rate.gameObject.SetActive(true);
				break;
			case DownloadConfig.UpdateState.UpdateState_ConfirmDownload:
				DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_None;
				MsgBox.Show(Language.Lang(1570447, Util.getSizeStr(DownloadConfig.instance.totalSize)), continueDownloadUpdate, Language.Lang(1570448), openWifiUpdate, Language.Lang(1570449));
				value = 1f;
				break;
			case DownloadConfig.UpdateState.UpdateState_DownLoadVersionFile:
			case DownloadConfig.UpdateState.UpdateState_DownLoadEdtionFile:
				break;
			case DownloadConfig.UpdateState.UpdateState_UncompressPackage:
				title.text = Language.Lang(1570462);
				subTitle.gameObject.SetActive(false);
				rate.gameObject.SetActive(false);
				break;
			// Picks the message by priority: an uncompress storage error first (retry uncompress),
			// then a download storage error, then a generic failure. Both download cases restart
			// Init_UpdateResource.
			case DownloadConfig.UpdateState.UpdateState_DownLoadFailed:
				if (DownloadConfig.instance.uncompressError == MyCompress.ErrorCode.Error_Storage)
				{
					MsgBox.Show(Language.Lang(1570464), uncompressAgainUpdate);
				}
				else if (DownloadConfig.instance.downloadError == MyDownload.ErrorCode.Error_Storage)
				{
					MsgBox.Show(Language.Lang(1570463), downloadAgainUpdate);
				}
				else
				{
					MsgBox.Show(Language.Lang(1570451), downloadAgainUpdate);
				}
				DownloadConfig.instance.downloadError = MyDownload.ErrorCode.Error_Null;
				DownloadConfig.instance.uncompressError = MyCompress.ErrorCode.Error_Null;
				DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_None;
				break;
			// Same two-tick exit as the copy stage, and it also fills Description before handing
			// off to Init_LoadUI.
			case DownloadConfig.UpdateState.UpdateState_Finished:
				value = 1f;
				if (finished)
				{
					Global.initState = InitState.Init_LoadUI;
					SubPanel.SetActive(false);
					Description.text = Language.Lang(1570413);
					MyTimer.Remove(base.gameObject, updateTimer);
				}
				finished = true;
				break;
			}
			introduce.text = DownloadConfig.instance.msg;
			Util.SetDimensions(progress, (int)(value * 592f), 17);
			number.text = (int)(value * 100f) + "%";
			break;
		}
		}
	}

	private void continueDownloadPackage(string param)
	{
		InitGame.instance.packageState = InitGame.PackageState.PackageState_DownLoadFiles;
	}

	private void openWifiPackage(string param)
	{
		GameClient.instance.ntModule.openPlatformWifi(null);
		InitGame.instance.packageState = InitGame.PackageState.PackageState_ConfirmDownload;
	}

	private void downloadAgainPackage(string param)
	{
		InitGame.instance.packageState = InitGame.PackageState.PackageState_DownLoadFiles;
	}

	/// <summary>
	/// Clearing bNeedWifi before restoring ConfirmDownload lets the next DownloadConfig.Update
	/// proceed without Wi-Fi.
	/// </summary>
	private void continueDownloadUpdate(string param)
	{
		DownloadConfig.instance.bNeedWifi = false;
		DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_ConfirmDownload;
	}

	/// <summary>
	/// Asks the platform to open Wi-Fi settings, then restores ConfirmDownload so the stage
	/// re-checks and can prompt again.
	/// </summary>
	private void openWifiUpdate(string param)
	{
		GameClient.instance.ntModule.openPlatformWifi(null);
		DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_ConfirmDownload;
	}

	private void uncompressAgainUpdate(string param)
	{
		DownloadConfig.instance._state = DownloadConfig.UpdateState.UpdateState_UncompressPackage;
	}

	private void downloaLocaldAgainUpdate(string param)
	{
		Global.initState = InitState.Init_CopyResource;
	}

	private void downloadAgainUpdate(string param)
	{
		Global.initState = InitState.Init_UpdateResource;
	}

	/// <summary>
	/// An empty platform string is passed for the plain login, and "QQ" or "WeiXin" for the two
	/// social buttons.
	/// </summary>
	public void Login()
	{
		InitGame.instance.autoLogin(string.Empty);
	}

	public void QQLogin()
	{
		InitGame.instance.autoLogin("QQ");
	}

	public void WeiXinLogin()
	{
		InitGame.instance.autoLogin("WeiXin");
	}
}
