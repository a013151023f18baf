/*
 * Scrolls a layered parallax background and stretches it to fill the screen. When moveDuration is
 * positive, Awake wraps each layer in a new root and clones it twice, 1360 units apart, so each
 * scrolling layer has a row of three tiles. Move tweens each layer's root with iTween by that
 * layer's own distance. Every tween frame calls UpdateMap, which moves any tile that has scrolled
 * past the left edge to the back of its row. ResetTiles scales the whole map from SceneGlobal's
 * screen size and scale type.
 */
using UnityEngine;

namespace Game2D
{
	public class Map : MonoBehaviour
	{
		/// <summary>
		/// Layer references and size come from the MapInfo on the same object; Move and ResetTiles
		/// do nothing while this is null.
		/// </summary>
		private MapInfo info;
		public float moveDuration;
		public float moveDistance_Back;
		public float moveDistance_Back2;
		public float moveDistance_Back3;
		public float moveDistance_Middle;
		public float moveDistance_Front;
		private float curDuration;
		public float loopMoveScale = 1.0f;
		/// <summary>
		/// Each layer has three tiles: slot 0 is the original and slots 1 and 2 are clones. A slot
		/// stays null when its layer does not move or is absent.
		/// </summary>
		private GameObject[] back = new GameObject[3];
		private GameObject[] back2 = new GameObject[3];
		private GameObject[] back3 = new GameObject[3];
		private GameObject[] middle = new GameObject[3];
		private GameObject[] front = new GameObject[3];
		
		private void Awake()
		{
			this.info = base.GetComponent<MapInfo>();
			if ( this.moveDuration > 0 )
			{
				for ( int i = 0; i != 3; i++ )
				{
					if (i == 0)
					{
						// Must run before the clones at i = 1 and 2 are made, so that CreateMap
						// parents them under the new root and they scroll with the original.
						CreateMapRoot();
						this.back[i] = this.info.back;
						this.back2[i] = this.info.back2;
						this.back3[i] = this.info.back3;
						this.middle[i] = this.info.middle;
						this.front[i] = this.info.front;
					}
					else
					{
						// Layers with zero move distance get no clones, since Move shifts them by
						// nothing.
						if ( this.moveDistance_Back != 0 ) this.back[i] = CreateMap(this.info.back, i);
						if ( this.moveDistance_Back2 != 0 ) this.back2[i] = CreateMap(this.info.back2, i);
						if ( this.moveDistance_Back3 != 0 ) this.back3[i] = CreateMap(this.info.back3, i);
						if ( this.moveDistance_Middle != 0 ) this.middle[i] = CreateMap(this.info.middle, i);
						if ( this.moveDistance_Front != 0 ) this.front[i] = CreateMap(this.info.front, i);
					}
				}
			}
		}
		
		// 为视差滚动的地图
		private void CreateMapRoot() {
			// Each present layer is moved under a fresh empty object that takes its old parent;
			// Move tweens that root, not the layer itself.
			if (this.info.back != null) {
				GameObject root = new GameObject ();
				root.name = "BackRoot";
				root.transform.parent = this.info.back.transform.parent;
				this.info.back.transform.parent = root.transform;
			}
			
			if (this.info.back2 != null) {
				GameObject root = new GameObject ();
				root.name = "Back2Root";
				root.transform.parent = this.info.back2.transform.parent;
				this.info.back2.transform.parent = root.transform;
			}
			
			if (this.info.back3 != null) {
				GameObject root = new GameObject ();
				root.name = "Back3Root";
				root.transform.parent = this.info.back3.transform.parent;
				this.info.back3.transform.parent = root.transform;
			}
			
			if (this.info.middle != null) {
				GameObject root = new GameObject ();
				root.name = "MiddleRoot";
				root.transform.parent = this.info.middle.transform.parent;
				this.info.middle.transform.parent = root.transform;
			}
			
			if (this.info.front != null) {
				GameObject root = new GameObject ();
				root.name = "FrontRoot";
				root.transform.parent = this.info.front.transform.parent;
				this.info.front.transform.parent = root.transform;
			}
		}
		
		private GameObject CreateMap(GameObject Temple, int index)
		{
			if (Temple == null) return null;

			GameObject map = GameObject.Instantiate( Temple ) as GameObject;
			map.transform.parent = Temple.transform.parent;
			Vector3 pos = Temple.transform.position;
			// Each clone sits 1360 units further right per index; for example, index 2 starts at
			// the original x plus 2720.
			pos.x += 1360 * index;
			map.transform.position = pos;
			return map;
		}
		
		private void Start()
		{
			this.ResetTiles();
		}

