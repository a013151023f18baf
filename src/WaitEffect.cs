/*
 * Shows a looping wait indicator. Awake lays out Number clones of a static cell and of a dynamic
 * cell in a row, then a repeating timer reveals the dynamic clones left to right, hides them all
 * and starts over.
 */
using System.Collections.Generic;
using UnityEngine;


public class WaitEffect : MonoBehaviour
{
    public GameObject DynamicCell;
    public GameObject StaticCell;
    
    public int Number = 5;
    public float Interval = 0.5f;

    /// <summary>
    /// Horizontal spacing, in local units, between neighbouring clones.
    /// </summary>
    private int Distance = 20;
    private int index = 1;

    private List<GameObject> DynamicList = new List<GameObject>();
    private List<GameObject> StaticList = new List<GameObject>();

    void Awake()
    {
        DynamicCell.SetActive(false);
        // The static template is active while it is cloned and hidden afterwards, so only the
        // clones stay on screen.
        StaticCell.SetActive(true);
        for(int i=0;i<Number;++i)
        {
            DynamicList.Add(Util.CloneGameObject(DynamicCell,DynamicCell.transform.localPosition + new Vector3(i*Distance,0.0f,0.0f)));
            StaticList.Add(Util.CloneGameObject(StaticCell, StaticCell.transform.localPosition + new Vector3(i * Distance, 0.0f, 0.0f)));
        }
        StaticCell.SetActive(false);
        MyTimer.SetInterval(gameObject,Interval,updateAnimation);
    }

    void updateAnimation(object o = null)
    {
        for(int i=0;i< Number;++i)
        {
            DynamicList[i].SetActive(i < index);
        }
        // index cycles from 0 to Number. With Number 5, successive ticks show 1, 2, 3, 4 and 5
        // cells, then none, then 1 again.
        index = (index+1) % (Number +1);
    }

    public void setEnabled(bool flag)
    {
        if(flag == true)
        {

        }
    }
}
