/*
 * Holds a cell's GameObject, tag and index; reset sets the index to -1 when the table view
 * recycles it.
 */
using UnityEngine;
using System;

public class UITableViewCell
{
	public GameObject gameObject;
	private int _index;
	
	public string Tag;
	
	public UITableViewCell(int idx)
	{
		this.Index = idx;
		this.gameObject = null;
	}
	
	public int Index {
		get {
			return this._index;
		}
		set {
			this._index = value;
		}
	}
	
	public void reset()
	{
		this._index = -1;
	}
}
