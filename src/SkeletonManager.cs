/*
 * Loads DragonBones skeleton and atlas JSON for role bones, parses it on a background thread, and
 * registers the results in a shared UnityFactory on the main thread. ResourceLoad reads three
 * assets synchronously inside a coroutine and queues a task. The parser thread turns the JSON into
 * skeleton and atlas data and queues the task back, and Update takes one result per frame, adds it
 * to the factory and fires the callback. Retain and Release keep per-tag counts; once more than 20
 * tags are tracked, tags with no holders lose their texture and material.
 */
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
/// One unit of work passed between the main thread and the parser thread; when parserd is true, the
/// worker leaves it untouched and only routes it back so its callback can fire.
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

/// <summary>
/// Two queues form the hand-off: the main thread fills tasks and run drains it, and results goes
/// the other way; every access locks the queue being used.
/// </summary>
public class SkeletonParser
{
	public Queue<SkeletonParserTask> tasks = new Queue<SkeletonParserTask>();

	public Queue<SkeletonParserTask> results = new Queue<SkeletonParserTask>();

	/// <summary>
	/// Endless worker loop that takes at most one task per pass and sleeps 33 ms after each pass,
	/// so a backlog drains at about 30 tasks a second. Parsing runs outside the locks so the main
	/// thread can keep queueing, and nothing here catches a parse exception, which would end the
	/// thread.
	/// </summary>
	public void run()
	{
		while (true)
		{
			SkeletonParserTask task = null;
			lock (this.tasks)
			{
				if (this.tasks.Count > 0)
				{
					task = this.tasks.Dequeue();
				}
			}
			if (task != null)
			{
				if (!task.parserd)
				{
					TextReader skeletonReader = new StringReader(task.jsonReader_skeleton);
					Dictionary<string, object> rawSkeleton = Json.Deserialize(skeletonReader) as Dictionary<string, object>;
					task.skeletonData = ObjectDataParser.ParseSkeletonData(rawSkeleton);
					// Both names are overwritten with the tag, the key later passed to IsParsed,
					// GetSkeletonData, GetTextureAtlas and BuildArmature.
					task.skeletonData.Name = task.tagName;
					TextReader textureReader = new StringReader(task.jsonReader_texture);
					Dictionary<string, object> rawTexture = Json.Deserialize(textureReader) as Dictionary<string, object>;
					task.atlasData = AtlasDataParser.ParseAtlasData(rawTexture);
					task.atlasData.Name = task.tagName;
				}
				lock (this.results)
				{
					this.results.Enqueue(task);
				}
			}
			Thread.Sleep(33);
		}
	}

