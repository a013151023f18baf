/*
 * Plays a press clip on a UI button and restores its starting position and scale on disable, so an
 * interrupted clip never leaves the button displaced.
 */
using UnityEngine;

public class ButtonAnimation : MonoBehaviour {

	public AnimationClip m_Clip;

    private Vector3 originalPos;
    private Vector3 originalScale;

    void Awake()
    {
        this.originalPos = transform.localPosition;
        this.originalScale = transform.localScale;
    }

    void Start()
    {
        UIEventListener listener = Util.GetComponentEnsured<UIEventListener>(gameObject);
        listener.onPress += (GameObject go, bool state) => { OnPress(state); };

        Animation anim = Util.GetComponentEnsured<Animation>(gameObject);
        anim.AddClip(m_Clip, m_Clip.name);
    }

    void OnDisable()
    {
        transform.localPosition = originalPos;
        transform.localScale = originalScale;
    }

    private void OnPress(bool state)
    {
        if (state)
        {
            // Stopping first makes a repeated press restart the clip from its beginning; releases
            // (state false) do nothing.
            animation.Stop(m_Clip.name);
            animation.Play(m_Clip.name);
        }
    }
}
