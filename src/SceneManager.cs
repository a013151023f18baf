/*
 * Loads, stacks and unloads 2D maps inside one Game2D.Scene found in the hierarchy, and fills the
 * home scene with the player's party. The dungeon loads clear the SceneController and unload the
 * current map. They then fetch a map prefab synchronously through ResourceManager and hand it to
 * LoadSceneComplite, which instantiates the prefab, hangs the scene root under it and starts
 * music. mapId, chapterId and prepareMapId carry the map choice between calls and are -1 after
 * Clear. AddMap and RemoveMap stack extra maps; loadList and removeList let a removal that arrives
 * during a pending load cancel that load.
 */
using System;
using UnityEngine;
using Game2D;
using System.Collections.Generic;



public class SceneManager
{
	private static SceneManager mInstance;
	/// <summary>
	/// Read by FlashHomeScene to decide whether to reopen the main panel; every Load entry point
	/// except LoadPartnerScene sets it.
	/// </summary>
	public bool needLoadPanel;

	public int mapId = -1;

	public int chapterId = -1;

	/// <summary>
	/// Dungeon id stored by PrepareLoadScene and used by the parameterless LoadScene.
	/// </summary>
	public int prepareMapId = -1;

	public Game2D.Scene scene;

	/// <summary>
	/// Map names whose AddMap load is in progress; RemoveMap checks this list to defer a removal.
	/// </summary>
	private List<string> loadList = new List<string>();

	/// <summary>
	/// Names RemoveMap asked to drop while they were loading; LoadMapComplite discards such a
	/// result instead of adding it.
	/// </summary>
	private List<string> removeList = new List<string>();

	/// <summary>
	/// On first access finds the object named "Scene" and deactivates it until a map loads, so that
	/// object must exist in the hierarchy by then.
	/// </summary>
	public static SceneManager instance
	{
		get
		{
			if (SceneManager.mInstance == null)
			{
				SceneManager.mInstance = new SceneManager();
				SceneManager.mInstance.scene = GameObject.Find("Scene").GetComponent<Game2D.Scene>();
				SceneManager.mInstance.scene.gameObject.SetActive(false);
			}
			return SceneManager.mInstance;
		}
	}

	public void Clear()
	{
		this.UnloadCurScene();
		this.mapId = -1;
		this.chapterId = -1;
		this.prepareMapId = -1;
	}

	/// <summary>
	/// Only records the choice; nothing loads until LoadScene() is called.
	/// </summary>
	public void PrepareLoadScene(int chapterId, int mapId)
	{
		this.chapterId = chapterId;
		this.prepareMapId = mapId;
	}

	public void HiddenActor(bool Hidden)
	{
		this.scene.sceneRoot.SetActive(!Hidden);
	}

	/// <summary>
	/// Does nothing when no map is attached. Otherwise all actors under the scene root are gathered
	/// and then destroyed, and the root is detached from the map object before the maps are removed
	/// and the scene is hidden.
	/// </summary>
	public void UnloadCurScene()
	{
		if (this.scene.map != null)
		{
			List<Transform> children = new List<Transform>();
			for (int i = 0; i != this.scene.sceneRoot.transform.childCount; i++)
			{
				children.Add(this.scene.sceneRoot.transform.GetChild(i));
			}
			for (int i = 0; i != children.Count; i++)
			{
				UnityEngine.Object.Destroy(children[i].gameObject);
			}
			children.Clear();
			this.scene.sceneRoot.transform.parent = null;
			this.scene.removeAllMap();
			this.scene.gameObject.SetActive(false);
		}
	}

	public void LoadScene()
	{
		this.LoadScene(this.prepareMapId, true);
	}

	/// <summary>
	/// id is a dungeon id, not a map id: a dungeon with map_id 5 loads "Map_5" from bundle
	/// "Map/Map_5". An unknown id only logs a warning, after the current map has already been
	/// unloaded.
	/// </summary>
	public void LoadScene(int id, bool needLoadPanel = true)
	{
		this.needLoadPanel = needLoadPanel;
		SceneGlobal.scaleType = MapScaleType.Dungeon;
		SceneController.instance.Clear();
		this.UnloadCurScene();
		Dungeon dungeonById = LevelManager.Instance.GetDungeonById(id);
		if (dungeonById != null)
		{
			this.mapId = id;
			this.LoadMap("Map_" + dungeonById.map_id, new ResourceLoadCallBack(this.LoadSceneComplite), null);
		} else
		{
			Global.LogWarning(">> LoadScene not find id = " + id);
		}
	}

