/*
 * Context-menu helper that renumbers NGUI panel and widget depths under this object sequentially,
 * then removes itself.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class SetNGUIDepth : MonoBehaviour {
    [ContextMenu("Do")]
    void Do()
    {
        int i = 0;
        int d = 0;
        UIPanel[] panels = GetComponentsInChildren<UIPanel>(true);
        if(panels.Length > 0)
        {
            // Base is the first found panel's depth; a base of 5 gives three panels 5, 6, 7.
            d = panels[0].depth;
            foreach (UIPanel p in panels)
            {
                p.depth = i + d;
                i++;
            }
        }
        i = 0;
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
        if(widgets.Length > 0)
        {
            d = widgets[0].depth;            
            foreach(UIWidget w in widgets)
            {
                w.depth = i + d;
                i++;
            }
        }

        // Removes this component immediately once depths are set.
        Component.DestroyImmediate(this);
    }

}
