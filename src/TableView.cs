/*
 * Defines a table-view data source whose virtual hooks report the cell count and per-cell size and
 * handle creating, updating and recycling a cell. A test source fills 1000 fixed-size cells.
 */
using UnityEngine;

/// <summary>
/// 数据
/// </summary>
public class UITableViewDataSource : MonoBehaviour
{
    public virtual int getCellNumber()
    {
        return 0;
    }

    public virtual Vector2 getCellSize(int idx)
    {
        // Default size used when a subclass does not override this.
        return new Vector2(10, 10); ;
    }

    public virtual void createCellAtIndex(UITableViewCell cell)
    {

    }

    public virtual void updateCellAtIndex(UITableViewCell cell)
    {

    }

    public virtual void recycleCellAtIndex(UITableViewCell cell)
    {

    }
}

public class TableViewTest : UITableViewDataSource
{
    public GameObject obj;
    /// <summary>
    /// Stays at zero until Awake sets it to 100 by 100.
    /// </summary>
    Vector2 size;

    void Awake()
    {
        size = new Vector2(100, 100);
    }

	public override int getCellNumber()
	{
        return 1000;
	}

    public override Vector2 getCellSize(int idx)
    {
        return size;
    }

    public override void createCellAtIndex(UITableViewCell cell)
    {
        // Each new cell gets a copy of obj as a child at the cell's local origin with unit scale;
        // update and recycle leave it unchanged.
        GameObject go = Instantiate(obj) as GameObject;
        go.transform.parent = cell.gameObject.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    public override void updateCellAtIndex(UITableViewCell cell)
    {
    }

    public override void recycleCellAtIndex(UITableViewCell cell)
    {
    }
}
