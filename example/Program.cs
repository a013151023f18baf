// The host's part, a stand-in for Unity's player and the game's first scene: it builds the scene's root objects with
// their inspector settings, runs the engine stand-in's frame loop and turns typed lines into the player's input.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
	static readonly Queue<string> lines = new Queue<string>();
	static float waitUntil;
	/// <summary>A drag's object, its move a frame and the frames gone: the press held DragHold frames, then DragMoves frames of moves.</summary>
	static GameObject dragged;
	static Vector2 dragStep;
	static int dragFrame;
	const int DragHold = 3, DragMoves = 6;
	/// <summary>InitGame's inspector setting isAllPackage; the start argument --isAllPackage=false turns it off.</summary>
	public static bool isAllPackage = true;

	/// <summary>No argument: the game's first scene; "SkillEditor": the game's skill editor scene; --isAllPackage=false turns
	/// InitGame's isAllPackage off.</summary>
	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		isAllPackage = Array.IndexOf(args, "--isAllPackage=false") < 0;
		if (args.Length == 1 && args[0] == "SkillEditor")
			BuildSkillEditor();
		else
			BuildScene();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				lock (lines) lines.Enqueue(line);
			lock (lines) lines.Enqueue("quit");
		});
		reader.IsBackground = true;
		reader.Start();
		while (Engine.Run(1f / Application.targetFrameRate) && BetweenFrames()) { }
		Application.Quit();
	}

	/// <summary>The first scene as the inspector keeps it; each object is filled in while inactive, then woken.</summary>
	public static void BuildScene()
	{
		GameObject uiRoot = Inactive("UIRoot");
		GameObject uiCameraGo = Child(uiRoot, "UICamera");
		Camera uiCamera = uiCameraGo.AddComponent<Camera>();
		uiCameraGo.AddComponent<UICamera>();
		GameObject anchor = Child(uiCameraGo, "UIRootAnchor");
		UIBehaviour ui = uiRoot.AddComponent<UIBehaviour>();
		ui.uiRoot = anchor;
		ui.uiCamera = uiCamera;
		anchor.AddComponent<UIStretch>();
		GameObject waiting = Child(anchor, "InternetWaitingPanel");
		waiting.SetActive(false);
		uiRoot.SetActive(true);

		GameObject bgm = new GameObject("BGM Player");
		bgm.AddComponent<AudioSource>();
		SceneLevel();

		GameObject init = Inactive("InitGame");
		init.AddComponent<LuaScriptBehaviour>().defaultFont = Child(init, "DefaultFont").AddComponent<UIFont>();	// a blank font asset
		init.AddComponent<UpdateGame>();
		init.AddComponent<SkeletonManager>();
		InitGame game = init.AddComponent<InitGame>();
		game.mUIRLT = ResourceLoadType.RLT_Resources;	// the UI comes from Resources/, no asset bundles are shipped
		game.isAllPackage = isAllPackage;
		game.touchEffectCamera = uiCamera;
		game.internetWaitingPanel = waiting;
		init.SetActive(true);
	}

	/// <summary>The level "Scene": the 2D scene and its camera.</summary>
	static void SceneLevel()
	{
		GameObject scene = Inactive("Scene");
		scene.AddComponent<Game2D.Scene>();
		GameObject sceneCamera = Child(scene, "SceneCamera");
		sceneCamera.tag = "MainCamera";
		sceneCamera.AddComponent<Camera>();
		sceneCamera.AddComponent<Game2D.View>();
		scene.SetActive(true);
	}

	/// <summary>
	/// The skill editor's scene: the object holding SkillEditor with its inspector values (the warrior of Config/Role.txt
	/// and its skill of Config/skill/skills.txt), the skeleton loader and the animation clock; its Awake asks for the level "Scene", built here
	/// when the engine loads it.
	/// </summary>
	public static void BuildSkillEditor()
	{
		Engine.onLoadLevel = level => { if (level == "Scene") SceneLevel(); };
		new GameObject("BGM Player").AddComponent<AudioSource>();
		GameObject editor = Inactive("SkillEditor");
		editor.AddComponent<UpdateGame>();
		editor.AddComponent<SkeletonManager>();
		SkillEditor skillEditor = editor.AddComponent<SkillEditor>();
		skillEditor.RoleId = 1;
		skillEditor.SkillId = 101;
		editor.SetActive(true);
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Runs between two frames: a drag's next step, or one command unless a wait is still running. False ends the loop.</summary>
	static bool BetweenFrames()
	{
		if (dragged != null)
		{
			if (++dragFrame > DragHold)
				UICamera.Drag(dragged, dragStep);
			if (dragFrame == DragHold + DragMoves)
			{
				UICamera.Press(dragged, false);
				dragged = null;
			}
			return true;
		}
		if (Time.time < waitUntil)
			return true;
		string line;
		lock (lines)
		{
			if (lines.Count == 0)
				return true;
			line = lines.Dequeue().Trim();
		}
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string rest = line.Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "quit":
					return false;
				case "wait":
					waitUntil = Time.time + float.Parse(words[1]);
					break;
				case "show":
					Show();
					break;
				case "click":
					UICamera.Click(Find(rest));
					break;
				case "drag":
					string[] d = rest.Split(' ');
					GameObject go = Find(string.Join(" ", d, 0, d.Length - 2));
					dragStep = new Vector2(float.Parse(d[d.Length - 2]), float.Parse(d[d.Length - 1])) / DragMoves;
					dragFrame = 0;
					UICamera.Press(go, true);
					dragged = go;
					break;
				case "type":
					UICamera.Type(Find(words[1]), words.Length > 2 ? words[2] : string.Empty);
					break;
				case "press":
					GUI.Press(words.Length > 2 ? words[1] + " " + words[2] : words[1]);
					break;
				case "swipe":
					EasyTouch.Swipe((EasyTouch.SwipeDirection)Enum.Parse(typeof(EasyTouch.SwipeDirection), words[1], true));
					break;
				default:
					Console.WriteLine("commands: click <path> | drag <path> <dx> <dy> | type <path> <text> | press <button text> | swipe <up|down|left|right> | show | wait <seconds> | quit");
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(line + ": " + e.Message);
		}
		return true;
	}

	/// <summary>
	/// An object path as show prints it: an open panel's name and its shown children's down to the object (name#n is the n-th
	/// of same-named siblings); the first such object in show's order.
	/// </summary>
	static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		Transform anchor = UIManager.Instance.uiRoot.transform;
		for (int i = 0; i < anchor.childCount; i++)
		{
			Transform t = anchor.GetChild(i);
			if (t.name != parts[0] || !Shown(t))
				continue;
			for (int p = 1; p < parts.Length && t != null; p++)
			{
				string[] nameAt = parts[p].Split('#');
				int n = nameAt.Length > 1 ? int.Parse(nameAt[1]) : 0;
				Transform parent = t;
				t = null;
				for (int c = 0; c < parent.childCount && t == null; c++)
					if (parent.GetChild(c).name == nameAt[0] && n-- == 0 && parent.GetChild(c).gameObject.activeSelf) t = parent.GetChild(c);
			}
			if (t != null)
				return t.gameObject;
		}
		throw new ArgumentException("no object " + path);
	}

	/// <summary>An open panel or overlay, as show prints it.</summary>
	static bool Shown(Transform panel)
	{
		return panel.gameObject.activeInHierarchy && Array.Exists(panel.GetComponents<Component>(), c => c is ViewPanel || c is UIPanel);
	}

	static void Show()
	{
		if (SkillEditor.isOpen)
		{
			// the editor's scene: its actors, each with the animation it plays and its hit points
			Console.WriteLine("[Scene]");
			foreach (Game2D.Actor a in Game2D.SceneController.instance.actors.Values)
				Console.WriteLine("  " + a.actor.index + " " + a.actor.name + " (" + a.actor.id + "): " + a.action + ", hp " + a.actor.hp + "/" + a.actor.maxHp + ", records " + a.fightRecordList.Count);
		}
		Transform anchor = UIManager.Instance.uiRoot.transform;
		for (int i = 0; i < anchor.childCount; i++)
		{
			Transform panel = anchor.GetChild(i);
			if (Shown(panel))
			{
				Console.WriteLine("[" + panel.name + "]");
				Print(panel, panel.name);
			}
		}
	}

	/// <summary>The text an object shows, and whether it takes clicks; its components are only looked at, as asking a placeholder for one adds it.</summary>
	static void Print(Transform t, string path)
	{
		if (Array.Exists(t.GetComponents<Component>(), c => c is UIButton || c is UIEventListener || c is UIEventTrigger) && !Array.Exists(t.GetComponents<Component>(), c => c is Collider && !((Collider)c).enabled))
			Console.WriteLine("  " + path + " (button)");
		foreach (Component c in t.GetComponents<Component>())
		{
			if (c is UIInput)
				Console.WriteLine("  " + path + " = [" + ((UIInput)c).value + "]");
			else if (c is UIToggle)
				Console.WriteLine("  " + path + " = " + (((UIToggle)c).value ? "[x]" : "[ ]"));
			else if (c is UILabel && !string.IsNullOrEmpty(((UILabel)c).text))
				Console.WriteLine("  " + path + ": " + ((UILabel)c).text);
		}
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			int same = 0;
			for (int j = 0; j < i; j++)
				if (t.GetChild(j).name == child.name) same++;
			if (child.gameObject.activeSelf)
				Print(child, path + "/" + child.name + (same > 0 ? "#" + same : ""));
		}
	}
}