	/// <summary>
	/// The argument is a map id followed by effect names, split on '/': "12/fx_a/fx_b" loads
	/// Map_12, and CreateMap then adds Effects/fx_a and Effects/fx_b under it. A non-numeric first
	/// part makes int.Parse throw.
	/// </summary>
	public void LoadSceneByMapIdAndEffects(string mIdAndEffects, bool needLoadPanel = true)
	{
		this.needLoadPanel = needLoadPanel;
		SceneGlobal.scaleType = MapScaleType.Dungeon;
		SceneController.instance.Clear();
		this.UnloadCurScene();
		string[] parts = mIdAndEffects.Split(new char[]
			{
				'/'
			});
		this.mapId = int.Parse(parts[0]);
		this.LoadMap("Map_" + this.mapId, new ResourceLoadCallBack(this.LoadSceneComplite), parts);
	}

	public void LoadSceneByMapId(int mapId, bool needLoadPanel = true)
	{
		this.needLoadPanel = needLoadPanel;
		SceneGlobal.scaleType = MapScaleType.Dungeon;
		SceneController.instance.Clear();
		this.UnloadCurScene();
		this.mapId = mapId;
		this.LoadMap("Map_" + mapId, new ResourceLoadCallBack(this.LoadSceneComplite), null);
	}

	/// <summary>
	/// Builds the home view without a map prefab. LoadSceneComplite receives a temporary empty
	/// object, so CreateMap instantiates a copy named Map_Legacy and gives it a Map component; the
	/// temporary object is destroyed afterwards.
	/// </summary>
	public void LoadHomeScene(bool needLoadPanel = true)
	{
		this.mapId = -1;
		SceneGlobal.scaleType = MapScaleType.City;
		this.needLoadPanel = needLoadPanel;
		SceneController.instance.Clear();
		this.UnloadCurScene();
		MusicManager.Instance.PlayBGM("BGM_Town", true);
		GameObject placeholder = new GameObject();
		this.LoadSceneComplite("Map_Legacy", "Map_Legacy", placeholder, null);
		UnityEngine.Object.Destroy(placeholder);
		this.FlashHomeScene();
		OZEventManager.Instance.notify(101, new object[0]);
		OZEventManager.Instance.unregister(101);
	}

	/// <summary>
	/// With mCurMaxFormationRoleNum 3, i runs from 0 to 3: slot 0 is the main role, slots 1 and 2
	/// come from mPetDisplayPos, and slot 3 is the NPC, which is placed on the other side at
	/// position 0.
	/// </summary>
	public void FlashHomeActor()
	{
		SceneController.instance.Clear();
		// Index -1 is also the key used below to fetch the NPC's actor; a known society chairman
		// replaces the default job and role id.
		Role npcRole = new Role();
		npcRole.mName = "NPC";
		npcRole.mJob = rpc.ERoleJob.ERJ_Sniper;
		npcRole.mRoleID = 2001;
		npcRole.mIndex = -1;
		rpc.SocietyChairmanInfo societyChairman = SocietyBattleManager.Instance.societyChairmanInfo;
		if (societyChairman != null && societyChairman.chairman != null)
		{
			npcRole.mJob = societyChairman.chairman.RoleJob;
			npcRole.mRoleID = societyChairman.chairman.RoleId;
		}
		Player player = Account.instance.mPlayer;
		for (int i = 0; i < Account.instance.mCurMaxFormationRoleNum + 1; i++)
		{
			Role roleOut;
			if (i == 0)
			{
				roleOut = player.getMainRole();
			} else
			{
				if (i >= 1 && i < Account.instance.mCurMaxFormationRoleNum)
				{
					roleOut = player.getRoleByIdx(player.mPetDisplayPos[i - 1]);
				} else
				{
					roleOut = npcRole;
				}
			}
			// A null role leaves its slot without an actor.
			if (roleOut != null)
			{
				ActorVo actorVo = new ActorVo();
				actorVo.index = roleOut.mIndex;
				actorVo.name = roleOut.mName;
				actorVo.job = roleOut.mJob;
				// Main roles are identified by their job number, other roles by their role id.
				actorVo.id = (roleOut.mRoleTye != rpc.ERoleType.ERT_MainRole) ? roleOut.mRoleID : ((int)roleOut.mJob);
				actorVo.level = roleOut.mLevel;
				actorVo.isLeft = (i != Account.instance.mCurMaxFormationRoleNum);
				actorVo.position = ((i != Account.instance.mCurMaxFormationRoleNum) ? i : 0);
				if (i == 0)
				{
					actorVo.SetClothing(Account.instance.mPlayer.getMainRole().actorVo);
				}
				SceneController.instance.AddActor(actorVo);
			}
		}
		// The chairman's name plate waits for the actor to report a non-zero display size, polling
		// every 0.1 seconds, and then the timer removes itself; timer is declared first so the
		// delegate can capture it.
		object timer = null;
		Game2D.Actor npcActor = SceneController.instance.GetActor(npcRole.mIndex);
		if (societyChairman != null && societyChairman.chairman != null && npcActor != null)
		{
			timer = MyTimer.SetInterval(npcActor.gameObject, 0.1f, delegate(object param)
			{
				GameObject effect_Head = npcActor.GetActorBehaviour().Effect_Head;
				if (!object.Equals(npcActor.GetDisplaySize(), Vector2.zero))
				{
					TopInfo1 topInfo = TopInfo1.Create(effect_Head, societyChairman.chairman.Name, societyChairman.chairman.Level, (eQuality)societyChairman.chairman.PetQuality, societyChairman.societyName);
					// An x scale of -1 flips the plate horizontally, and it sits 50 units above
					// the head effect.
					topInfo.transform.localScale = new Vector3(-1f, 1f, 1f);
					topInfo.transform.localPosition = new Vector3(0f, 50f, 0f);
					MyTimer.Remove(npcActor.gameObject, timer);
				}
			}, null);
		}
	}

