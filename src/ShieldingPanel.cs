/*
 * Runs one shared overlay panel that does several jobs: cinematic top and bottom borders, a
 * full-screen fade sprite, an input-blocking touch layer with a callback, a loading indicator that
 * raises a network-timeout dialog, a text bubble and two voiceover labels. The static entry points
 * get the panel through UIManager.ShowPanel and then call instance methods. Delayed work runs on
 * MyTimer timers keyed by this gameObject, and the handles are kept in fields so a later call can
 * cancel the earlier one. The static flags isUsing and closePanelFlag decide whether hiding the
 * loading layer or a one-shot touch may also close the panel, or must leave it to delayClose.
 */
using System.Collections.Generic;
using UnityEngine;
using rpc;

using Game2D;

public class ShieldingPanel : ViewPanel
{
	public const string NAME = "ShieldingPanel";
	/// <summary>
	/// Set by ShowTouchLayer. A one-shot touch in touchEvent closes the panel only while this is
	/// set and isUsing is false, and then clears it.
	/// </summary>
	private static bool closePanelFlag = false;
	/// <summary>
	/// True from OpenPanel until the delayClose timer fires. While it is true, hiding the loading
	/// layer or a one-shot touch leaves the panel open.
	/// </summary>
	private static bool isUsing = false;
	public UISprite UpBorder;
	public UISprite DownBorder;
	public UISprite FullScreen;
	public GameObject SkipButton;
	public UISprite BackgroundText;
	public UILabel TextTitle;
	public UILabel TextContent;
	public UISprite TouchLayer;
	public GameObject TextBubble;
	public UISprite Loading;
	public UILabel LoadingText;
	public UILabel UpVoiceover;
	public UILabel DownVoiceover;
	public Camera camera;
	public float FullScreenHeight = 200f;
	public float BorderHeight = 66f;
	/// <summary>
	/// Set in Awake from UpBorder's height. It is the border offset used by ToOpen, and ToBorder
	/// subtracts BorderHeight from it.
	/// </summary>
	float OverScreenHeight;
	bool touchableFlag = true;
    /// <summary>
    /// The panel hidden by OpenPanel. delayClose makes it active again.
    /// </summary>
    ePanelType lastPanelType = ePanelType.UnknownPanel;
    CloseCallback closeCallback;
	OneParamCallback<object> touchCallback;
	bool touchOnceFlag = false;
	object touchTimer = null;
	object switchTimer = null;
	object netTimer = null;
	object upVoiceoverTimer = null;
	object downVoiceoverTimer = null;
	object animaTextTimer = null;
	/// <summary>
	/// Pending delayed show/hide requests for the loading layer. Whichever fires first cancels all
	/// the others. For example, a show with delay 0.5 followed by a hide with delay 0 fires the
	/// hide first, which removes the show, so the loading layer stays hidden.
	/// </summary>
	List<object> loadingTimers = new List<object>();
	/// <summary>
	/// Indexed by (int)bubbleType in showTextBubble. Entries 0 and 1 share one sprite, and entries
	/// 2 and 3 share another.
	/// </summary>
	string[] bubblePicName = { "UI_common_bubble_01W", "UI_common_bubble_01W", "UI_common_bubble_02W", "UI_common_bubble_02W" };

