/*
 * Adds Transform lookups that resolve a named child and read its components, and MonoBehaviour
 * helpers that run an action once after a Unity wait, using a coroutine started on that behaviour.
 */
using System;
using System.Collections;
using UnityEngine;

public static class UnityEngineExtension {
    public static T FindComponent<T>(this Transform mono, string name) where T : Component {
        var go = mono.transform.Find(name);
        // Transform.Find matches a direct child name or a slash-separated path, so a missing child
        // gives null rather than an exception.
        if (go == null) return null;
        return go.GetComponent<T>();
    }

    public static T[] FindComponentsInChildren<T>(this Transform mono, string name) where T : Component {
        var go = mono.transform.Find(name);
        if (go == null) return null;
        return go.GetComponentsInChildren<T>();
    }

    public static Coroutine StartWaitForEndOfFrame(this MonoBehaviour mono, Action action) {
        // The returned Coroutine can be passed to StopCoroutine on the same behaviour to cancel
        // the action before it runs.
        return mono.StartCoroutine(StartWaitForEndOfFrame(action));
    }

    private static IEnumerator StartWaitForEndOfFrame(Action action) {
        yield return new WaitForEndOfFrame();
        action();
    }

    public static Coroutine StartWaitForFixedUpdate(this MonoBehaviour mono, Action action) {
        return mono.StartCoroutine(StartWaitForFixedUpdate(action));
    }

    private static IEnumerator StartWaitForFixedUpdate(Action action) {
        yield return new WaitForFixedUpdate();
        action();
    }

    public static Coroutine StartWaitForSeconds(this MonoBehaviour mono, float seconds, Action action) {
        return mono.StartCoroutine(StartWaitForSeconds(seconds, action));
    }

    private static IEnumerator StartWaitForSeconds(float seconds, Action action) {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
