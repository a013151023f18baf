/*
 * On Awake, instantiates every prefab in NodeList as a child at zero local position and unit
 * scale, then empties the list so the prefabs are not referenced again.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommonNode : MonoBehaviour {

    public List<GameObject> NodeList = new List<GameObject>();

    void Awake()
    {
        for (int i = 0; i < NodeList.Count; i++)
        {
            GameObject nodeObj = Instantiate(NodeList[i]) as GameObject;
            nodeObj.transform.parent = transform;
            nodeObj.transform.localScale = Vector3.one;
            nodeObj.transform.localPosition = Vector3.zero;
        }
        NodeList.Clear();
    }
}