	/// <summary>
	/// Enqueues under the tasks lock; the worker picks the task up on a later pass.
	/// </summary>
	public bool AddTask(bool _parserd, string _tagName, string _jsonReader_skeleton, string _jsonReader_texture, Texture _texture, SkeletonParseCallBack _callback)
	{
		SkeletonParserTask task = new SkeletonParserTask();
		bool result;
		if (task == null)
		{
			result = false;
		} else
		{
			task.parserd = _parserd;
			task.tagName = _tagName;
			task.jsonReader_skeleton = _jsonReader_skeleton;
			task.jsonReader_texture = _jsonReader_texture;
			task.texture = _texture;
			task.callback = _callback;
			lock (this.tasks)
			{
				this.tasks.Enqueue(task);
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Non-blocking: returns null when no finished task is waiting.
	/// </summary>
	public SkeletonParserTask GetResult()
	{
		SkeletonParserTask result;
		lock (this.results)
		{
			if (this.results.Count > 0)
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

	/// <summary>
	/// Once Retain sees more than this many tracked tags, it disposes the ones with no holders.
	/// </summary>
	private const int MAX_SKELETON_COUNT = 20;

	private static SkeletonManager mInstance = null;

	private SkeletonParser _SkeletonParser = new SkeletonParser();

	private Dictionary<string, AssetBundle> completed = new Dictionary<string, AssetBundle>();

	/// <summary>
	/// Holds every parsed skeleton and atlas by tag, and it is the only record IsParsed consults.
	/// </summary>
	private UnityFactory factory = new UnityFactory();

	/// <summary>
	/// Per-tag holder counts; Release can drive a count to 0 or below, and only such tags are
	/// disposed.
	/// </summary>
	private Dictionary<string, int> retainCountDic = new Dictionary<string, int>();

	/// <summary>
	/// Set in Awake, so it stays null until the component has awoken.
	/// </summary>
	public static SkeletonManager instance
	{
		get
		{
			return SkeletonManager.mInstance;
		}
	}

	/// <summary>
	/// The parser runs as a background thread for the life of the app, so it does not keep the
	/// process alive at exit.
	/// </summary>
	private void Awake()
	{
		SkeletonManager.mInstance = this;
		Thread thread = new Thread(new ThreadStart(this._SkeletonParser.run));
		thread.Priority = System.Threading.ThreadPriority.Highest;
		thread.IsBackground = true;
		thread.Start();
	}

	/// <summary>
	/// An empty tag is ignored. Whether the factory already holds the tag is read at queue time,
	/// and that tells the worker whether to parse.
	/// </summary>
	public void ParseAsync(string _tagName, string _jsonReader_skeleton, string _jsonReader_texture, Texture _texture, SkeletonParseCallBack _callback)
	{
		if (_tagName != string.Empty)
		{
			this._SkeletonParser.AddTask(this.IsParsed(_tagName), _tagName, _jsonReader_skeleton, _jsonReader_texture, _texture, _callback);
		}
	}

	/// <summary>
	/// Handles at most one finished task per frame. Fresh data is wrapped with its texture into an
	/// atlas and added to the factory here, on the main thread where Unity objects are used; the
	/// callback fires only if the tag is now in the factory.
	/// </summary>
	private void Update()
	{
		SkeletonParserTask result = this._SkeletonParser.GetResult();
		if (result != null)
		{
			if (!result.parserd)
			{
				TextureAtlas textureAtlas = new TextureAtlas(result.texture, result.atlasData);
				this.factory.AddSkeletonData(result.skeletonData, null);
				this.factory.AddTextureAtlas(textureAtlas, null);
			}
			if (result.callback != null && this.IsParsed(result.tagName))
			{
				result.callback(result.tagName);
			}
		}
	}

	/// <summary>
	/// Counts a holder for the tag before loading, so each call needs a matching Release. An empty
	/// bone name is ignored without retaining.
	/// </summary>
	public void ResourceLoad(string boneName, string tagName, SkeletonParseCallBack _callback, bool bNew = false)
	{
		if (boneName != string.Empty)
		{
			this.Retain(tagName);
			base.StartCoroutine(this._ResourceLoad(boneName, tagName, _callback, bNew));
		}
	}

	/// <summary>
	/// For a parsed tag whose texture Dispose cleared, this reloads the texture, calls
	/// FlashMaterial and queues a no-parse task so the callback still arrives through Update.
	/// Otherwise it loads skeleton.json, texture.json and the texture from "Role/" + boneName,
	/// holding a ResourceManager retain only across those loads. If any asset is missing it stops,
	/// and the callback never fires.
	/// </summary>
	public IEnumerator _ResourceLoad(string boneName, string tagName, SkeletonParseCallBack _callback, bool bNew = false)
	{
		string path = "Role/" + boneName;
		if (this.IsParsed(tagName))
		{
			DragonBones.Objects.SkeletonData sd = this.factory.GetSkeletonData(tagName);
			TextureAtlas textureAtlas = this.factory.GetTextureAtlas(tagName);
			if (textureAtlas.Texture == null)
			{
				Texture texture = ResourceManager.Instance.LoadSync(path,"texture") as Texture;
				textureAtlas.Texture = texture;
				textureAtlas.FlashMaterial();
			}
			this.ParseAsync(tagName, null, null, null, _callback);
			yield break;
		} else
		{
			ResourceManager.Instance.Retain(path);
			TextAsset jsonReader_skeleton = ResourceManager.Instance.LoadSync(path,"skeleton.json") as TextAsset;
			TextAsset jsonReader_texture = ResourceManager.Instance.LoadSync(path,"texture.json") as TextAsset;
			Texture texture = ResourceManager.Instance.LoadSync(path,"texture") as Texture;
			ResourceManager.Instance.Release(path);
			if (jsonReader_skeleton == null || jsonReader_texture == null || texture == null)
			{
				yield break;
			}
			SkeletonManager.instance.ParseAsync(tagName, jsonReader_skeleton.text, jsonReader_texture.text, texture, _callback);
		}
		yield return 0;
	}

	/// <summary>
	/// Loads, parses and registers on the calling thread. It returns false for an empty bone name,
	/// an already parsed tag or a missing asset, logging which asset is missing; nothing enters the
	/// factory unless all three assets load.
	/// </summary>
	public bool DirectParse(string boneName, string tagName, bool bNew = false)
	{
		bool result;
		if (boneName == string.Empty || this.IsParsed(tagName))
		{
			result = false;
		} else
		{
			string path = "Role/" + boneName;
			DragonBones.Objects.SkeletonData skeletonData = null;
			TextAsset textAsset = ResourceManager.Instance.LoadSync(path,"skeleton.json") as TextAsset;
			if (textAsset == null)
			{
				Global.LogWarning(">> SkeletonManager, DirectParse is error, not found the skeleton.json");
				result = false;
			} else
			{
				TextReader reader = new StringReader(textAsset.text);
				Dictionary<string, object> rawSkeleton = Json.Deserialize(reader) as Dictionary<string, object>;
				skeletonData = ObjectDataParser.ParseSkeletonData(rawSkeleton);
				skeletonData.Name = tagName;
				textAsset = (ResourceManager.Instance.LoadSync(path,"texture.json") as TextAsset);
				if (textAsset == null)
				{
					Global.LogWarning(">> SkeletonManager, DirectParse is error, not found the texture.json");
					result = false;
				} else
				{
					reader = new StringReader(textAsset.text);
					Dictionary<string, object> rawTexture = Json.Deserialize(reader) as Dictionary<string, object>;
					DragonBones.Objects.AtlasData atlasData = AtlasDataParser.ParseAtlasData(rawTexture);
					atlasData.Name = tagName;
					Texture texture = ResourceManager.Instance.LoadSync(path,"texture") as Texture;
					if (texture == null)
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

	/// <summary>
	/// Builds from the first armature in the tag's skeleton data; returns null when the tag is
	/// unknown or the data holds no armature.
	/// </summary>
	public DragonBones.Armature BuildArmature(string skeletonName)
	{
		DragonBones.Armature result;
		if (!this.IsParsed(skeletonName))
		{
			result = null;
		} else
		{
			DragonBones.Objects.SkeletonData skeletonData = this.factory.GetSkeletonData(skeletonName);
			if (skeletonData.armatureDataList.Count < 1)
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
	/// Keeps the skeleton and atlas data registered but clears the atlas texture and destroys its
	/// material, so the tag still counts as parsed and _ResourceLoad can later restore the texture.
	/// </summary>
	public void Dispose(string name)
	{
		if (name != string.Empty && this.IsParsed(name))
		{
			TextureAtlas textureAtlas = this.factory.GetTextureAtlas(name);
			if (textureAtlas != null)
			{
				textureAtlas.Texture = null;
				UnityEngine.Object.Destroy(textureAtlas.Material);
			}
		}
	}

	/// <summary>
	/// For example, with 20 tags tracked, retaining a new one makes 21, which is over the limit, so
	/// every tag with a count of 0 or less is disposed and forgotten; the new tag has count 1 and
	/// stays. Removal waits until the loop ends because a Dictionary cannot change while it is
	/// enumerated.
	/// </summary>
	public void Retain(string name)
	{
		if (name != string.Empty)
		{
			if (!this.retainCountDic.ContainsKey(name))
			{
				this.retainCountDic.Add(name, 0);
			}
			this.retainCountDic[name] = this.retainCountDic[name] + 1;
			if (this.retainCountDic.Count > MAX_SKELETON_COUNT)
			{
				List<string> disposed = new List<string>();
				Dictionary<string, int>.Enumerator enumerator = this.retainCountDic.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, int> current = enumerator.Current;
						if (current.Value <= 0)
						{
							disposed.Add(current.Key);
							this.Dispose(current.Key);
						}
					}
				}
				finally
				{
				    ((IDisposable)enumerator).Dispose();
				}
				for (int i = 0; i != disposed.Count; i++)
				{
					this.retainCountDic.Remove(disposed[i]);
				}
			}
		}
	}

	/// <summary>
	/// Unknown names are ignored. Counts are not clamped, and they only take effect when Retain
	/// passes the limit or ClearAllSkeleton runs.
	/// </summary>
	public void Release(string name)
	{
		if (name != string.Empty)
		{
			if (this.retainCountDic.ContainsKey(name))
			{
				this.retainCountDic[name] = this.retainCountDic[name] - 1;
			}
		}
	}

	/// <summary>
	/// Disposes only tags with no holders but forgets every count, so a later Release on a tag that
	/// is still held changes nothing.
	/// </summary>
	public void ClearAllSkeleton()
	{
		Dictionary<string, int>.Enumerator enumerator = this.retainCountDic.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, int> current = enumerator.Current;
				if (current.Value <= 0)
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