	/// <summary>
	/// Acts only for city scenes with needLoadPanel set; the panel is closed before it is shown.
	/// </summary>
	public void FlashHomeScene()
	{
		if (SceneGlobal.scaleType == MapScaleType.City)
		{
			if (SceneManager.instance.needLoadPanel)
			{
				UIManager.Instance.ClosePanel(ePanelType.MainPanel, 0f);
				UIManager.Instance.ShowPanel(ePanelType.MainPanel, 0f);
			}
		}
	}

	/// <summary>
	/// Unlike the other loads, this sets mapId to -2, keeps the current map loaded and leaves
	/// needLoadPanel unchanged.
	/// </summary>
	public void LoadPartnerScene()
	{
		this.mapId = -2;
		SceneGlobal.scaleType = MapScaleType.City;
		SceneController.instance.Clear();
		this.LoadMap("Map_Partner1", new ResourceLoadCallBack(this.LoadSceneComplite), null);
	}

	/// <summary>
	/// Loading is synchronous, so the callback runs before LoadMap returns and receives the bundle
	/// path "Map/" + name, the asset name and the loaded asset.
	/// </summary>
	private void LoadMap(string name, ResourceLoadCallBack callback, object param = null)
	{
		string abName = "Map/" + name;
		UnityEngine.Object asset = ResourceManager.Instance.LoadSync(abName,name);
		callback(abName, name, asset, param);
	}

	/// <summary>
	/// A null asset only logs a warning, and the scene is not activated. Music comes from the
	/// dungeon whose id equals mapId, so loads by map id play music only when a dungeon has that
	/// same number.
	/// </summary>
	private void LoadSceneComplite(string pkg, string name, UnityEngine.Object obj, object arg)
	{
		if (this == null || obj == null)
		{
			Global.LogWarning(">> LoadScene not find Name = " + name);
		} else
		{
			this.scene.gameObject.SetActive(true);
			SceneController.instance.scene = this.scene;
			this.CreateMap(name, obj, arg);
			Dungeon dungeonById = LevelManager.Instance.GetDungeonById(this.mapId);
			if (dungeonById != null)
			{
				MusicManager.Instance.PlayBGM(dungeonById.bgmName, true);
			}
		}
	}

