/*
 * Plays a sprite-sheet animation by moving a UITexture's uvRect across a grid of frames; on enable
 * it waits Delay, steps through every frame over Duration, and with Loop repeats every Duration
 * plus Interval.
 */
using UnityEngine;

//序列帧动画
public class FrameAnimation : MonoBehaviour
{
    // 图片集
    public UITexture Texture;
    // 图片格式(x: 行数 - y: 列数)
    public Vector2 Tiles;
    // 延迟时间
    public float Delay;
    // 持续时间
    public float Duration;
    // 间隔时间
    public float Interval;
    // 循环
    public bool Loop;

    private int number;

    void Awake()
    {
        Tiles.x = Mathf.Max((int)Tiles.x, 1);
        Tiles.y = Mathf.Max((int)Tiles.y, 1);
        number = (int)Tiles.x * (int)Tiles.y;
    }

    // 设置图片集的Rect
    private void nextFrame(int index)
    {
        Vector2 unit = new Vector2(1 / Tiles.x, 1 / Tiles.y);
        int x = index % (int)Tiles.x;
        // The row is flipped because UV y grows upward, so index 0 is the top-left cell; e.g.
        // Tiles (4,2) and index 5 give x 1, y 0 and rect (0.25, 0, 0.25, 0.5).
        int y = (int)Tiles.y - (index / (int)Tiles.x) - 1;
        Texture.uvRect = new Rect(x * unit.x, y * unit.y, unit.x, unit.y);
    }

    // 播放
    private void play()
    {
        float unit = Duration / number;
        // Schedules number+1 steps spaced Duration/number apart, so the last one fires at exactly
        // Duration.
        for (int i = 0; i < number + 1; i++)
        {
            MyTimer.SetTimeout(gameObject, unit * i, Util.ConstructOneObjectCallback<int>(nextFrame), i);
        }
    }
    private void OnEnable()
    {
        nextFrame(number);
        MyTimer.Clear(gameObject);
        MyTimer.SetTimeout(gameObject, Delay, (param) =>
        {
            play();
            // 循环播放动画
            if (Loop)
                MyTimer.SetInterval(gameObject, Duration + Interval, Util.ConstructOneObjectCallback(play), null);
        }, null);
    }
}
