/*
 * Delegate signature for skeleton parse callbacks, receiving a tag name string.
 */
using UnityEngine;

public delegate void SkeletonParseCallBack(string tagName);