	/// <summary>
	/// Replaces the current map with a fresh copy of the prefab, adds a Map component if the prefab
	/// has none, resets position, status and tiles, and reparents the scene root under the map
	/// object.
	/// </summary>
	private void CreateMap(string name, UnityEngine.Object obj, object arg)
	{
		GameObject mapObject = UnityEngine.Object.Instantiate(obj) as GameObject;
		mapObject.transform.localScale = Vector3.one;
		mapObject.name = name;
		this.scene.removeMap();
		Game2D.Map map = mapObject.GetComponent<Game2D.Map>();
		if (map == null)
		{
			map = mapObject.AddComponent<Game2D.Map>();
		}
		this.scene.AddMap(map);
		this.scene.position = Vector2.zero;
		SceneGlobal.stats = SceneStatus.Normal;
		SceneController.instance.Init();
		this.scene.map.ResetTiles();
		this.scene.sceneRoot.transform.parent = mapObject.transform;
		this.scene.sceneRoot.transform.localScale = Vector3.one;
		if (Util.checkScaleOnWidth())
		{
			this.scene.sceneRoot.transform.localPosition = new Vector3(-640f, -360f, -10f);
		}
		// arg is the '/'-split array from LoadSceneByMapIdAndEffects: element 0 is the map id and
		// the rest are effect names, so a one-element array attaches no effects.
		if (arg != null)
		{
			string[] parts = (string[])arg;
			string[] effects = new string[parts.Length - 1];
			System.Array.Copy(parts, 1, effects, 0, effects.Length);
			this.AddEffects(mapObject, effects);
		}
	}

	/// <summary>
	/// Stacks another map on the scene without unloading; the int overload also records mapId,
	/// while the string overload does not.
	/// </summary>
	public void AddMap(int mId, bool bLoopMove = false)
	{
		this.mapId = mId;
		this.AddMap(mId + string.Empty, bLoopMove);
	}

	/// <summary>
	/// Takes the same "id/effect/effect" form as LoadSceneByMapIdAndEffects; the loop-move flag and
	/// the split parts reach LoadMapComplite packed into an object array.
	/// </summary>
	public void AddMap(string mIdAndEffects, bool bLoopMove = false)
	{
		string[] parts = mIdAndEffects.Split(new char[]
			{
				'/'
			});
		string mapName = "Map_" + parts[0];
		this.loadList.Add(mapName);
		object[] param = new object[]
			{
				bLoopMove,
				parts
			};
		this.LoadMap(mapName, new ResourceLoadCallBack(this.LoadMapComplite), param);
	}

	/// <summary>
	/// The name leaves loadList first. If RemoveMap marked it in the meantime, the result is
	/// discarded and the mark is cleared; otherwise the copy is added on top of the existing maps,
	/// with no removeMap, and effects from the parts after the first are attached.
	/// </summary>
	private void LoadMapComplite(string pkg, string name, UnityEngine.Object obj, object arg)
	{
		this.loadList.Remove(name);
		if (this.removeList.Contains(name))
		{
			this.removeList.Remove(name);
		} else
		{
			if (obj == null)
			{
				Global.LogWarning(">> LoadMap not find Name = " + name);
			} else
			{
				GameObject mapObject = UnityEngine.Object.Instantiate(obj) as GameObject;
				mapObject.transform.localScale = Vector3.one;
				mapObject.name = name;
				Game2D.Map map = mapObject.GetComponent<Game2D.Map>();
				if (map == null)
				{
					map = mapObject.AddComponent<Game2D.Map>();
				}
				this.scene.AddMap(map);
				object[] param = (object[])arg;
				bool loopMove = (bool)param[0];
				if (loopMove)
				{
					map.LoopMove();
				}
				string[] parts = (string[])param[1];
				if (parts.Length > 1)
				{
					string[] effects = new string[parts.Length - 1];
					System.Array.Copy(parts, 1, effects, 0, effects.Length);
					this.AddEffects(mapObject, effects);
				}
			}
		}
	}

	/// <summary>
	/// Each effect keeps the local position from its prefab: the value is read before reparenting
	/// and written back afterwards, because setting parent keeps the world position.
	/// </summary>
	private void AddEffects(GameObject go, string[] effects)
	{
		for (int i = 0; i < effects.Length; i++)
		{
			string effectName = "Effects/" + effects[i];

			UnityEngine.Object effectObj = ResourceManager.Instance.LoadSync(effectName,"Effect");
			GameObject effect = UnityEngine.Object.Instantiate(effectObj) as GameObject;
			Vector3 localPosition = effect.transform.localPosition;
			effect.transform.parent = go.transform;
			effect.transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// A map that is still loading is removed later in LoadMapComplite; otherwise only the scene's
	/// current map is removed, and only when its object name matches.
	/// </summary>
	public void RemoveMap(string mId)
	{
		string key = "Map_" + mId;
		if (this.loadList.Contains(key))
		{
			this.removeList.Add(key);
		} else
		{
			if (this.scene.map != null && this.scene.map.gameObject.name == "Map_" + mId)
			{
				this.scene.removeMap();
			}
		}
	}
}
