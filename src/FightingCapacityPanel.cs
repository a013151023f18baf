/*
 * Shows a popup for a change in fighting capacity and merges bursts of changes into one animation.
 * Play records the starting value on the first call of a burst and restarts a 0.3-second timer on
 * every call. When the timer fires, DelayPlay reopens a fresh panel and play runs the
 * fade-and-count sequence, after which completeCallback refreshes the formation panel's capacity
 * label. The static fields delayTimer and lastFightCapacity tie these calls together.
 */
using UnityEngine;

public class FightingCapacityPanel : ViewPanel
{
    static object delayTimer;

    public GameObject Value;
    public UILabel Current;
    public UILabel Sign;
    public UILabel Increment;

    static int lastFightCapacity;
        
    /// <summary>
    /// For example, Play(1000, 50) followed by Play(1050, 20) within 0.3 seconds keeps
    /// lastFightCapacity at 1000 and fires DelayPlay(1000, 70), using the last call's target.
    /// </summary>
    public static void Play( int original, int increment )
    {
        if( delayTimer == null )
        {
            lastFightCapacity = original;
        }
        else
        {
            MyTimer.Remove( delayTimer );
        }
        delayTimer = MyTimer.SetTimeout( 0.3f, delegate( object param )
        {
            DelayPlay( lastFightCapacity, original + increment - lastFightCapacity  );
        }, null );
    }

    public static void DelayPlay( int original, int increment )
    {
        delayTimer = null;

        // Closing first means each burst starts on a newly shown panel.
        UIManager.Instance.ClosePanel( ePanelType.FightingCapacityPanel, 0 );
        FightingCapacityPanel panel = UIManager.Instance.ShowPanel( ePanelType.FightingCapacityPanel, 0 ) as FightingCapacityPanel;
        panel.play( original, increment );        
    }

    void play( int original, int increment )
    {
        string sign = increment <= 0 ? "-" : "+";
        Sign.color = increment <= 0 ? Color.red : Color.green;
        Sign.text = sign;
        Current.text = original + "";
        Increment.text = Mathf.Abs( increment ) + "";
        Value.transform.localPosition = new Vector3( Mathf.Max( Current.width, Increment.width ), 0, 0 );

        // The animation runs only when BattlePanel is not active and the change is nonzero.
        // Otherwise the label refresh happens at once and the panel closes.
        bool battlePanelActive = true;
        if( UIManager.Instance.GetPanelActive( ePanelType.BattlePanel ) )
        {
            battlePanelActive = false;
        }

        if( battlePanelActive && increment != 0 )
        {
            // Timeline: sign and amount are hidden at 0, fade in from 0.1, count from 0.6 for 0.48
            // seconds and fade out from 1.0. The whole panel fades from 2.0 and closes at 2.4.
            float delay = 0;

            if( increment > 0 )
            {
                UIMusic.Instance.PlayUISound( eMusicType.FightingCapacityincrease );
            }
            else
            {
                UIMusic.Instance.PlayUISound( eMusicType.FightingCapacitydecrease );
            }
            MyTween.BeginAlpha( Sign.gameObject, 0.0f, 0f, delay, gameObject );
            MyTween.BeginAlpha( Increment.gameObject, 0.0f, 0f, delay, gameObject );
            delay += 0.1f;

            MyTween.BeginAlpha( Sign.gameObject, 0.3f, 1f, delay, gameObject );
            MyTween.BeginAlpha( Increment.gameObject, 0.3f, 1f, delay, gameObject );
            delay += 0.5f;

            MyTimer.Run( gameObject, 0.48f, delegate( float deltaTime, float durationTime, object param )
            {
                // At a ratio of 0.5 with increment 70, Current shows original + 35 and Increment
                // shows 35.
                int inc = (int)Mathf.Round( deltaTime / durationTime * increment );
                Current.text = ( original + inc ) + "";
                Increment.text = Mathf.Abs( ( increment - inc ) ) + "";
            }, completeCallback, null, delay, false );
            delay += 0.40f;

            MyTween.BeginAlpha( Sign.gameObject, 0.3f, 0f, delay, gameObject );
            MyTween.BeginAlpha( Increment.gameObject, 0.3f, 0f, delay, gameObject );
            delay += 1f;

            MyTween.BeginAlpha( gameObject, 0.4f, 0f, delay, gameObject );
            delay += 0.4f;
            MyTimer.SetTimeout( gameObject, delay, UIManager.Instance.DelayClosePanel, ePanelType.FightingCapacityPanel );
        }
        else
        {
            completeCallback( null );
            UIManager.Instance.ClosePanel( ePanelType.FightingCapacityPanel, 0 );
        }
    }

    void completeCallback( object param = null )
    {
        // The label is set from the account's stored capacity, not from the animated value.
        BattleFormationPanel panel = UIManager.Instance.GetPanel( ePanelType.BattleFormationPanel ) as BattleFormationPanel;
        if( panel != null )
        {
            panel.FightingCapacity.text = Account.instance.mPlayer.mFightCapacity + "";
            UIMusic.Instance.StopUISound( eMusicType.FightingCapacityincrease );
        }
        if( RoleManager.Instance != null )
        {
        }
    }
}
