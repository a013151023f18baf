/*
 * Static helpers for rounding floats, clearing and relayering child objects, and loading a texture
 * from a URL inside a coroutine.
 */
using System.Collections;
using UnityEngine;


public class MyTools
{
    public static double Format(float v)
    {
        // Midpoints round away from zero: 2.5 gives 3 and -2.5 gives -3.
        return System.Math.Round(v, System.MidpointRounding.AwayFromZero);
    }
    public static decimal Format(float v, int digis)
    {
        return System.Math.Round((decimal)v, digis, System.MidpointRounding.AwayFromZero);
    }

    public static double Fmt(float v, int digis = 2)
    {
        // Uses the default to-even midpoint rule, unlike Format.
        return System.Math.Round((double)v, digis);
    }

    public static void ClearItems(Transform root)
    {
        for (int i = 0; i < root.childCount; ++i)
        {
            // Object.Destroy takes effect after the current frame, so children stay attached and
            // childCount stays fixed while the loop runs.
            Object.Destroy(root.GetChild(i).gameObject);
        }
    }

    public static void ChangeLayer(GameObject go, int layer, bool onlyCurrentObj = false)
    {
        if (go == null)
        {
            return;
        }

        go.layer = layer;

        if (onlyCurrentObj)
        {
            return;
        }

        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject obj = go.transform.GetChild(i).gameObject;
            ChangeLayer(obj, layer, false);
        }
    }

    public static IEnumerator GetTexture(string url, TwoParamCallback<WWW, UITexture> handler, UITexture texture)
    {
        WWW www = new WWW(url);
        yield return www;
        // The handler runs only on success; an error response calls nothing.
        if (www.isDone && (www.error == null) && (handler != null))
        {
            handler(www, texture);
        }
    }
}
