/*
 * Drives the input dialog. Awake turns on the block layer and clears the fields, and Init fills
 * the labels and stores the callbacks on the owning MsgInputBox. The buttons record whether the
 * dialog ended with OK or Cancel. When the closing tween finishes, EndTween releases the block
 * layer, invokes the matching callback with the typed text and closes the panel.
 */
using UnityEngine;
using rpc;

public class MsgInputPanel : ViewPanel
{
	public Transform tsfInputTxt;

	public UILabel txtInputTitle;

	public UILabel txtInputDescription;

	public UIInput txtInputValue;

	public TweenAlpha taMask;

	public TweenScale tsBox;

	private MsgInputBox ctx;

	private ERoleJob curJob;

	private MsgInputPanel.MsgCloseType mct = MsgInputPanel.MsgCloseType.Cancel;

	/// <summary>
	/// When true, OK plays the closing tween and the panel closes. MsgInputBox.AutoClose(false)
	/// sets it false, so OK then calls the OK callback at once and leaves the panel open.
	/// </summary>
	public bool flag = true;

	private void Awake()
	{
		BlockManager.Instance.SetBlockEnable(true);
		this.txtInputDescription.text = string.Empty;
		this.txtInputValue.value = string.Empty;
	}

	public void OnRandomName()
	{
		// Fills the input with a random name for the job that Init stored.
		this.txtInputValue.value = NameCache.instance.GetRandomName(this.curJob);
	}

	private void SetInputTxt(string txt, string title)
	{
		this.txtInputDescription.text = txt;
		this.txtInputTitle.text = title;
		this.tsfInputTxt.gameObject.SetActive(true);
	}

	public void Init(string text, string title, MsgInputCallback cancel, MsgInputCallback ok, ERoleJob selectjob, MsgInputBox ctx)
	{
		this.txtInputTitle.text = title;
		this.txtInputDescription.text = text;
		this.ctx = ctx;
		this.ctx.callCancel = cancel;
		this.ctx.callOK = ok;
		this.curJob = selectjob;
	}

	private void PlayTween()
	{
		this.taMask.ResetToBeginning();
		this.taMask.duration = 0.3f;
		this.taMask.from = 0.5f;
		this.taMask.to = 0f;
		this.taMask.PlayForward();
		this.tsBox.ResetToBeginning();
		// The callback is fired from this finish handler, so it runs only after the 0.3 s shrink
		// from scale 1 to 0.02 ends.
		this.tsBox.SetOnFinished(new EventDelegate.Callback(this.EndTween));
		this.tsBox.duration = 0.3f;
		this.tsBox.from = new Vector3(1f, 1f, 0f);
		this.tsBox.to = new Vector3(0.02f, 0.02f, 0f);
		this.tsBox.PlayForward();
	}

	public void OnClick_OK()
	{
		this.mct = MsgInputPanel.MsgCloseType.OK;
		if (this.flag)
		{
			this.PlayTween();
		}
		else
		{
			this.NotifyEvent();
		}
	}

	public void OnClick_Cancel()
	{
		// Cancel ignores flag and always plays the tween before the dialog closes.
		this.mct = MsgInputPanel.MsgCloseType.Cancel;
		// NotifyEvent invokes callCancel once the tween finishes.
		this.PlayTween();
	}

	private void EndTween()
	{
		this.Close();
		this.NotifyEvent();
		UIManager.Instance.ClosePanel(ePanelType.MsgInput, 0f);
	}

	/// <summary>
	/// Picks a callback by the recorded close type and skips it when that callback is null. The
	/// Close value of the enum never reaches either branch.
	/// </summary>
	private void NotifyEvent()
	{
		if (this.mct == MsgInputPanel.MsgCloseType.OK && this.ctx.callOK != null)
		{
			this.ctx.callOK.Invoke(this.txtInputValue.value);
		}
		else if (this.mct == MsgInputPanel.MsgCloseType.Cancel && this.ctx.callCancel != null)
		{
			this.ctx.callCancel.Invoke(this.txtInputValue.value);
		}
	}

	public override void Close()
	{
		BlockManager.Instance.SetBlockEnable(false);
	}

	private enum MsgCloseType
	{
		Cancel,
		OK,
		Close
	}
}