		/**
     		设置地图的缩放比例，主要针对背景地图大小不够进行拉伸
    	**/
		public void ResetTiles()
		{
			if (this.info == null) return;
			
			float scale = 1.0f;
			float tileY = 1.0f;
			float mapx = this.info.size.x;
			float mapy = this.info.size.y;
			Vector3 position = this.transform.localPosition;

			// For City and Dungeon maps, an axis is stretched only when the map is smaller than
			// the screen, with 2 units of overlap. For example, a 1000-wide map on a 1360-wide
			// screen gets scale (1360 + 2) / 1000 = 1.362, a scaled width of 1362, and x = 681.
			if ( SceneGlobal.scaleType == MapScaleType.City || SceneGlobal.scaleType == MapScaleType.Dungeon )
			{
				if ( this.info.size.x < SceneGlobal.size.x )
				{
					scale = (SceneGlobal.size.x + 2) / this.info.size.x;
				}
				if ( this.info.size.y < SceneGlobal.size.y )
				{
					tileY = (SceneGlobal.size.y + 2) / this.info.size.y;
				}
				mapx = scale * this.info.size.x;
				mapy = tileY * this.info.size.y;
				position.x = mapx / 2;
				position.y = mapy / 2-((SceneGlobal.scaleType==MapScaleType.Dungeon)?0:0);
			}
			else if ( SceneGlobal.scaleType == MapScaleType.Dungeon )
			{
				if ( this.info.size.y - SceneGlobal.size.y < 80 )
				{
					float offset = 80 - (this.info.size.y - SceneGlobal.size.y);
					tileY = (this.info.size.y + offset) / this.info.size.y;
					scale = tileY;
				}
				mapx =  scale * this.info.size.x;
				mapy =  tileY * this.info.size.y;
				position.x = mapx / 2;
				position.y = mapy / 2 - 40;
				
			}
			
			this.transform.localPosition = position;
			
			// When this check holds, the vertical scale becomes the horizontal scale times a fixed
			// factor, replacing the vertical fit computed above.
			if (Util.checkScaleOnWidth()) {
				tileY = scale * 1.1111112f;
			}
			
			this.transform.localScale = new Vector3( scale, tileY, 1 );
		}
		
		public void LoopMove()
		{
			// A loopMoveScale of 2 halves the pass duration. The value stays in curDuration, so
			// later Move calls reuse it.
			this.curDuration = this.moveDuration / this.loopMoveScale;
			// Passing this object and LoopMove as the completion target starts the next pass when
			// the middle layer's tween ends. Without a middle layer no callback fires, and the
			// loop stops after one pass.
			Move(Direction.Right, this.gameObject, "LoopMove");
		}

		public void Move(Direction direction, GameObject endTarget,string endHandler)
		{
			if (this.info == null) return;
			
			int dir = 1;
			if ( direction == Direction.Left )
			{
				dir = -1;
			}
			
			// Falls back to moveDuration only while curDuration is still zero; after that the last
			// duration is reused.
			if ( this.curDuration == 0f ) curDuration = moveDuration;
			
			if ( this.info.back != null )
			{
				// The onupdateparams value is the layer code that UpdateMap switches on: back 0,
				// back2 1, middle 2, front 3, back3 4.
				iTween.MoveBy(this.info.back.transform.parent.gameObject, iTween.Hash("x", this.moveDistance_Back * dir, "time", this.curDuration, "easeType", "linear", "looptype", "none", "onupdate", "UpdateMap", "onupdatetarget", this.gameObject, "onupdateparams", 0));
			}
			
			if ( this.info.back2 != null )
			{
				iTween.MoveBy(this.info.back2.transform.parent.gameObject, iTween.Hash("x", this.moveDistance_Back2 * dir, "time", this.curDuration, "easeType", "linear", "looptype", "none", "onupdate", "UpdateMap", "onupdatetarget", this.gameObject, "onupdateparams", 1));
			}
			
			if ( this.info.back3 != null )
			{
				iTween.MoveBy(this.info.back3.transform.parent.gameObject, iTween.Hash("x", this.moveDistance_Back3 * dir, "time", this.curDuration, "easeType", "linear", "looptype", "none", "onupdate", "UpdateMap", "onupdatetarget", this.gameObject, "onupdateparams", 4));
			}
			
			if ( this.info.middle != null )
			{
				// Only the middle layer's tween carries the completion callback, so the caller is
				// notified once per move.
				if( endTarget != null )
				{
					iTween.MoveBy(this.info.middle.transform.parent.gameObject, iTween.Hash("x", this.moveDistance_Middle * dir, "time", this.curDuration, "easeType", "linear", "looptype", "none", "onupdate", "UpdateMap", "onupdatetarget", this.gameObject, "onupdateparams", 2,"oncomplete",endHandler,"oncompletetarget",endTarget));
				}
				else
				{
					iTween.MoveBy(this.info.middle.transform.parent.gameObject, iTween.Hash("x", this.moveDistance_Middle * dir, "time", this.curDuration, "easeType", "linear", "looptype", "none", "onupdate", "UpdateMap", "onupdatetarget", this.gameObject, "onupdateparams", 2));
				}
			}
			
			if ( this.info.front != null )
			{
				iTween.MoveBy(this.info.front.transform.parent.gameObject, iTween.Hash("x", this.moveDistance_Front * dir, "time", this.curDuration, "easeType", "linear", "looptype", "none", "onupdate", "UpdateMap", "onupdatetarget", this.gameObject, "onupdateparams", 3));
			}
		}
		
		/// <summary>
		/// Stops at the first tile that is missing or was just moved, so each layer moves at most
		/// one tile per frame.
		/// </summary>
		private void UpdateMap(int index)
		{
			for ( int i = 0; i != 3; i++ )
			{
				switch(index)
				{
					case 0:
						if(CheckMapPos(this.back[i])) return;
						break;
					case 1:
						if(CheckMapPos(this.back2[i])) return;
						break;
					case 4:
						if(CheckMapPos(this.back3[i])) return;
						break;
					case 2:
						if(CheckMapPos(this.middle[i])) return;
						break;
					case 3:
						if(CheckMapPos(this.front[i])) return;
						break;
				}
			}
		}
		
		private bool CheckMapPos(GameObject map)
		{
			// A null slot counts as handled, so UpdateMap stops scanning that layer.
			if ( map == null ) return true;
			Vector3 offset;
			// Once a tile's world x reaches -1360, it moves 3 × 1360 = 4080 units right in local
			// space, to the end of the three-tile row.
			if ( map.transform.position.x <= -1360 )
			{
				offset = map.transform.localPosition;
				offset.x += 1360 * 3;
				map.transform.localPosition = offset;
				return true;
			}
			return false;
		}
	}
}
