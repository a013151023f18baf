/*
 * Unity component exposing loop and duration settings for an effect.
 */
using UnityEngine;
using Game2D;

public class EffectBehaviour : MonoBehaviour
{
    /// <summary>
    /// 是否重复播放
    /// </summary>
    public bool isLoop = false;
    public float duration = 1;
}
