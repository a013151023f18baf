using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Com.Norbenia.Utils;
using System.Threading;
using DragonBones.Factorys;
using DragonBones.Objects;
using DragonBones.Textures;

/// <summary>
/// parserd true means the skeleton is already in the factory, so the worker skips parsing and only
/// passes the task back.
/// </summary>
public class SkeletonParserTask
{
	public bool parserd = false;

	public string tagName;

	public string jsonReader_skeleton;

	public string jsonReader_texture;

	public Texture texture;

	public DragonBones.Objects.AtlasData atlasData;

	public DragonBones.Objects.SkeletonData skeletonData;

	public SkeletonParseCallBack callback;
}

public class SkeletonParser
{
	public Queue<SkeletonParserTask> tasks = new Queue<SkeletonParserTask>();

	public Queue<SkeletonParserTask> results = new Queue<SkeletonParserTask>();

	/// <summary>
	/// Worker loop on a background thread. It parses the JSON off the main thread, hands results to
	/// Update via the locked results queue, and polls about every 33 ms.
	/// </summary>
	public void run()
	{
		while (true)
		{
			SkeletonParserTask skeletonParserTask = null;
			Queue<SkeletonParserTask> obj = this.tasks;
			lock (obj)
			{
				bool flag = this.tasks.Count > 0;
				if (flag)
				{
					skeletonParserTask = this.tasks.Dequeue();
				}
			}
			bool flag2 = skeletonParserTask != null;
			if (flag2)
			{
				bool flag3 = !skeletonParserTask.parserd;
				if (flag3)
				{
					TextReader reader = new StringReader(skeletonParserTask.jsonReader_skeleton);
					Dictionary<string, object> rawObject = Json.Deserialize(reader) as Dictionary<string, object>;
					skeletonParserTask.skeletonData = ObjectDataParser.ParseSkeletonData(rawObject);
					skeletonParserTask.skeletonData.Name = skeletonParserTask.tagName;
					TextReader reader2 = new StringReader(skeletonParserTask.jsonReader_texture);
					Dictionary<string, object> rawObject2 = Json.Deserialize(reader2) as Dictionary<string, object>;
					skeletonParserTask.atlasData = AtlasDataParser.ParseAtlasData(rawObject2);
					skeletonParserTask.atlasData.Name = skeletonParserTask.tagName;
				}
				Queue<SkeletonParserTask> obj2 = this.results;
				lock (obj2)
				{
					this.results.Enqueue(skeletonParserTask);
				}
			}
			Thread.Sleep(33);
		}
	}

	/// <summary>
	/// The null check can never fire, so this always returns true.
	/// </summary>
	public bool AddTask(bool _parserd, string _tagName, string _jsonReader_skeleton, string _jsonReader_texture, Texture _texture, SkeletonParseCallBack _callback)
	{
		SkeletonParserTask obj = new SkeletonParserTask();
		bool flag = obj == null;
		bool result;
		if (flag)
		{
			result = false;
		} else
		{
			obj.parserd = _parserd;
			obj.tagName = _tagName;
			obj.jsonReader_skeleton = _jsonReader_skeleton;
			obj.jsonReader_texture = _jsonReader_texture;
			obj.texture = _texture;
			obj.callback = _callback;
			Queue<SkeletonParserTask> obj2 = this.tasks;
			lock (obj2)
			{
				this.tasks.Enqueue(obj);
			}
			result = true;
		}
		return result;
	}

	public SkeletonParserTask GetResult()
	{
		Queue<SkeletonParserTask> obj = this.results;
		SkeletonParserTask result;
		lock (obj)
		{
			bool flag = this.results.Count > 0;
			if (flag)
			{
				result = this.results.Dequeue();
			} else
			{
				result = null;
			}
		}
		return result;
	}
}

public class SkeletonManager : MonoBehaviour
{

	private const int MAX_SKELETON_COUNT = 20;

	private static SkeletonManager mInstance = null;

	private SkeletonParser _SkeletonParser = new SkeletonParser();

	private Dictionary<string, AssetBundle> completed = new Dictionary<string, AssetBundle>();

	private UnityFactory factory = new UnityFactory();

	private Dictionary<string, int> retainCountDic = new Dictionary<string, int>();

	public static SkeletonManager instance
	{
		get
		{
			return SkeletonManager.mInstance;
		}
	}

	/// <summary>
	/// The parser thread is a background thread, so it does not keep the process alive on exit.
	/// </summary>
	private void Awake()
	{
		SkeletonManager.mInstance = this;
		Thread thread = new Thread(new ThreadStart(this._SkeletonParser.run));
		thread.Priority = System.Threading.ThreadPriority.Highest;
		thread.IsBackground = true;
		thread.Start();
	}

