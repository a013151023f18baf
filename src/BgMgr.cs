using UnityEngine;


#if UNITY_EDITOR
[ExecuteInEditMode]
#endif
public class BgMgr : MonoBehaviour {
    public enum BgType
    {
        BG0 = 0,
        BG1, //顶部背景带标题,下部有一个布局,
        BG2, //顶部背景带标题
        BG3,
        BG4,//带标题
        BG5,
        BG6,//带游戏标题的背景
    }
	
	public BgType bgType;
	public int topHeight;
    public int titleWidth;
    public int bottomHeight;
    public int depth;
    public Vector2 dimension;
    public Vector3 pos;

    void Reset() 
    {
        dimension = new Vector2(400, 400);
        bottomHeight = 100;
        topHeight = 46;
    }

    [ContextMenu("Read")]
    void Read()
    { 
        string name = transform.GetChild(0).name;
        int i = int.Parse(name.Substring(name.Length - 1));
        bgType = (BgType)i;

        UIWidget[] widgets = gameObject.GetComponentsInChildren<UIWidget>();
        depth = widgets[0].depth;
        //顶部背景带标题
        if (bgType == BgType.BG2 || bgType == BgType.BG4 )
        {
            GameObject top = Util.getChildren(gameObject,"Top", 0);
            var widget = top.GetComponent<UIWidget>();
            topHeight = widget.topAnchor.absolute;
        }
        if (bgType == BgType.BG1 || bgType ==BgType.BG0 ||
            bgType == BgType.BG2 || bgType == BgType.BG4 ||
            bgType == BgType.BG6 )
        {
            dimension = new Vector2(widgets[0].width,widgets[0].height);
            pos = widgets[0].transform.localPosition;
        }
        if (bgType == BgType.BG1 || bgType == BgType.BG0  ||
            bgType == BgType.BG6)
        {
            GameObject title = Util.getChildren(gameObject, "TitleBg", 0);
            var widget = title.GetComponent<UIWidget>();
            titleWidth = widget.width;
        }

        //顶部背景带标题,下部有一个布局,
        if (bgType == BgType.BG1 || bgType ==BgType.BG2)
        {
            GameObject bottom = Util.getChildren(gameObject, "Bottom", 0);
            var widget = bottom.GetComponent<UIWidget>();
            bottomHeight = widget.topAnchor.absolute;
        }
    }
    [ContextMenu("Load")]
    void Load()
    {
        GameObject go =
         (GameObject)Instantiate(Resources.Load("NewUI/GameUI/ElementsForUI/" + bgType));
        go.transform.parent = transform ;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one ;

        go.name = bgType.ToString();
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        int tmp = 0;
        foreach (var widget in widgets)
        {
            widget.depth = depth + tmp;
            ++tmp;
        }
        
         //顶部背景带标题
        if (bgType == BgType.BG2 || bgType == BgType.BG4)
        {
            GameObject top = Util.getChildren(gameObject.gameObject, "Top", 0);
            var widget = top.GetComponent<UIWidget>();
            widget.topAnchor.absolute = topHeight;
        }
        if (bgType == BgType.BG1 || bgType ==BgType.BG0 ||
            bgType == BgType.BG2 || bgType == BgType.BG4 ||
            bgType == BgType.BG6 )
        {
            widgets[0].width = (int)dimension.x;
            widgets[0].height = (int)dimension.y;
            widgets[0].transform.localPosition = pos;
        }
        if (bgType == BgType.BG1 || bgType == BgType.BG0  ||
            bgType == BgType.BG6)
        {
            GameObject title = Util.getChildren(go, "TitleBg", 0);
            var widget = title.GetComponent<UIWidget>();
            widget.width = titleWidth;
        }
        //顶部背景带标题,下部有一个布局,
         if (bgType == BgType.BG1 || bgType == BgType.BG2)
         {
             GameObject bottom = Util.getChildren(go, "Bottom", 0);
             var widget = bottom.GetComponent<UIWidget>();
             widget.topAnchor.absolute = bottomHeight;
        }
    }

    public  void Awake()
    {
        if (transform.Find(bgType.ToString()) == null)
            Load();
    }
}
