// Stand-in for the iTween library: a move, shake or colour tween on a GameObject reaches its end value over the time given (after its delay) and then calls its oncomplete; easing is linear, colours are not drawn.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeOutSine, easeInOutSine, easeInBack }

	string kind;
	Hashtable args;
	string tweenName;
	float delay;
	float time;
	float elapsed;
	bool started;
	bool done;
	bool isLocal;
	Vector3[] points;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, "moveby", args);
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		// The object never leaves the spot where the shake starts here. iTween's ShakePosition
		// jitters it by the given amount before settling it back.
		Launch(target, "shake", args);
	}

	public static void ColorTo(GameObject target, Color color, float time)
	{
		ColorTo(target, Hash("color", color, "time", time));
	}

	public static void ColorTo(GameObject target, Hashtable args)
	{
		Launch(target, "color", args);
	}

	/// <summary>Ends the object's tweens where they are, without their oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		StopByName(target, null);
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (name == null || tween.tweenName == name)
			{
				tween.done = true;
				Destroy(tween);
			}
		}
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		// Only the keys that Begin, Update and Send read have any effect. easetype and looptype
		// are never read, so a looping tween runs once here, unlike in iTween.
		tween.args = args;
		tween.tweenName = args["name"] as string;
		tween.delay = Number(args["delay"]);
		tween.time = Number(args["time"]);
		tween.isLocal = args["islocal"] is bool && (bool)args["islocal"];
	}

	static float Number(object value)
	{
		return value == null ? 0f : System.Convert.ToSingle(value);
	}

	Vector3 Position
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	/// <summary>The path from where the object is when the tween starts (after its delay).</summary>
	void Begin()
	{
		started = true;
		Vector3 from = Position;
		Vector3 to = from;
		if (args["path"] is Vector3[])
		{
			Vector3[] path = (Vector3[])args["path"];
			points = new Vector3[path.Length + 1];
			points[0] = from;
			path.CopyTo(points, 1);
		}
		else
		{
			if (kind == "move")
			{
				if (args["position"] is Vector3)
					to = (Vector3)args["position"];
				to = new Vector3(args["x"] != null ? Number(args["x"]) : to.x, args["y"] != null ? Number(args["y"]) : to.y, args["z"] != null ? Number(args["z"]) : to.z);
			}
			else if (kind == "moveby")
			{
				to = new Vector3(from.x + Number(args["x"]), from.y + Number(args["y"]), from.z + Number(args["z"]));
			}
			points = new Vector3[] { from, to };
		}
		if (args["speed"] != null)
		{
			float length = 0f;
			for (int i = 1; i < points.Length; i++)
				length += Vector3.Distance(points[i - 1], points[i]);
			time = length / Number(args["speed"]);
		}
	}

	void Update()
	{
		if (done)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!started)
			Begin();
		float t = time > 0f ? Mathf.Min(1f, (elapsed - delay) / time) : 1f;
		if (kind != "color")
		{
			// A shake ends where it began.
			float along = kind == "shake" ? 0f : t * (points.Length - 1);
			int i = Mathf.Min((int)along, points.Length - 2);
			Vector3 a = points[i], b = points[i + 1];
			float f = along - i;
			Position = new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
		}
		Send("onupdate");
		if (t >= 1f)
		{
			done = true;
			Destroy(this);
			Send("oncomplete");
		}
	}

	void Send(string callback)
	{
		string method = args[callback] as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject target = args[callback + "target"] as GameObject ?? gameObject;
		target.SendMessage(method, args[callback + "params"], SendMessageOptions.DontRequireReceiver);
	}
}
