/*
 * Shows the win or loss screen at the end of a battle. Each static Show method opens the panel
 * through UIManager, runs initCommon for touch handling and music, then runs a mode-specific init
 * that sets the title text, texture and colours. That init ends in playEffect, which hides the
 * parts and reveals them after a short delay, with a scale bounce on a win. A touch, or a timer
 * when delay is positive, runs OnTouchScreen. Awake and Close bracket the panel by clearing and
 * restoring SceneController.IsActorc.
 */
using UnityEngine;
using Game2D;

public class BattleEndPanel : ViewPanel
{
    public UITexture TitleLogo;
    public UILabel Title;
    public UILabel Describe;
    public UILabel TouchText;
    public GameObject Effect;

    private NoParamCallback touchCallback;
    private object autoTouchEvent;

    /// <summary>
    /// Channel values are given on a 0–255 scale and divided by 255 to fit Unity's 0–1 range.
    /// </summary>
    public Color SuccessColor = new Color(255 / 255f, 245 / 255f, 148 / 255f);
    public Color FailureColor = new Color(90 / 255f, 168 / 255f, 1);

    private bool touchOnce = true;

    /// <summary>
    /// If the battle panel is up when this panel is created, its chat is closed and IsActorc is
    /// cleared until Close sets it back.
    /// </summary>
    private void Awake()
    {
        if(UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
        {
            BattlePanel panel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
            UIMessage message = Util.getChildren(panel.gameObject, "Message").GetComponent<UIMessage>();
            message.CloseChat();
            SceneController.instance.IsActorc = false;
        }
    }

    public override void Close()
    {
        SceneController.instance.IsActorc = true;
    }

    /// <summary>
    /// Sets up touch handling first, then swaps the BGM for the win or loss track and plays the UI
    /// sound; on a win the player's actor, if found, also plays winBattle.
    /// </summary>
    private void initCommon(bool isSuccess,NoParamCallback touchCallback,float delay)
    {
        initTouchEvent(touchCallback, delay);

        MusicManager.Instance.StopBGM(MusicManager.Instance.BGM_Name);
        if (isSuccess)
        {
            MusicManager.Instance.PlayBGM("win", false);
            Actor actor = SceneController.instance.GetActor(SceneController.instance.playerActorId);
            if(actor != null)
            {
                actor.PlayActionVoiceAndEffect("winBattle");
            }
            UIMusic.Instance.PlayUISound(eMusicType.CheckpointSuccess);
        }
        else
        {
            MusicManager.Instance.PlayBGM("loss", false);
            UIMusic.Instance.PlayUISound(eMusicType.CheckpointFail);
        }
    }

    /// <summary>
    /// Runs from a touch and from the auto timer. The panel closes only when touchOnce is true, and
    /// the callback runs either way. The pending timer is removed so that a manual touch is not
    /// followed by a second timed call.
    /// </summary>
    public void OnTouchScreen()
    {
        if (touchOnce)
        {
            UIManager.Instance.ClosePanel(ePanelType.BattleEndPanel);
        }
            
        if (touchCallback != null)
        {
            touchCallback();
        }

        MyTimer.Remove(gameObject, autoTouchEvent);
    }

    private void initTouchEvent(NoParamCallback touchCallback, float delay)
    {
        this.touchCallback = touchCallback;
        // Cancels any timer left from an earlier show before setting a new one.
        MyTimer.Remove(gameObject, autoTouchEvent);
        if (delay > 0)
        {
            autoTouchEvent = MyTimer.SetTimeout(gameObject, delay, Util.ConstructOneObjectCallback(OnTouchScreen), null);
        }
        // Example: delay 3 closes the panel by itself after 3 seconds. Delay 0 sets no timer, and
        // a touch closes the panel. Delay -1 sets no timer, and a touch only runs the callback,
        // leaving the panel open.
        touchOnce = delay >= 0;
    }

    private void setColor(Color color)
    {
        Title.color = color;
        Describe.color = color;
        TouchText.color = color;
    }

    private void initBattleEnd(bool isSuccess)
    {
        if (isSuccess)
        {
            Title.text = Language.Lang(1570654);
            TitleLogo.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_win_bg") as Texture;
            setColor(SuccessColor);

        }
        else
        {
            Title.text = Language.Lang(1000001217);
            TitleLogo.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_lost_bg") as Texture;
            setColor(FailureColor);
        }

        Describe.text = string.Empty;

        playEffect(isSuccess, TitleLogo.gameObject);
    }

    private void initInfiniteEnd(bool isSuccess)
    {
        // A win counts the current wave, and a loss counts only the waves before it. Example:
        // CurWave 5 gives 4 on a loss; CurWave 0 gives -1, which Mathf.Max below shows as 0.
        int wave = isSuccess ? BattlePanel.CurWave : BattlePanel.CurWave - 1;
        if (isSuccess)
        {
            Title.text = Language.Lang(1570211);
            Describe.gameObject.SetActive(true);
            Describe.text = Language.Lang(1570212);
            setColor(SuccessColor);
        }
        else
        {
            // The loss title is wrapped in a colour tag built from SuccessColor and closed by [-],
            // with the wave number in bold yellow markup; setColor is not called on this path.
            Title.text = Util.ColorToHex(SuccessColor) + Language.Lang(1570213, "[FFFF00][b]" + Mathf.Max(wave, 0) + "[/b][-]") + "[-]";
            Title.fontSize = 60;
            Describe.text = string.Empty;
        }

        playEffect(isSuccess, Title.gameObject);
    }

    private void initAdventureEnd(bool isSuccess)
    {
        if (isSuccess)
        {
            Title.text = Language.Lang(1570654);
            TitleLogo.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_win_bg") as Texture;
            setColor(SuccessColor);

        }
        else
        {
            Title.text = Language.Lang(1000001217);
            TitleLogo.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_lost_bg") as Texture;
            setColor(FailureColor);
        }

        Describe.text = string.Empty;

        playEffect(isSuccess, TitleLogo.gameObject);
    }

    /// <summary>
    /// Hides all four parts, then shows the title, titleGo and the description after 0.3 s.
    /// TitleLogo is not re-shown unless it is titleGo, so in infinite mode it stays hidden.
    /// </summary>
    private void playEffect(bool isSuccess,GameObject titleGo)
    {
        Title.gameObject.SetActive(false);
        TitleLogo.gameObject.SetActive(false);
        Describe.gameObject.SetActive(false);
        Effect.SetActive(false);

        MyTimer.SetTimeout(gameObject, 0.3f, Util.ShowGameObject, Title.gameObject);
        MyTimer.SetTimeout(gameObject, 0.3f, Util.ShowGameObject, titleGo.gameObject);
        MyTimer.SetTimeout(gameObject, 0.3f, Util.ShowGameObject, Describe.gameObject);

        if (isSuccess)
        {
            // On a win titleGo snaps to 2.5, shrinks to 0.6, overshoots to 1.5 and settles at 1,
            // with the later steps offset by 0.2 and 0.3; Effect appears at 0.7 s and stays hidden
            // on a loss.
            MyTween.BeginScale(titleGo.gameObject, 0f, new Vector3(2.5f, 2.5f, 1));
            MyTween.BeginScale(titleGo.gameObject, 0.2f, new Vector3(0.6f, 0.6f, 1));
            MyTween.BeginScale(titleGo.gameObject, 0.1f, new Vector3(1.5f, 1.5f, 1), 0.2f);
            MyTween.BeginScale(titleGo.gameObject, 0.1f, Vector3.one, 0.3f);
            MyTimer.SetTimeout(gameObject, 0.7f, Util.ShowGameObject, Effect);
        }
    }

    public static void Show(bool isSuccess,NoParamCallback touchCallback = null,float delay = 0)
    {
        BattleEndPanel panel = UIManager.Instance.ShowPanel(ePanelType.BattleEndPanel) as BattleEndPanel;
        panel.initCommon(isSuccess,touchCallback, delay);
        panel.initBattleEnd(isSuccess);
    }

    public static void ShowInfiniteEnd(bool isSuccess, NoParamCallback touchCallback = null, float delay = 0)
    {
        BattleEndPanel panel = UIManager.Instance.ShowPanel(ePanelType.BattleEndPanel) as BattleEndPanel;
        panel.initCommon(isSuccess, touchCallback, delay);
        panel.initInfiniteEnd(isSuccess);
    }

    public static void ShowAdventureEnd(bool isSuccess, NoParamCallback touchCallback = null, float delay = 0)
    {
        BattleEndPanel panel = UIManager.Instance.ShowPanel(ePanelType.BattleEndPanel) as BattleEndPanel;
        panel.initCommon(isSuccess, touchCallback, delay);
        panel.initAdventureEnd(isSuccess);
    }
}
