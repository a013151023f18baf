/*
 * Scrolls a material's main texture offset from one value toward another over a set time,
 * optionally repeating.
 */
using UnityEngine;

public class TextureOffsetAnim : MonoBehaviour {

    public Material material;

    public bool loop;/*是否循环*/
    public float duration;/*动画时间*/
    public Vector2 fromOffset;
    public Vector2 toOffset;
	// Use this for initialization
	void Start () {
        material.mainTextureOffset = fromOffset;
        updateDuration = duration;
        if (updateDuration < 0)
        {
            updateDuration = 0;
        }
        // The step per frame is (to - from) / duration / targetFrameRate, since both ternary
        // branches reduce to to - from. For example, moving from 0 to 1 over 2 s at 30 fps adds
        // 1/60 each frame.
        perOffset.x = (fromOffset.x > toOffset.x ? -(fromOffset.x - toOffset.x) : (toOffset.x - fromOffset.x)) /
            duration / Application.targetFrameRate;
        perOffset.y = (fromOffset.y > toOffset.y ? -(fromOffset.y - toOffset.y) : (toOffset.y - fromOffset.y)) /
            duration / Application.targetFrameRate;
	}

    private float updateDuration;
    private Vector2 perOffset = Vector2.zero;
	// Update is called once per frame
	void Update () {
        if (updateDuration <= 0)
        {
            return;
        }
        var curOffset = material.mainTextureOffset;
        // A fixed step is added each frame, while the remaining time falls by the real frame time.
        curOffset.x += perOffset.x;
        curOffset.y += perOffset.y;

        material.mainTextureOffset = curOffset;
        updateDuration -= Time.deltaTime;
        if (updateDuration <= 0)
        {
            // On loop the offset restarts at fromOffset plus any overshoot past toOffset, and the
            // timer resets; otherwise updates stop.
            if (loop)
            {
                curOffset = fromOffset;
                curOffset.x += (material.mainTextureOffset.x - toOffset.x);
                curOffset.y += (material.mainTextureOffset.y - toOffset.y);
                material.mainTextureOffset = curOffset ;
                updateDuration = duration;
            }
        }
	}
}