	public void ParseAsync(string _tagName, string _jsonReader_skeleton, string _jsonReader_texture, Texture _texture, SkeletonParseCallBack _callback)
	{
		bool flag = _tagName == string.Empty;
		if (!flag)
		{
			this._SkeletonParser.AddTask(this.IsParsed(_tagName), _tagName, _jsonReader_skeleton, _jsonReader_texture, _texture, _callback);
		}
	}

	/// <summary>
	/// Handles at most one result per frame. The factory is updated here on the main thread, not in
	/// the worker.
	/// </summary>
	private void Update()
	{
		SkeletonParserTask result = this._SkeletonParser.GetResult();
		bool flag = result != null;
		if (flag)
		{
			bool flag2 = !result.parserd;
			if (flag2)
			{
				TextureAtlas textureAtlas = new TextureAtlas(result.texture, result.atlasData);
				this.factory.AddSkeletonData(result.skeletonData, null);
				this.factory.AddTextureAtlas(textureAtlas, null);
			}
			bool flag3 = result.callback != null && this.IsParsed(result.tagName);
			if (flag3)
			{
				result.callback(result.tagName);
			}
		}
	}

	/// <summary>
	/// Retain is called before loading, so each ResourceLoad needs a matching Release.
	/// </summary>
	public void ResourceLoad(string boneName, string tagName, SkeletonParseCallBack _callback, bool bNew = false)
	{
		bool flag = boneName == string.Empty;
		if (!flag)
		{
			this.Retain(tagName);
			base.StartCoroutine(this._ResourceLoad(boneName, tagName, _callback, bNew));
		}
	}

	public IEnumerator _ResourceLoad(string boneName, string tagName, SkeletonParseCallBack _callback, bool bNew = false)
	{
		string path = "Role/" + boneName;
		bool flag = this.IsParsed(tagName);
		if (flag)
		{
			DragonBones.Objects.SkeletonData sd = this.factory.GetSkeletonData(tagName);
			TextureAtlas ta = this.factory.GetTextureAtlas(tagName);
			bool flag2 = ta.Texture == null;
			if (flag2)
			{
				Texture texture = ResourceManager.Instance.LoadSync(path,"texture") as Texture;
				ta.Texture = texture;
				ta.FlashMaterial();
			}
			// Already parsed: queues a task with no JSON so the callback still arrives through
			// Update on a later frame.
			this.ParseAsync(tagName, null, null, null, _callback);
			yield break;
		} else
		{
			// Holds the bundle across the three synchronous loads, then releases it.
			ResourceManager.Instance.Retain(path);
			TextAsset jsonReader_skeleton = ResourceManager.Instance.LoadSync(path,"skeleton.json") as TextAsset;
			TextAsset jsonReader_texture = ResourceManager.Instance.LoadSync(path,"texture.json") as TextAsset;
			Texture textures = ResourceManager.Instance.LoadSync(path,"texture") as Texture;
			ResourceManager.Instance.Release(path);
			bool flag3 = jsonReader_skeleton == null || jsonReader_texture == null || textures == null;
			if (flag3)
			{
				yield break;
			}
			SkeletonManager.instance.ParseAsync(tagName, jsonReader_skeleton.text, jsonReader_texture.text, textures, _callback);
		}
		yield return 0;
	}

	/// <summary>
	/// Synchronous alternative to ResourceLoad. It returns false if the skeleton is already parsed
	/// or any of the three assets is missing.
	/// </summary>
	public bool DirectParse(string boneName, string tagName, bool bNew = false)
	{
		bool result;
		bool flag = boneName == string.Empty || this.IsParsed(tagName);
		if (flag)
		{
			result = false;
		} else
		{
			string path = "Role/" + boneName;
			DragonBones.Objects.SkeletonData skeletonData = null;
			TextAsset textAsset = ResourceManager.Instance.LoadSync(path,"skeleton.json") as TextAsset;
			bool flag2 = textAsset == null;
			if (flag2)
			{
				Global.LogWarning(">> SkeletonManager, DirectParse is error, not found the skeleton.json");
				result = false;
			} else
			{
				TextReader reader = new StringReader(textAsset.text);
				Dictionary<string, object> rawObject = Json.Deserialize(reader) as Dictionary<string, object>;
				skeletonData = ObjectDataParser.ParseSkeletonData(rawObject);
				skeletonData.Name = tagName;
				textAsset = (ResourceManager.Instance.LoadSync(path,"texture.json") as TextAsset);
				bool flag3 = textAsset == null;
				if (flag3)
				{
					Global.LogWarning(">> SkeletonManager, DirectParse is error, not found the texture.json");
					result = false;
				} else
				{
					reader = new StringReader(textAsset.text);
					Dictionary<string, object> rawObject2 = Json.Deserialize(reader) as Dictionary<string, object>;
					DragonBones.Objects.AtlasData atlasData = AtlasDataParser.ParseAtlasData(rawObject2);
					atlasData.Name = tagName;
					Texture texture = ResourceManager.Instance.LoadSync(path,"texture") as Texture;
					bool flag4 = texture == null;
					if (flag4)
					{
						Global.LogWarning(">> SkeletonManager, DirectParse is error, not found the texture");
						result = false;
					} else
					{
						TextureAtlas textureAtlas = new TextureAtlas(texture, atlasData);
						this.factory.AddSkeletonData(skeletonData, null);
						this.factory.AddTextureAtlas(textureAtlas, null);
						result = true;
					}
				}
			}
		}
		return result;
	}