	/// <summary>
	/// Starts a shielding session: it shows this panel, hides panelType and stores closeCallback.
	/// closePanel or delayClose ends the session and restores panelType.
	/// </summary>
	public static ShieldingPanel OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, CloseCallback closeCallback = null)
	{
        ShieldingPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShieldingPanel, 0f) as ShieldingPanel;
        panel.ShowPanel(panelType, closeCallback);
		isUsing = true;
        return panel;
	}
	void ShowPanel(ePanelType panelType, CloseCallback closeCallback)
	{
		lastPanelType = panelType;
		this.closeCallback = closeCallback;
		UIManager.Instance.SetPanelActive(lastPanelType, false);
	}

	/// <summary>
	/// When flag is true it opens the panel if needed. When flag is false it acts only if the panel
	/// exists: it schedules the hide after delay, and outside an OpenPanel session it calls
	/// ClosePanel right away, before that delay has passed.
	/// </summary>
	public static void ShowLoadingLayerEx(bool flag, float delay = 0f, float alpha = 0.85f, bool bCheckNet = true)
	{
		if (flag)
		{
			ShieldingPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShieldingPanel, 0f) as ShieldingPanel;
			panel.showLoadingLayerDelay(flag, delay, alpha, bCheckNet);
		}
		else
		{
			ShieldingPanel panel = UIManager.Instance.GetPanel(ePanelType.ShieldingPanel) as ShieldingPanel;
			if (panel != null)
			{
				panel.showLoadingLayerDelay(flag, delay, alpha, bCheckNet);
				if (isUsing == false)
				{
					UIManager.Instance.ClosePanel(ePanelType.ShieldingPanel, 0f);
				}
			}
		}


	}
	/// <summary>
	/// param must be a boxed bool, or the cast throws.
	/// </summary>
	public static void ShowLoadingLayer(object param)
	{
		ShowLoadingLayerEx((bool)param);
	}

    public static void ShowLoadingLayerWithoutNet(object param)
    {
        ShowLoadingLayerEx((bool)param, 0f, 0.85f, false);
    }


	/// <summary>
	/// Forwards the request only when it changes the panel's active state, so repeating the same
	/// flag does nothing.
	/// </summary>
	public static void ShowLoadingLayerOnce(object param)
	{
		bool flag = (bool)param;
		if (flag) {
			if (UIManager.Instance.GetPanelActive (ePanelType.ShieldingPanel) == false) {
				ShowLoadingLayerEx (flag);
			}
		} else {
			if (UIManager.Instance.GetPanelActive (ePanelType.ShieldingPanel)) {
				ShowLoadingLayerEx (flag);
			}
		}
	}

	/// <summary>
	/// The layer is one-shot and closePanelFlag is set, so the first touch or the delay timer runs
	/// the callback and closes the panel, unless an OpenPanel session is active.
	/// </summary>
	public static void ShowTouchLayer(OneParamCallback<object> callback = null, float delay = 0f, bool isTouchable = true, float alpha = 0.4f)
	{
		ShieldingPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShieldingPanel, 0f) as ShieldingPanel;
		panel.showTouchLayer(true, callback, delay, isTouchable, true, alpha);
		closePanelFlag = true;
	}

	/// <summary>
	/// The first FadeTo with time 0 sets the starting alpha. The second tweens to end over time,
	/// and both use the same delay.
	/// </summary>
	public static void FadeShielding(float begin, float end, float time = 0f, float delay = 0f)
	{
		ShieldingPanel panel = UIManager.Instance.ShowPanel(ePanelType.ShieldingPanel, 0f) as ShieldingPanel;
		panel.FadeTo(begin, 0f, delay);
		panel.FadeTo(end, time, delay);
	}

	void Awake()
	{
		UIEventListener command = TouchLayer.GetComponent<UIEventListener>();
		command.onClick = onClick_TouchLayer;

		// With an UpBorder height of 66 this gives (66 + 720) * 0.5 = 393.
		OverScreenHeight = (UpBorder.height + 720) * 0.5f;

		// Every part starts hidden, so each entry point shows only what it uses.
		UpBorder.gameObject.SetActive(false);
		DownBorder.gameObject.SetActive(false);
		SkipButton.SetActive(false);
		BackgroundText.gameObject.SetActive(false);
		TouchLayer.gameObject.SetActive(false);
		TextBubble.SetActive(false);
		Loading.gameObject.SetActive(false);
		UpVoiceover.gameObject.SetActive(false);
		DownVoiceover.gameObject.SetActive(false);
		camera.gameObject.SetActive(false);			
	}

	/// <summary>
	/// Places UpBorder at +height and DownBorder at -height on y. It tweens when time &gt; 0 and
	/// otherwise snaps them into place.
	/// </summary>
	void moveBorder(float time, float height)
	{
		UpBorder.gameObject.SetActive(true);
		DownBorder.gameObject.SetActive(true);
		Vector3 upTarget = new Vector3(0, height, 0);
		Vector3 downTarget = new Vector3(0, height * -1f, 0);
		if (time > 0f)
		{
			TweenPosition.Begin(UpBorder.gameObject, time, upTarget);
			TweenPosition.Begin(DownBorder.gameObject, time, downTarget);
		}
		else
		{
			UpBorder.transform.localPosition = upTarget;
			DownBorder.transform.localPosition = downTarget;
		}
	}

	/// <summary>
	/// true shows the full-screen sprite and hides both borders. false shows the borders and hides
	/// the sprite after a 0.01 s timer. Either way any pending ToClose switch is cancelled.
	/// </summary>
	void switchFullScreen(object param)
	{
		bool flag = (bool)param;
		UpBorder.gameObject.SetActive(!flag);
		DownBorder.gameObject.SetActive(!flag);
		if (flag)
		{
			FullScreen.gameObject.SetActive(flag);
		}
		else
		{
			MyTimer.SetTimeout(gameObject, 0.01f, Util.HideGameObject, FullScreen.gameObject);
		}
		MyTimer.Remove(gameObject, switchTimer);

	}

	/// <summary>
	/// With the defaults the borders move to 393 - 66 = 327.
	/// </summary>
	public void ToBorder(float time = 0f)
	{
		switchFullScreen(false);
		moveBorder(time, OverScreenHeight - BorderHeight);
	}
	/// <summary>
	/// Moves the borders to FullScreenHeight. When animated, the full-screen sprite replaces them
	/// only after the tween time, through switchTimer.
	/// </summary>
	public void ToClose(float time = 0f)
	{
		moveBorder(time, FullScreenHeight);
		if (time > 0f)
		{
			switchFullScreen(false);
			switchTimer = MyTimer.SetTimeout(gameObject, time, switchFullScreen, true);
		}
		else
		{
			switchFullScreen(true);
		}
	}
	public void ToOpen(float time = 0f)
	{
		switchFullScreen(false);
		moveBorder(time, OverScreenHeight);
	}

	/// <summary>
	/// Makes the full-screen sprite visible before tweening its alpha, so a fade also hides the
	/// borders.
	/// </summary>
	public void FadeTo(float alpha = 1f, float time = 0f, float delay = 0f)
	{
		switchFullScreen(true);
		MyTween.BeginAlpha(FullScreen.gameObject, time, alpha, delay, null);
	}

	public void showShielding(bool flag)
	{
		UpBorder.gameObject.SetActive(flag);
		DownBorder.gameObject.SetActive(flag);
	}

	public void setSkipButtonlVisible(object param)
	{
		bool flag = (bool)param;
		SkipButton.SetActive(flag);
	}

	/// <summary>
	/// Hides by pushing the button far along z rather than deactivating it, so it stays separate
	/// from the active state set by setSkipButtonlVisible.
	/// </summary>
	void showSkipButton(object param)
	{
        bool flag = (bool)param;
        Vector3 target = SkipButton.transform.localPosition;
        target.z = (flag) ? 0 : 100000000;
        SkipButton.transform.localPosition = target;
    }

	/// <summary>
	/// Showing fades the text in from 0 and moves the skip button away. Hiding fades it out, then
	/// after the same time deactivates it and brings the skip button back. title and content change
	/// only when they are not null.
	/// </summary>
	public void showBackgroundText(bool flag, string title = null, string content = null, float time = 1f)
	{
		if (flag)
		{
			BackgroundText.gameObject.SetActive(true);
			BackgroundText.alpha = 0f;
            TweenAlpha.Begin(BackgroundText.gameObject, time, 1f);
			showSkipButton(false);
		}
		else
		{
			BackgroundText.alpha = 1f;
            TweenAlpha.Begin(BackgroundText.gameObject, time, 0f);
			MyTimer.SetTimeout(gameObject, time, Util.HideGameObject, BackgroundText.gameObject);
			MyTimer.SetTimeout(gameObject, time, showSkipButton, true);			
		}
		if (title != null)
		{
			TextTitle.text = title;
		}
		if (content != null)
		{
			TextContent.text = content;
		}
	}

	/// <summary>
	/// Clicks are ignored while touchableFlag is false, as it is under the loading layer.
	/// </summary>
	void onClick_TouchLayer(GameObject go)
	{
		if (touchableFlag)
		{
			touchEvent(go);
		}
	}


	/// <summary>
	/// Reached from a click or from the delay timer. It removes touchTimer so a click does not fire
	/// the callback a second time later. For a one-shot layer it hides the layer and drops the
	/// callback.
	/// </summary>
	void touchEvent(object param)
	{
		if (null != touchCallback)
		{
			touchCallback(null);
		}
		MyTimer.Remove(gameObject, touchTimer);
		if (touchOnceFlag)
		{
			TouchLayer.gameObject.SetActive(false);
			touchCallback = null;
			if (closePanelFlag && (isUsing == false))
			{
				UIManager.Instance.ClosePanel(ePanelType.ShieldingPanel, 0f);
				closePanelFlag = false;
			}
		}
	}

	/// <summary>
	/// Alpha never goes below 0.01, so the default of 0 becomes 0.01.
	/// </summary>
	public void showTouchLayer(bool flag, OneParamCallback<object> callback = null, float delay = 0f, bool isTouchable = true, bool onceFlag = true, float alpha = 0f)
	{
		TouchLayer.gameObject.SetActive(flag);
		touchCallback = callback;
		if (delay > 0)
		{
			touchTimer = MyTimer.SetTimeout(gameObject, delay, touchEvent, null);
		}
		touchableFlag = isTouchable;
		touchOnceFlag = onceFlag;
		TouchLayer.alpha = Mathf.Max(alpha, 0.01f);
	}

	//LoadingLayerControl
	void showLoadingLayerDelay(bool flag, float delay, float alpha, bool bCheckNet)
	{
		object timer = MyTimer.SetTimeout(gameObject, delay, param =>{
			for (int i = 0; i < loadingTimers.Count; ++i)
			{
				MyTimer.Remove(gameObject, loadingTimers[i]);
			}
			loadingTimers.Clear();
			showLoadingLayer(flag, alpha, bCheckNet);
		}, null);
		loadingTimers.Add(timer);
	}
	/// <summary>
	/// When shown, the touch layer is non-touchable and not one-shot, so it blocks input until the
	/// loading layer is hidden. The camera follows the same flag.
	/// </summary>
	public void showLoadingLayer(bool flag, float alpha, bool bCheckNet)
	{
		Loading.gameObject.SetActive(flag);
		Loading.alpha = alpha;
		LoadingText.pivot = UIWidget.Pivot.Left;
		if (flag)
		{
			AnimaText(LoadingText, ".", 7, 0.3f);
		}
        showTouchLayer(flag, null, 0f, false,false,alpha);
		camera.gameObject.SetActive(flag);

		if (bCheckNet)
		{
			checkNet(flag);
		}
	}
	/// <summary>
	/// Always cancels the previous timeout. If the layer stays shown for 10 s, a message box offers
	/// to stop the network and reconnect, or to start another 10 s check while the panel is still
	/// active. Hiding only cancels the timeout.
	/// </summary>
	void checkNet(bool flag)
	{
		MyTimer.Remove(gameObject, netTimer);
		if (flag)
		{
			netTimer = MyTimer.SetTimeout(gameObject, 10f, param =>{
                MsgBox.Show(Language.Lang(1571152), param1 =>{
                    CydaVik.UnityNetWork.instance.StopNetWork();
                    CydaVik.UnityNetWork.instance.IsInitiativeDrop = true;
                    InitGame.instance.ReconectServer("");
                }
               , Language.Lang(1571093), param2 =>{
                   if (UIManager.Instance.GetPanelActive(ePanelType.ShieldingPanel))
                   {
                       (UIManager.Instance.GetPanel(ePanelType.ShieldingPanel) as ShieldingPanel).checkNet(flag);
                   }
               }, Language.Lang(1570250));
                Util.ChangeMsgBoxDepth();//设置depth
			}, null);
		}
	}

	/// <summary>
	/// Cancels any pending removal, then sizes the bubble from the label. Width is clamp(w * 1.8,
	/// 180, 650), so w = 200 gives 360. Height is max(h * 2.6, 160), so h = 50 gives 160. The
	/// bubble pops from scale zero, and a duration of 0 leaves it up.
	/// </summary>
	public void showTextBubble(bool flag, string text = "", float duration = 0, float popupTime = 0.3f, Actor.BubbleType bubbleType = Actor.BubbleType.Normal_W)
    {     
		CancelInvoke("removeTextBubble");
		TextBubble.SetActive(flag);
		UISprite bubbleSprite = Util.getChildren(TextBubble, "Bubble").GetComponent<UISprite>();
		UILabel textLabel = Util.getChildren(TextBubble, "Text").GetComponent<UILabel>();
		textLabel.text = text;
		bubbleSprite.spriteName = bubblePicName[(int)bubbleType];
		textLabel.color = ((bubbleType == Actor.BubbleType.Normal_W || bubbleType == Actor.BubbleType.Attack_W) ? Color.black : Color.white);
		bubbleSprite.width  = (int)(Mathf.Clamp(textLabel.width * 1.8f, 180, 650));
		bubbleSprite.height = (int)(Mathf.Max(textLabel.height * 2.6f, 160) );

        TweenScale.Begin(TextBubble, 0 , Vector3.zero);
        TweenScale.Begin(TextBubble, popupTime, Vector3.one);

        if (duration != 0)
        {
            Invoke("removeTextBubble", duration);
		}
    }

    void removeTextBubble()
    {
        TextBubble.SetActive(false); 
    }

    /// <summary>
    /// A new call cancels the previous hide timer. time 0 leaves the label shown.
    /// </summary>
    public void showUpVoiceover(string text, float time = 0f)
    {
        UpVoiceover.gameObject.SetActive(true);
        UpVoiceover.text = text;
		MyTimer.Remove(gameObject, upVoiceoverTimer);
		if (time > 0f)
		{
			upVoiceoverTimer = MyTimer.SetTimeout(gameObject, time, Util.HideGameObject, UpVoiceover.gameObject);
		}
    }
    public void showDownVoiceover(string text, float time = 0f)
    {
        DownVoiceover.gameObject.SetActive(true);
        DownVoiceover.text = text;
		MyTimer.Remove(gameObject, downVoiceoverTimer);
		if (time > 0f)
		{
			downVoiceoverTimer = MyTimer.SetTimeout(gameObject, time, Util.HideGameObject, DownVoiceover.gameObject);
		}
    }

	public delegate void CloseCallback(float delay);
	public void closePanel()
	{
		delayClose(0.7f);
	}
	/// <summary>
	/// Hides the overlays and fades the full-screen sprite from 1 to 0 over delay, then ends the
	/// session and restores lastPanelType. closeCallback runs at once with the delay, not when the
	/// timer fires.
	/// </summary>
	public void delayClose(float delay = 0)
	{
		setSkipButtonlVisible(false);
		BackgroundText.gameObject.SetActive(false);
		TextBubble.gameObject.SetActive(false);
		UpVoiceover.gameObject.SetActive(false);
		DownVoiceover.gameObject.SetActive(false);

		this.FadeTo(1f, 0f, 0f);
		this.FadeTo(0f, delay, 0f);

        MyTimer.SetTimeout(gameObject, delay, param =>{
			isUsing = false;
            UIManager.Instance.SetPanelActive(lastPanelType, true);
            UIManager.Instance.ClosePanel(ePanelType.ShieldingPanel, 0f);
        }, null);
        if (null != closeCallback)
        {
            closeCallback(delay);
        }
	}
	/// <summary>
	/// Saves the original text, then every t seconds increments i. While i &lt; num it appends str,
	/// and when i reaches num it restores the text. With num 7 this gives up to six dots per
	/// seven-tick cycle.
	/// </summary>
	void AnimaText(UILabel lb, string str, int num , float t)
	{

			string temp = lb.text;
			int strlong = lb.text.Length;
			int i = 0;

			MyTimer.Remove(gameObject, animaTextTimer);
		animaTextTimer = MyTimer.SetInterval(gameObject, t, parameter =>
			                                     {
			                                      	i++;

			                                      	if (i < num)
			                                      		lb.text = lb.text + str;
			                                      	else
			                                      	{
			                                      		i = 0;
			                                      		lb.text = temp.Substring(0, strlong);
			                                      	}
			                                      }, null);
	}


}
