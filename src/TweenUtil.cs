/*
 * Holds tween settings set in the inspector and exposes the most recently awakened component
 * through a static field.
 */
using UnityEngine;

public class TweenUtil : MonoBehaviour
{
    public static TweenUtil instance;
    public Vector3 position;
    public Vector3 movePostition;
    public float time;
    public iTween.EaseType type = iTween.EaseType.easeInBack;
    public float speed = 20;

    void Awake()
    {
        instance = this;
    }

}