	public bool IsParsed(string skeletonName)
	{
		return this.factory.ContainsSkeleton(skeletonName);
	}

	public DragonBones.Armature BuildArmature(string skeletonName)
	{
		DragonBones.Armature result;
		bool flag = !this.IsParsed(skeletonName);
		if (flag)
		{
			result = null;
		} else
		{
			DragonBones.Objects.SkeletonData skeletonData = this.factory.GetSkeletonData(skeletonName);
			bool flag2 = skeletonData.armatureDataList.Count < 1;
			if (flag2)
			{
				result = null;
			} else
			{
				string armatureName = skeletonData.armatureDataList[0].Name;
				result = this.factory.BuildArmature(armatureName, null, skeletonName, null, null);
			}
		}
		return result;
	}

	/// <summary>
	/// Frees only the texture and material; the skeleton data stays in the factory, so IsParsed
	/// remains true. _ResourceLoad reloads the texture when it finds it null.
	/// </summary>
	public void Dispose(string name)
	{
		bool flag = name == string.Empty || !this.IsParsed(name);
		if (!flag)
		{
			TextureAtlas textureAtlas = this.factory.GetTextureAtlas(name);
			bool flag2 = textureAtlas != null;
			if (flag2)
			{
				textureAtlas.Texture = null;
				UnityEngine.Object.Destroy(textureAtlas.Material);
			}
		}
	}

	public void Retain(string name)
	{
		bool flag = name == string.Empty;
		if (!flag)
		{
			bool flag2 = !this.retainCountDic.ContainsKey(name);
			if (flag2)
			{
				this.retainCountDic.Add(name, 0);
			}
			this.retainCountDic[name] = this.retainCountDic[name] + 1;
			// Once more than 20 names are tracked, names whose count is 0 or less are disposed.
			// Keys are collected first because the dictionary cannot change during enumeration.
			bool flag3 = this.retainCountDic.Count > MAX_SKELETON_COUNT;
			if (flag3)
			{
				List<string> list = new List<string>();
				Dictionary<string, int>.Enumerator enumerator = this.retainCountDic.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, int> current = enumerator.Current;
						bool flag4 = current.Value <= 0;
						if (flag4)
						{
							list.Add(current.Key);
							this.Dispose(current.Key);
						}
					}
				}
				finally
				{
				    ((IDisposable)enumerator).Dispose();
				}
				for (int i = 0; i != list.Count; i++)
				{
					this.retainCountDic.Remove(list[i]);
				}
			}
		}
	}

	/// <summary>
	/// Names that were never retained are ignored. Counts can fall below zero.
	/// </summary>
	public void Release(string name)
	{
		bool flag = name == string.Empty;
		if (!flag)
		{
			bool flag2 = !this.retainCountDic.ContainsKey(name);
			if (!flag2)
			{
				this.retainCountDic[name] = this.retainCountDic[name] - 1;
			}
		}
	}

	/// <summary>
	/// Disposes only unreferenced entries but forgets every count, so later Release calls on
	/// retained names do nothing.
	/// </summary>
	public void ClearAllSkeleton()
	{
		Dictionary<string, int>.Enumerator enumerator = this.retainCountDic.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, int> current = enumerator.Current;
				bool flag = current.Value <= 0;
				if (flag)
				{
					this.Dispose(current.Key);
				}
			}
		}
		finally
		{
		    ((IDisposable)enumerator).Dispose();
		}
		this.retainCountDic.Clear();
	}
}
