// Stand-in for the Unity engine: WWW, Resources, AssetBundle and TextAsset reading plain files; a view file makes a placeholder prefab.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
	}

	/// <summary>file:// reads the file (a ?query ignored); http:// is fetched from 127.0.0.1 only.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		public readonly string url;
		byte[] m_bytes;
		string m_error;
		Task task;
		public ThreadPriority threadPriority = ThreadPriority.Normal;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://"))
			{
				string path = Uri.UnescapeDataString(url.Substring(7).Split('?')[0]);
				if (Directory.Exists(path)) m_bytes = new byte[0];
				else if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
				else m_error = "Couldn't open file " + path;
				return;
			}
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Host != "127.0.0.1" && uri.Host != "localhost"))
			{
				m_error = "Couldn't resolve host name";
				return;
			}
			task = Fetch(uri);
		}
		async Task Fetch(Uri uri)
		{
			try
			{
				using (HttpResponseMessage r = await http.GetAsync(uri))
				{
					byte[] b = await r.Content.ReadAsByteArrayAsync();
					if (r.IsSuccessStatusCode) m_bytes = b; else m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { m_error = e.Message; }
		}
		public bool isDone { get { return task == null || task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return isDone && m_bytes != null ? m_bytes : new byte[0]; } }
		public int size { get { return bytes.Length; } }
		public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		public AssetBundle assetBundle
		{
			get
			{
				if (!isDone || m_error != null) return null;
				string path = url.StartsWith("file://") ? Uri.UnescapeDataString(url.Substring(7).Split('?')[0]) : null;
				return path != null && Directory.Exists(path) ? new AssetBundle(path) : AssetBundle.CreateFromMemoryImmediate(bytes);
			}
		}
		public void Dispose() { }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
		public static string EscapeURL(string s, Encoding e) { return HttpUtility.UrlEncode(s, e); }
		public static string UnEscapeURL(string s, Encoding e) { return HttpUtility.UrlDecode(s, e); }
	}

	/// <summary>A bundle is a folder, or a zip of one, holding its assets as Resources holds them.</summary>
	public class AssetBundle : Object
	{
		readonly Dictionary<string, Func<byte[]>> files = new Dictionary<string, Func<byte[]>>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		readonly bool byFileName;

		internal AssetBundle(string folder, bool byFileName = true)
		{
			this.byFileName = byFileName;
			if (Directory.Exists(folder))
				foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				{
					string file = f;
					files[Path.GetRelativePath(folder, f).Replace('\\', '/')] = () => File.ReadAllBytes(file);
				}
		}
		AssetBundle(ZipArchive zip)
		{
			byFileName = true;
			foreach (ZipArchiveEntry e in zip.Entries)
			{
				ZipArchiveEntry entry = e;
				files[e.FullName] = () => { using (var s = new MemoryStream()) { entry.Open().CopyTo(s); return s.ToArray(); } };
			}
		}
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			try { return new AssetBundle(new ZipArchive(new MemoryStream(binary))); }
			catch (InvalidDataException) { Debug.LogError("The asset bundle can't be loaded: not a bundle"); return null; }
		}
		public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? CreateFromMemoryImmediate(File.ReadAllBytes(path)) : null; }

		string Find(string name)
		{
			name = name.Replace('\\', '/');
			foreach (string f in files.Keys)
			{
				string noExt = f.Substring(0, f.Length - Path.GetExtension(f).Length);
				if (string.Equals(f, name, StringComparison.OrdinalIgnoreCase) || string.Equals(noExt, name, StringComparison.OrdinalIgnoreCase)
					|| (byFileName && string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)))
					return f;
			}
			return null;
		}
		public bool Contains(string name) { return Find(name) != null; }
		static Type KindOf(string file)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".png": case ".jpg": case ".tga": return typeof(Texture2D);
				case ".mp3": case ".ogg": case ".wav": return typeof(AudioClip);
				default: return typeof(TextAsset);
			}
		}
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public T Load<T>(string name) where T : Object { return (T)Load(name, typeof(T)); }
		public Object Load(string name, Type type)
		{
			type = type ?? typeof(Object);
			string file = Find(name);
			bool component = typeof(Component).IsAssignableFrom(type);
			bool plain = type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset) && !component;
			if (file == null) return plain ? Placeholder.Blank(type, Path.GetFileName(name)) : null;
			bool view = file.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase);
			if (!view && type == typeof(Object)) type = KindOf(file);
			string key = file + "|" + (view ? "view" : type.FullName);
			Object o;
			if (!loaded.TryGetValue(key, out o))
			{
				string assetName = Path.GetFileNameWithoutExtension(file);
				byte[] data = files[file]();
				if (view) o = Placeholder.View(assetName, Encoding.UTF8.GetString(data));
				else if (type == typeof(TextAsset)) o = new TextAsset { name = assetName, data = data };
				else if (!component && type != typeof(GameObject)) { o = Placeholder.Blank(type, assetName); if (o is Texture2D) ((Texture2D)o).LoadImage(data); }
				loaded[key] = o;
			}
			if (view && component) return ((GameObject)o).GetComponent(type);
			return view && plain ? null : o;
		}
		public Object[] LoadAll(string path, Type type)
		{
			var l = new List<Object>();
			string prefix = path.Length == 0 ? "" : path.TrimEnd('/') + "/";
			foreach (string f in new List<string>(files.Keys))
				if (f.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && f.IndexOf('/', prefix.Length) < 0)
				{
					Object o = Load(f, typeof(Object));
					if (o is GameObject && typeof(Component).IsAssignableFrom(type))
						o = Array.Find(((GameObject)o).GetComponents<Component>(), c => type.IsInstanceOfType(c));
					if (o != null && type.IsInstanceOfType(o)) l.Add(o);
				}
			return l.ToArray();
		}
		public Object[] LoadAll() { return LoadAll("", typeof(Object)); }
		public Object mainAsset { get { return null; } }
		public void Unload(bool unloadAllLoadedObjects) { loaded.Clear(); }
	}

	public static class Resources
	{
		static AssetBundle folder;
		static AssetBundle Folder { get { return folder ?? (folder = new AssetBundle(Path.Combine(Application.dataPath, "Resources"), false)); } }
		public static Object Load(string path) { return Folder.Load(path, typeof(Object)); }
		public static Object Load(string path, Type type) { return Folder.Load(path, type); }
		public static T Load<T>(string path) where T : Object { return (T)Folder.Load(path, typeof(T)); }
		public static Object[] LoadAll(string path) { return Folder.LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type type) { return Folder.LoadAll(path, type); }
		/// <summary>Editor only: a player gets null.</summary>
		public static T LoadAssetAtPath<T>(string path) where T : Object { return null; }
		public static Object LoadAssetAtPath(string path, Type type) { return null; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		public static void UnloadAsset(Object asset) { }
	}

	/// <summary>
	/// A view file (NAME.prefab, plain text) stands for a prefab. Each line: a component type of the root;
	/// "child/path: Type Type" for a child's components ("/" is the root; the word "inactive" saves the child hidden, as a prefab's
	/// hidden child whose behaviours wake when the code first shows it; "name: absent" for a child of the root that the prefab lacks and
	/// Find must not make, as the code looks it up to add it once); "child/path: onClick Type.Method" for a button the inspector
	/// wired to a method of the nearest component of that type at or above the child, else of the root's, or of another object's
	/// ("other/path/Type.Method") (the list of the child's own UIEventTrigger or UIToggle where it holds one, "onChange" for a toggle;
	/// "child/path: Comp.list Type.Method" for another EventDelegate list of the child's component Comp); "Type.field = N" for the
	/// length of an array or list field (or "Type.field = a b c" for its elements' names, "null" for an empty one;
	/// "child/path/Type.field = ..." for a child's component, the elements under the child); "child/path/Type.field = value" for a
	/// number, text, enum or Vector4 field or a Vector3 property ("child/Transform.localPosition = x y z"), or what a reference field
	/// points at ("null", "." for the root, a child's path);
	/// "@TIME Function [text]" for an event of the root's Animation clip "Animation", which the events make as long as the last one.
	/// The root's own components are all added before their fields are filled, so a field of a type the root holds points at it (a bag
	/// beside its panel).
	/// </summary>
	static class Placeholder
	{
		internal static Object Blank(Type type, string name)
		{
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
		internal static GameObject View(string name, string text)
		{
			GameObject root = new GameObject(name, true);
			foreach (string raw in text.Split('\n'))
				if (raw.Trim().Length > 0 && !raw.Trim().StartsWith("#") && raw.IndexOf(':') < 0 && raw.IndexOf('=') < 0) Add(root, raw.Trim());
			root.placeholder = true;
			foreach (Component c in root.GetComponents<Component>()) Engine.Fill(c);
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (line.StartsWith("@"))
				{
					string[] ev = line.Substring(1).Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
					Animation animation = root.GetComponent<Animation>() ?? root.AddComponent<Animation>();
					if (animation.clip == null) { animation.clip = new AnimationClip { name = "Animation" }; animation.AddClip(animation.clip, "Animation"); }
					animation.clip.AddEvent(new AnimationEvent { time = float.Parse(ev[0], System.Globalization.CultureInfo.InvariantCulture), functionName = ev[1], stringParameter = ev.Length > 2 ? ev[2] : string.Empty });
					continue;
				}
				int colon = line.IndexOf(':'), eq = line.IndexOf('=');
				if (line.EndsWith(": absent"))
				{
					// a child the prefab lacks, that the code looks up to add it once
					(root.absent = root.absent ?? new List<string>()).Add(line.Substring(0, colon).Trim());
					continue;
				}
				if (colon > 0 && (eq < 0 || colon < eq))
				{
					GameObject child = root.transform.Find(line.Substring(0, colon).Trim()).gameObject;
					string[] words = line.Substring(colon + 1).Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (words.Length == 2 && (words[0] == "onClick" || words[0] == "onChange" || words[0].Contains(".")))
					{
						// the inspector's wiring: the child's event list (Comp.list, or its UIEventTrigger's or toggle's, else a UIButton's)
						// calls Type.Method on the nearest such component at or above the child, else the root's, or on other/path's Type
						int dot = words[1].LastIndexOf('.');
						string type = words[1].Substring(0, dot), field = words[0].Split('.').Last();
						GameObject owner = child;
						while (!type.Contains("/") && owner != root && Array.Find(owner.GetComponents<Component>(), x => x.GetType().Name == type) == null) owner = owner.transform.parent.gameObject;
						Component button = words[0].Contains(".") ? Add(child, words[0].Split('.')[0]) : Array.Find(child.GetComponents<Component>(), x => typeof(System.Collections.IList).IsAssignableFrom(x.GetType().GetField(field)?.FieldType)) ?? Add(child, "UIButton");
						Component target = type.Contains("/") ? At(root, type) : Add(owner, type);
						if (words[0] == "onClick") Add(child, "BoxCollider");	// NGUI's touch reaches an object through its collider
						((System.Collections.IList)button.GetType().GetField(field).GetValue(button)).Add(Activator.CreateInstance(Engine.FindType("EventDelegate"), target, words[1].Substring(dot + 1)));
						continue;
					}
					foreach (string t in words)
						if (t == "inactive") child.m_active = false;
						else Add(child, t);
				}
				else if (eq > 0)
				{
					string left = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
					string[] tf = left.Substring(left.LastIndexOf('/') + 1).Split('.');
					Component c = At(root, left.Substring(0, left.LastIndexOf('.')));
					var f = c == null ? null : c.GetType().GetField(tf[1], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
					// a number, text or enum the inspector set: "path/Type.field = value"
					if (f != null && (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)))
					{
						f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
						continue;
					}
					bool list = f != null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>);
					string[] names = line.Substring(eq + 1).Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (f != null && (typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(GameObject)))
					{
						// a reference the inspector set: "null" for none, "." for the root's own component, else a child's path;
						// the blank child made for the field goes
						Object old = (Object)f.GetValue(c);
						GameObject target = value == "null" ? null : value == "." ? root : root.transform.Find(value).gameObject;
						f.SetValue(c, target == null ? null : f.FieldType == typeof(GameObject) ? (object)target : target.GetComponent(f.FieldType));
						GameObject blank = old is Component ? ((Component)old).gameObject : old as GameObject;
						if (blank != null && blank != target && blank.name == tf[1]) blank.transform.m_parent.children.Remove(blank.transform);
						continue;
					}
					var p = f == null && c != null ? c.GetType().GetProperty(tf[1]) : null;
					if (f != null && f.FieldType == typeof(Vector4) && names.Length == 4 || p != null && p.PropertyType == typeof(Vector3) && names.Length == 3)
					{
						// a Vector4 the inspector set, such as a panel's clip region, or a Vector3 property, such as a child's localPosition
						float[] vec = Array.ConvertAll(names, n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture));
						if (p != null) p.SetValue(c, new Vector3(vec[0], vec[1], vec[2]));
						else f.SetValue(c, new Vector4(vec[0], vec[1], vec[2], vec[3]));
						continue;
					}
					if (f == null || !f.FieldType.IsArray && !list) { Debug.LogWarning(name + ": no array or list field " + line); continue; }
					Type et = list ? f.FieldType.GetGenericArguments()[0] : f.FieldType.GetElementType();
					bool count = names.Length == 1 && char.IsDigit(names[0][0]);
					int n = count ? int.Parse(names[0]) : names.Length;
					System.Collections.IList a = list ? (System.Collections.IList)Activator.CreateInstance(f.FieldType) : Array.CreateInstance(et, n);
					// the elements the view names are parts of the prefab: filled as fully as the root's own children, however deep
					int depth = c.gameObject.fillDepth;
					c.gameObject.fillDepth = root.fillDepth;
					for (int i = 0; i < n; i++) { object v = !count && names[i] == "null" ? null : Engine.Blank(c.gameObject, et, count ? tf[1] + i : names[i]); if (list) a.Add(v); else a[i] = v; }
					c.gameObject.fillDepth = depth;
					// the blank children made for the elements the field held before go
					foreach (object old in f.GetValue(c) as System.Collections.IEnumerable ?? new object[0])
					{
						GameObject blank = old is Component ? ((Component)old).gameObject : old as GameObject;
						if (blank != null && blank.transform.m_parent == c.transform && blank.name.StartsWith(tf[1]) && !a.Contains(old)) c.transform.children.Remove(blank.transform);
					}
					f.SetValue(c, a);
				}
				else Add(root, line);
			}
			return root;
		}
		/// <summary>"Type" on the root, or "child/path/Type" on that child.</summary>
		static Component At(GameObject root, string pathType)
		{
			int slash = pathType.LastIndexOf('/');
			return Add(slash < 0 ? root : root.transform.Find(pathType.Substring(0, slash)).gameObject, pathType.Substring(slash + 1));
		}
		static Component Add(GameObject go, string typeName)
		{
			Type t = Engine.FindType(typeName);
			return t == null ? null : go.GetComponent(t) ?? go.AddComponent(t);
		}
	}
}
