/*
 * Delegate signature receiving one TweenProcess instance.
 */
using UnityEngine;
 
public delegate void TweenFinished(TweenProcess tp);
