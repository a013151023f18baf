/*
 * Load callback with package name, asset name, loaded Object and optional arg.
 */
using UnityEngine;

public delegate void ResourceLoadCallBack(string pkg, string name, Object obj, object arg = null);
