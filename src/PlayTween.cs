/*
 * Restarts both tweens from the beginning: scale grows from one tenth to full size while z
 * rotation goes from -540 degrees to zero, so a slot spins in as it grows.
 */
using UnityEngine;

public class PlayTween : MonoBehaviour
{
    public TweenRotation mTrotation;
    public TweenScale mTscale;

    public PlayTween()
    {
    }

    public void palyTweenRotation()
    {
        this.mTscale.ResetToBeginning();
        this.mTscale.from = new Vector3(0.1f, 0.1f, 0.1f);
        this.mTscale.to = Vector3.one;
        this.mTscale.PlayForward();
        this.mTrotation.ResetToBeginning();
        this.mTrotation.from = new Vector3(0f, 0f, -540f);
        this.mTrotation.to = Vector3.zero;
        this.mTrotation.PlayForward();
    }
}
