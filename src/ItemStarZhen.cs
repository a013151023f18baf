/*
 * Shows one star-graph menu entry. Init stores the graph id, sets the icon from StarZhen data and
 * fills the title. While the entry is enabled, it refreshes the title each time StarZhen raises
 * onRecvActivateStarLevel. The title gains a red MAX line when StarZhen reports the graph ready at
 * the current star level.
 */
using UnityEngine;
using rpc;

public class ItemStarZhen : MonoBehaviour
{
    public UILabel titleLabel;
    public UISprite menuIcon;

    public int starGraph;
	// Use this for initialization
	void Start ()
    {
	
	}

    void OnEnable()
    {
        Refresh();

        StarZhen.onRecvActivateStarLevel += this.OnRecvActivateStarLevel;
    }

    void OnDisable()
    {
        // Removes the handler that OnEnable added, so a disabled or destroyed entry gets no more
        // activation callbacks.
        StarZhen.onRecvActivateStarLevel -= this.OnRecvActivateStarLevel;
    }

    void OnRecvActivateStarLevel(S2C_ActivateStarLevel msg)
    {
        Refresh();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void Init(int starGraph)
    {
        this.starGraph = starGraph;

        var starGraphData = StarZhen.Instance.GetStarGraphData(starGraph);
        // When no data exists, the id is already stored, and the icon and title stay as they were.
        if (starGraphData == null)
        {
            Debug.LogError("starGraphData == null");
            return;
        }

        Refresh();

        menuIcon.spriteName = starGraphData.menuIcon;
    }

    void Refresh()
    {
        var starGraphData = StarZhen.Instance.GetStarGraphData(starGraph);
        if (starGraphData == null)
        {
            return;
        }

        var starGraphLevel = new sStarGraphLevel();
        starGraphLevel.starGraph = starGraph;
        starGraphLevel.starLevel = StarZhen.Instance.GetStarLevel();

        if (StarZhen.Instance.IsStarGraphReady(starGraphLevel))
        {
            // 满级标识
            this.titleLabel.text = Language.Lang(starGraphData.nameId) + "\n" + "[ff0000][MAX][-]";
        }
        else
        {
            this.titleLabel.text = Language.Lang(starGraphData.nameId);
        }
    }

}
