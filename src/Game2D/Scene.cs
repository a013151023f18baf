/*
 * Keeps a persistent 2D scene. It has a view whose position follows a logical scene position plus
 * a screen-centre offset, a stack of maps of which only the top is used, and a root for spawned
 * objects. Update recomputes the offset and global scene size whenever the resolution changes,
 * then refits the top map and the formations. Movement runs through the top map's Move, which
 * calls MoveEnd back on this object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

namespace Game2D
{
	[ExecuteInEditMode]
	public class Scene : MonoBehaviour
	{
		public View view;
		public UnityEngine.Vector2 offest = UnityEngine.Vector2.zero;
		private UnityEngine.Vector2 screenSize = UnityEngine.Vector2.zero;
		public UnityEngine.Vector2 _position = UnityEngine.Vector2.one;
		public Direction moveDirection;
		private UnityEngine.Vector2 _movePosition = UnityEngine.Vector2.zero;
		public UnityEngine.GameObject sceneRoot;
		public float speed = 1.0f;
		public Stack<Map> mapStack = new Stack<Map>();

		/// <summary>
		/// Setting the position also resets the pending move target. When a view exists, it also
		/// moves the view and recalculates formations.
		/// </summary>
		public UnityEngine.Vector2 position
		{
			get{return _position;}
			set{
				_position = value;
				_movePosition = _position;
				if ( this.view != null )
				{
					this.view.position = offest + _position;
					SceneGlobal.CalculateFormation(_position.x);
				}
			}
		}
		
		public UnityEngine.Vector2 movePosition{get{return _movePosition;}}
		
		/// <summary>
		/// Returns the top of mapStack, or null when the stack is empty; every other map member
		/// acts through this.
		/// </summary>
		public Map map
		{
			get
			{
				Map map = null;
				if( mapStack.Count > 0 )
				{
					map = mapStack.Peek();
				}
				return map;
			}
		}
		
		/// <summary>
		/// Pushing leaves earlier maps in place; only the newest one is moved, refitted or toggled.
		/// </summary>
		public void AddMap(Map newMap)
		{
			mapStack.Push(newMap);
		} 
		/// <summary>
		/// Pops and destroys the top map, so the one beneath becomes current; does nothing on an
		/// empty stack.
		/// </summary>
		public void  removeMap()
		{
			if(mapStack.Count >0)
			{
				Map map = mapStack.Pop();
				UnityEngine.GameObject.Destroy(map.gameObject);
			}
		}
		
		public void removeAllMap()
		{
			while(mapStack.Count > 0)
			{
				Map map = mapStack.Pop();
				UnityEngine.GameObject.Destroy(map.gameObject);
			}
		}
		
		public void setMapActive(bool flag)
		{
			if(map != null)
			{
				map.gameObject.SetActive(flag);
			}
		}
		void Awake()
		{
			DontDestroyOnLoad(this.gameObject);
			this.speed = SceneGlobal.speed;
			if(this.sceneRoot == null)
			{
				this.sceneRoot = new GameObject("SceneRoot");
				this.sceneRoot.transform.localScale = UnityEngine.Vector3.one;
				// The root sits at z = -10 with unit scale, and like this object it survives scene
				// loads.
				this.sceneRoot.transform.localPosition = new Vector3(0, 0, -10);
				DontDestroyOnLoad(this.sceneRoot);
			}
		}
		
		private  void Start()
		{
			// Start then uses view without a null check, so a View must exist on this object or a
			// child.
			if (this.view == null) this.view = base.GetComponentInChildren<View>();
			UpdateSize();
			this._movePosition = this._position;
			this.view.position = this.offest +  this._position;
		}

		private void Update()
		{
			UpdateSize();
		}
		
		/// <summary>
		/// Runs only when the resolution differs from the cached size, and the initial zero size
		/// makes the first call run.
		/// </summary>
		private void UpdateSize()
		{
			if (UnityEngine.Screen.width != this.screenSize.x || UnityEngine.Screen.height != this.screenSize.y)
			{
				this.screenSize = new UnityEngine.Vector2((float) UnityEngine.Screen.width, (float) UnityEngine.Screen.height);
				if (this.view != null)
				{
					if (this.view.alwaysPixelPerfect)
					{
						this.offest = new UnityEngine.Vector2( (float) Screen.width, (float) Screen.height) * 0.5f;
						SceneGlobal.size = new Vector2((float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height);
					}
					else
					{
						// k maps screen pixels to the view's reference resolution, fitting
						// whichever dimension is tighter. For example, a 1280×720 reference on a
						// 1024×768 screen has aspect 1.33 < 1.78, so k = 1280 / 1024 = 1.25. The
						// offset is then (640, 480), and SceneGlobal.size becomes (1280, 960).
						float k = Screen.height / 2f;
						float width = this.view.pixelPerfectResolution.x / this.view.pixelPerfectResolution.y;
						if (((float) UnityEngine.Screen.width / (float) UnityEngine.Screen.height) < width)
						k = this.view.pixelPerfectResolution.x / (float) Screen.width;
						else
						k = this.view.pixelPerfectResolution.y / (float) Screen.height;
						this.offest = new UnityEngine.Vector2( (float) Screen.width, (float) Screen.height) * 0.5f * k;
						SceneGlobal.size = new Vector2((float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height) * k;
					}
					this.view.position = this.offest + this._position;
				}
				if(this.map != null)
				{
					this.map.ResetTiles();
				}
				SceneGlobal.UpdateFormation();
			}
		}

		public void CallSceneControllerMove()
		{
			SceneController.instance.Move ();
		}
		
		/// <summary>
		/// Only records the target and the direction; _position stays the same and nothing moves
		/// until Move is called. A zero step leaves moveDirection as it was.
		/// </summary>
		public void MoveByX(float x)
		{
			Vector2 pos = _position;
			pos.x += x;
			_movePosition = pos;
			if ( VectorHelper.Equals(this._movePosition, _position) ) return;
			this.moveDirection = Helper.CheckDirection(this._position, this._movePosition);
		}
		
		public void Move()
		{
			if ( this.map != null )
			{
				// MoveEnd is called on this object when the map's middle layer finishes.
				this.map.Move(this.moveDirection, this.gameObject, "MoveEnd");
			}
		}
		
		public void MoveEnd()
		{
			// Outside dungeons, the end of a move has no follow-up.
			if (SceneGlobal.scaleType != MapScaleType.Dungeon) {				
					return;
			}

			SceneGlobal.stats = SceneStatus.Normal;
			SceneGlobal.CalculateFormation(this._position.x);
			SceneController.instance.MoveEndHandler();
			if(BattlePanel.battleType == MapScaleType.Boss)
				{
					BattlePanel bp = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
					if(bp!=null)
					{
						bp.tsfBossHp.gameObject.SetActive(true);
					}
            
				}
			
		}
		
		public void Add(GameObject go)
		{
			go.transform.parent = this.sceneRoot.transform;
		}
		
		public void NextAction()
		{
			// NextAction and ForceNext each cancel the other's pending Invoke, so only one of them
			// advances the dungeon.
			CancelInvoke("ForceNext");
			SceneController.instance.bNext = false;
			DungeonManager.instance.DoDungeonAction();
		}
		
		public void ForceNext()
		{
			CancelInvoke("NextAction");
			SceneController.instance.bNext = false;
			DungeonManager.instance.DoDungeonAction();
		}
		
		public void ResetPos()
		{
			transform.localPosition = Vector3.zero;
		}
	}
}
