/*
 * Another delegate signature that also receives a single TweenProcess.
 */
using UnityEngine;

public delegate void TweenToMaxWide(TweenProcess tp);
