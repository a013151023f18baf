/*
 * Counts an integer Cur toward Total by steps of one, TimeScale steps per frame, and draws it as a
 * bar that wraps every MaxWide units. The width is Cur % MaxWide + 1, so MaxWide must not be zero.
 * TweenToMaxWideHandle fires each time an upward count lands on a multiple of MaxWide, and
 * TweenFinishedHandle fires on arrival or on stopPlay. Init sets the starting count without
 * playing, and Play sets the target and starts.
 */
using UnityEngine;

public class TweenProcess : MonoBehaviour
{
    public int TimeScale = 8;
    public UISprite Process_Pic;
    public UILabel Process_Label;
    public int MaxWide;
    public int MaxHeight;
    public TweenFinished TweenFinishedHandle;
    public TweenToMaxWide TweenToMaxWideHandle;

    private bool bPlayTween;
    private int Total;
    private int Cur;
    private int tmp;

    void Update()
    {
        if(!bPlayTween)
        {
            return;
        }
        for(int i = 0;i!=TimeScale;++i)
        {
            // This fires only when the last step went up and Cur is now a positive multiple of
            // MaxWide.
            if(Cur % MaxWide == 0&&tmp!=0&&tmp == 1&&Cur > 0&&TweenToMaxWideHandle != null)
            {
                TweenToMaxWideHandle(this);
            }
            // The direction is worked out again on every step.
            tmp = (Cur <= Total)?1:-1;
            Cur = Cur + tmp; 
            if((Cur == Total)||(i == TimeScale-1))
            {
                // The sprite is resized only on arrival or on the frame's last step. With MaxWide
                // 100, Cur 250 gives width 51 and the label "51%".
                Process_Pic.SetDimensions(Cur%MaxWide + 1,MaxHeight);
                if(Process_Label != null)
                {
                    Process_Label.text = ((int)(Process_Pic.width/(float)MaxWide*100)).ToString()+"%";
                }
            }
            if(Cur == Total)
            {
                bPlayTween = false;
                // The check at the top never sees the final step, so an upward finish on a
                // multiple is reported here.
                if (TweenToMaxWideHandle != null && tmp == 1 && Cur > 0 && Cur % MaxWide == 0)
                {
                    TweenToMaxWideHandle(this);
                }
                // Setting tmp to 0 keeps the wrap check at the top from firing again after
                // playback ends.
                tmp = 0;
                if (TweenFinishedHandle != null)
                {
                    TweenFinishedHandle(this);
                }
                break;
            }
        }
    }

    public void Init(int Cur)
    {
        // Any playback in progress stops without TweenFinishedHandle being called.
        bPlayTween = false;
        Total = 0;
        tmp = 0;
        this.Cur = Cur;
    }

    public void Play(int Total)
    {
        // Asking for the current value does not start playback, so no finished event fires.
        if(Cur == Total)
        {
            return;
        }
        this.Total = Total;
        bPlayTween = true;
    }

    public void stopPlay()
    {
        // TweenFinishedHandle fires only if playback was running.
        if (bPlayTween)
        {
            bPlayTween = false;
            if (TweenFinishedHandle != null)
            {
                TweenFinishedHandle(this);
            }
        }
    }

    public bool IsPlaying()
    {
        return bPlayTween;
    }
}
