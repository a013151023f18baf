/*
 * Opens the MsgInput panel through UIManager, wraps it in a box object and keeps the most recent
 * box in a static field. The constructor passes the text, title, job and both callbacks to the
 * panel's Init, which stores the callbacks back on this box. AutoClose sets the panel's flag, and
 * Close only closes the panel when that flag is false.
 */
using rpc;

public class MsgInputBox
{
	private static MsgInputBox msgInputBox;

	private MsgInputPanel mbp;

	public MsgInputCallback callOK;

	public MsgInputCallback callCancel;

	public MsgInputBox(string text, string title, MsgInputCallback cancel, MsgInputCallback ok, rpc.ERoleJob selectjob)
	{
		this.MsgInputPanel().Init(text, title, cancel, ok, selectjob, this);
	}

	/// <summary>
	/// A do-nothing method that takes one string, the same argument the panel passes when it
	/// invokes a callback.
	/// </summary>
	public static void Null(string result)
	{
	}

	/// <summary>
	/// Resolves nId with args and tId with no arguments through Language.Lang, then overwrites the
	/// static reference, so the box it held before is no longer kept there.
	/// </summary>
	public static MsgInputBox Show(int nId, int tId, MsgInputCallback cancel, MsgInputCallback ok, rpc.ERoleJob selectjob, params object[] args)
	{
		MsgInputBox.msgInputBox = new MsgInputBox(Language.Lang(nId, args), Language.Lang(tId, new object[0]), cancel, ok, selectjob);
		return MsgInputBox.msgInputBox;
	}

	private MsgInputPanel MsgInputPanel()
	{
		MsgInputPanel msgInputPanel = (MsgInputPanel)UIManager.Instance.ShowPanel(ePanelType.MsgInput, 0f);
		this.mbp = msgInputPanel;
		return msgInputPanel;
	}

	public void AutoClose(bool flag)
	{
		if (this.mbp == null)
		{
			return;
		}
		this.mbp.flag = flag;
	}

	public void Close()
	{
		if (!this.mbp.flag)
		{
			UIManager.Instance.ClosePanel(ePanelType.MsgInput, 0f);
			MsgInputBox.msgInputBox = null;
		}
	}
}
