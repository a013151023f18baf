/*
 * Integer-keyed publish and subscribe hub. Each id maps to its handlers, and each handler keeps
 * the extra arguments given when it registered. notify calls every handler with those arguments
 * followed by the ones passed to notify. A handler is held at most once per id, and an id's entry
 * is removed when its last handler goes.
 */
using System;
using System.Collections.Generic;

public class OZEventManager
{
    public delegate void EventHandler(int id, params object[] args);

    // Names some screens give ids of OZEventType.
    public static class OZEvent { public const int EVENT_ID_LEVELUP = (int)OZEventType.ET_playerLevelUP; }
    public static class szEventIDs { public const int kEvent_VipPlatformUpdate = (int)OZEventType.ET_VIP; }

    static OZEventManager m_Instance;
    /// <summary>
    /// Handlers and their registration arguments per id; an id stays present only while at least
    /// one handler is registered.
    /// </summary>
    Dictionary<int, Dictionary<EventHandler, object[]>> _Events = new Dictionary<int, Dictionary<EventHandler, object[]>>();

    public OZEventManager() {}

    public static OZEventManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new OZEventManager();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// 通知
    /// </summary>
    public void notify(int id, params object[] args)
    {
        // Unknown ids are ignored. Example: a handler registered with ("a") and notified with (5)
        // receives ("a", 5).
        if (!_Events.ContainsKey(id))
        {
            return;
        }

        // A copy is walked: handlers register and unregister on this id while it runs (UIRole.ShowVip).
        foreach (var pair in new List<KeyValuePair<EventHandler, object[]>>(_Events[id]))
        {
            object[] allargs = new object[pair.Value.Length + args.Length];
            pair.Value.CopyTo(allargs, 0);
            args.CopyTo(allargs, pair.Value.Length);
            pair.Key(id, allargs);
        }
    }

    /// <summary>
    /// 注册某个事件
    /// handler: 事件处理
    /// args: 注册参数，一起传给处理函数的参数
    /// </summary>
    public bool register(int id, EventHandler handler, params object[] args)
    {
        // Ids below 1, null handlers and a handler already on this id are rejected with false.
        // Delegate equality decides duplicates, so the same method on the same target counts once.
        if (id < 1 || null == handler)
        {
            return false;
        }

        Dictionary<EventHandler, object[]> map = null;
        if (_Events.ContainsKey(id))
        {
            map = _Events[id];
        }
        else
        {
            map = new Dictionary<EventHandler, object[]>();
            _Events.Add(id, map);
        }

        if (map.ContainsKey(handler))
        {
            return false;
        }

        map.Add(handler, args);
        return true;
    }

    /// <summary>
    /// 取消某个处理
    /// </summary>
    public bool unregister(int id, EventHandler handler)
    {
        // Returns false when the id or the handler is not registered.
        if (!_Events.ContainsKey(id))
        {
            return false;
        }

        Dictionary<EventHandler, object[]> map = _Events[id];
        if (!map.ContainsKey(handler))
        {
            return false;
        }

        map.Remove(handler);
        if (0 == map.Count)
        {
            _Events.Remove(id);
        }

        return true;
    }
	/// <summary>
		/// 取消该事件所有Listener
	/// </summary>
    public bool unregister(int id)
    {
        // Drops every handler for the id at once; false if none were registered.
        if (!_Events.ContainsKey(id))
        {
            return false;
        }

		_Events.Remove(id);
		return true;
    }
}
