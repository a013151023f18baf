/*
 * A scroll view that lists many cells but keeps GameObjects only for indices overlapping the
 * panel's clip region along the scroll axis. The caller supplies the item count, the size of each
 * index, and callbacks to fill and recycle a cell through Init, which then calls ReloadData.
 * ReloadData destroys all cell objects, precomputes each index's offset and the content bounds,
 * and then runs _update. Every scroll through MoveRelative or SetDragAmount reruns _update, which
 * moves cells that have left the region into a free pool and fills newly visible indices, reusing
 * pooled cells before cloning ViewCell. Offsets and bounds are recomputed only by ReloadData, and
 * outside play mode the update steps do nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[AddComponentMenu("NGUI/Interaction/Table View")]
public class UITableView : UIScrollView
{
	#region Delegate
	
	public delegate int ReturnIntDelegate();
	public delegate Vector2 ReturnVector2Delegate(int index);
	#endregion
	
	#region Private attributes
	
	private UIPanel _Panel;
	private Bounds _bounds;
	private BetterList<UITableViewCell> _cellsUsed = new BetterList<UITableViewCell>();
	private BetterList<UITableViewCell> _cellsFreed = new BetterList<UITableViewCell>();
	/// <summary>
	/// Maps each index to its start offset along the scroll axis: zero and rising for horizontal,
	/// zero and falling for vertical.
	/// </summary>
	private Dictionary<int, float> _cellsPosition = new Dictionary<int, float>();
	#endregion
	
	#region Public attributes and api
	/// <summary>
	/// With these defaults the count is zero, so no positions, bounds or cells are built until Init
	/// supplies real delegates.
	/// </summary>
	public ReturnIntDelegate GetNumber = () => { return 0; };
	public ReturnVector2Delegate GetSize = (index) => { return new Vector2(10, 10);};
	public OneParamCallback<UITableViewCell> UpdateCell = Util.DefaultOneParamCallback<UITableViewCell>;
	public OneParamCallback<UITableViewCell> RecycleCell = Util.DefaultOneParamCallback<UITableViewCell>;
	
	public GameObject ViewCell;
	public BetterList<UITableViewCell> CellsUsed {
		get {
			return this._cellsUsed;
		}
	}
	#endregion
	
	#region Appearnce-callcack methodes
	void Awake() 
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
	}

	#endregion
	
	#region Public methodes
	
	/// <summary>
	/// Null arguments fall back to the defaults; this also sets _Panel, whose clip offset _update
	/// and MoveToIndex read.
	/// </summary>
	public void Init(ReturnIntDelegate getNumber,
	                 ReturnVector2Delegate getSize,
	                 OneParamCallback<UITableViewCell> updateCell,
	                 OneParamCallback<UITableViewCell> recycleCell = null)
	{
		this.GetNumber = getNumber == null ? () => { return 0; } : getNumber;
		this.GetSize = getSize == null ? (index) => { return new Vector2(10f, 10f);} : getSize;
		this.UpdateCell = updateCell == null ? Util.DefaultOneParamCallback<UITableViewCell> : updateCell;
		this.RecycleCell = recycleCell == null ? Util.DefaultOneParamCallback<UITableViewCell> : recycleCell;
		
		this._Panel = GetComponent<UIPanel>();
		this.mMomentum = Vector3.zero;
		this.ReloadData();
	}
	
	/// <summary>
	/// Destroys every cell GameObject, both shown and pooled, so the following _update clones fresh
	/// ones from ViewCell against the recomputed positions.
	/// </summary>
	public void ReloadData()
	{
		for (int i = 0; i < this._cellsUsed.size; i ++) {
			GameObject.Destroy(this._cellsUsed[i].gameObject);
		}
		this._cellsUsed.Clear();
		
		for (int i = 0; i < this._cellsFreed.size; i ++) {
			GameObject.Destroy(this._cellsFreed[i].gameObject);
		}
		this._cellsFreed.Clear();
		this._updateCellPositions();
		
		this._update();
	}
	
	public UITableViewCell GetCell(int idx)
	{
		for (int i = 0; i < this._cellsUsed.size; ++i) {
			UITableViewCell cell = this._cellsUsed[i];
			if (cell.Index == idx) {
				return cell;
			}
		}
		return null;
	}
	
	public void MoveToIndex(int idx)
	{
		if (! Application.isPlaying) {
			return;
		}
		int count = this.GetNumber();
		if (count == 0) {
			return;
		}
		// Clamps into range: with 5 items, 9 becomes 4 and -2 becomes 0.
		idx = idx <= 0 ? 0 : idx;
		idx = idx >= count ? count - 1 : idx;
		
		float pos = this._getCellPostion(idx);
		Vector2 offset = this._Panel.clipOffset;
		Vector3 vec;
		if (movement == Movement.Horizontal) {
			vec = new Vector3(offset.x - pos, 0);
		}
		else {
			vec = new Vector3(0, offset.y - pos);
		}
		this.MoveRelative(vec);
	}
	#endregion
	
	#region Public override methodes
	/// <summary>
	/// Returns the bounds precomputed by _updateCellPositions rather than measuring child widgets,
	/// so it changes only after a reload with a nonzero count.
	/// </summary>
	public override Bounds bounds 
	{
		get
		{
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				mTrans = transform;
			}
			return this._bounds;
		}
	}
	
	/// <summary>
	/// This and SetDragAmount rerun _update after the base scroll, so the visible cells follow the
	/// new clip offset.
	/// </summary>
	public override void MoveRelative (Vector3 relative)
	{
		base.MoveRelative (relative);
		this._update();
	}
	
	public override void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		base.SetDragAmount (x, y, updateScrollbars);
		this._update();
	}
	
	#endregion

	#region Private methodes
	
	private void _update()
	{
		if (! Application.isPlaying) {
			return;
		}
		
		int number = this.GetNumber();
		if (number == 0) {
			return;
		}
		
		
		Vector2 offset = this._Panel.clipOffset; 
		Vector4 region = this._Panel.baseClipRegion;
		float center;
		float regionStart;
		float regionEnd;
		 
		
		if (movement == Movement.Horizontal) {
			regionStart = region.x;
			regionEnd = region.x + region.z;
			center = -offset.x + regionEnd / 2 -50;
		}
		else {
			regionStart = region.y;
			regionEnd = region.y + region.w;
			center = -offset.y + regionEnd / 2-50;
		}
		
		float cellStart, cellEnd;
		// maxIdx ends as the lowest index still shown and minIdx as the highest; if no cell is
		// kept they stay 99999999 and -1, and the skip test below never matches.
		int maxIdx = 99999999;
		int minIdx = -1;

		

		//清理越界的Cell
		for (int i = 0; i < this._cellsUsed.size; ) {
			UITableViewCell cell = this._cellsUsed[i];
			cellStart = center + this._getCellPostion(cell.Index);
			if (movement == Movement.Horizontal) {
				cellEnd = cellStart + this.GetSize(cell.Index).x;
			}
			else {
				cellEnd = cellStart + this.GetSize(cell.Index).y;
			}
			
			// A cell is recycled only when it lies wholly outside the region; i is not advanced
			// after RemoveAt because the next cell has moved into slot i.
			if (cellEnd < regionStart || cellStart > regionEnd) {
				this.RecycleCell(cell);
				cell.reset();
				this._cellsUsed.RemoveAt(i);
				this._cellsFreed.Add(cell);
			}
			else {
				maxIdx = cell.Index >= maxIdx ? maxIdx : cell.Index;
				minIdx = cell.Index <= minIdx ? minIdx : cell.Index;
				++i;
			}
		}
		
		
		for (int i = 0; i < number; ++i) {
			// Indices between the lowest and highest kept cells already have a cell, so they are
			// skipped.
			if (i >= maxIdx && i <= minIdx) {
				continue;
			}
			
			cellStart = center + this._getCellPostion(i);
			if (movement == Movement.Horizontal) {
				cellEnd = cellStart + this.GetSize(i).x;
			}
			else {
				cellEnd = cellStart + this.GetSize(i).y;
			}
			
			// A cell is shown when either edge falls inside the region: with a region from 0 to
			// 300, a cell spanning 280 to 380 qualifies by its start.
			if ((cellStart >= regionStart && cellStart <= regionEnd) || (cellEnd >= regionStart && cellEnd <= regionEnd)) {
				// A pooled cell is reused first; otherwise a clone of ViewCell takes its parent,
				// scale and position.
				UITableViewCell cell = this._getCellFreed();
				if (cell == null) {
					cell = new UITableViewCell(i);
					cell.gameObject = GameObject.Instantiate(ViewCell) as GameObject;
					cell.gameObject.transform.parent = ViewCell.transform.parent;
					cell.gameObject.transform.localScale = ViewCell.transform.localScale;
					cell.gameObject.transform.localPosition = ViewCell.transform.localPosition;
				}
				// Also set for pooled cells, whose index was reset to -1 when they were recycled.
				cell.Index = i;
				
				if (movement == Movement.Horizontal) {
					cell.gameObject.transform.localPosition = new Vector3(this._getCellPostion(i), 0, 0);
				}
				else {
					cell.gameObject.transform.localPosition = new Vector3(0, this._getCellPostion(i), 0);
				}
				
				this._cellsUsed.Add(cell);
				// UpdateCell runs after the cell is placed and listed, so the callback sees its
				// new index and position.
				this.UpdateCell(cell);
			}
		}
	}
	
	/// <summary>
	/// Pops a pooled cell, or returns null when the pool is empty.
	/// </summary>
	private UITableViewCell _getCellFreed()
	{
		if (this._cellsFreed.size == 0) {
			return null; 
		}
		return this._cellsFreed.Pop();
	}
	
	/// <summary>
	/// An index that was never laid out gets offset 0 instead of throwing.
	/// </summary>
	private float _getCellPostion(int idx)
	{
		if (! this._cellsPosition.ContainsKey(idx)) {
			return 0;
		}
		return this._cellsPosition[idx];
	}
	
	private void _updateCellPositions()
	{
		if (! Application.isPlaying) {
			return;
		}
		
		int count = this.GetNumber();
		if (count == 0) {
			return;
		}
		
		// Offsets are running sums of sizes: widths 100 and 80 give 0 and 100, heights 30 and 40
		// give 0 and -30.
		this._cellsPosition.Clear();
		float offset = 0;
		float height = 0;
		float width = 0;
		
		if (movement == Movement.Horizontal) {
			for (int i = 0; i < count; i ++) {
				this._cellsPosition[i] = offset;
				Vector2 size = GetSize(i);
				offset += size.x;
				width = width < size.x ? size.x : width;
				height = height < size.y ? size.y : height;
				
			}
		}
		else {
			for (int i = 0; i < count; i ++) {
				this._cellsPosition[i] = offset;
				Vector2 size = GetSize(i);
				offset -= size.y;
				width = width < size.x ? size.x : width;
				height = height < size.y ? size.y : height;
			}
		}
		
		//初始化Bounds范围
		if (movement == Movement.Horizontal) {
			// With widths 100 and 80 and a tallest cell of 40, the bounds run from x -50 to 140
			// and y -20 to 20.
			this._bounds = new Bounds(new Vector3(-GetSize(0).x / 2, -height / 2, 0), Vector3.zero);
			this._bounds.Encapsulate(new Vector3(this._cellsPosition[count - 1] + GetSize(count - 1).x / 2, height / 2, 0));
		}
		else {
			this._bounds = new Bounds(new Vector3(-width / 2, GetSize(0).y / 2, 0), Vector3.zero);
			this._bounds.Encapsulate(new Vector3(width / 2, this._cellsPosition[count - 1] - GetSize(count - 1).y / 2, 0));
		}
	}
	
	#endregion
	
}
