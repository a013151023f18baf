/*
 * Callback taking an int index, a float timePercent and a UnityEngine Object.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public delegate void SlideStripCallback(int index, float timePercent, Object param);
