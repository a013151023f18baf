/*
 * Forwards drag deltas from this object's UI listener to the assigned TierMap, but only while the
 * enabled flag is true and a map is set.
 */
using UnityEngine;

public class DragTierMap : MonoBehaviour {

    public TierMap m_TireMap;
    [HideInInspector]
    public bool enabled = true;

    void Awake()
    {
        UIEventListener listener = Util.GetComponentEnsured<UIEventListener>(gameObject);
        listener.onDrag += (GameObject go, Vector2 delta) => {
            if(enabled && m_TireMap!=null){
                m_TireMap.DragWhile(delta, 0.6f);
            }
        };
    }
}
