/*
 * Builds and animates one star graph. Init puts a Star under the slot child matching each point of
 * the current level, then creates one line per pair of neighbouring slots. OnEnable replays the
 * animations and subscribes to activation messages. A line is shown only between two activated
 * stars. Activating point n in this graph grows the line that joins slot n-1 to slot n. The order
 * of the Stars children sets both the point positions and the line order.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class StarGraph : MonoBehaviour
{
    public GameObject StarFrefab;
    public GameObject StarLinePrefab;

    public GameObject Stars;
    public GameObject Lines;

    /// <summary>
    /// Graph number set by Init and compared with incoming activation messages.
    /// </summary>
    int starGraph;

    void OnEnable()
    {
        PlayLineAnim();
        PlayStarAnim();

        StarZhen.onRecvActivateStarPoint += OnRecvActivateStarPoint;
    }

    void OnDisable()
    {
        StarZhen.onRecvActivateStarPoint -= OnRecvActivateStarPoint;
    }

    void OnRecvActivateStarPoint(S2C_ActivateStarPoint msg)
    {
        sStarIndex starIndex = StarZhen.Id2StarIndex(msg.starId);      
        if (starIndex.starGraphLevel.starGraph != starGraph)
        {
            return;
        }

        Transform linesTransform = Lines.transform;
        // Point n's incoming line is Lines child n-2. Example: with 4 lines, point 6 would need
        // child 4, so the first check returns. Point 1 gives index -1 and has no line.
        if (starIndex.starPoint > linesTransform.childCount + 1)
        {
            return;
        }

        int index = starIndex.starPoint - 2;
        if (index < 0)
        {
            return;
        }

        // Only the graph is compared here; the star level in the message is not.
        Transform child = linesTransform.GetChild(index);
        NGUITools.SetActive(child.gameObject, true);
        StarLine fx = child.GetComponent<StarLine>();
        fx.ResetToBeginning();
        fx.PlayForward();
        
     
    }

    void Start () {
	
	}
	
	void Update () {
	
	}

    public void Init(int starGraph)
    {
        this.starGraph = starGraph;
        InitStars();
        InitLines();
    }

    void InitStars()
    {
        Transform starsTransform = Stars.transform;
        int starLevel = StarZhen.Instance.GetStarLevel();
        List<int> starPointList = StarZhen.Instance.GetStarPointList(starGraph, starLevel);

        // There must be at least as many slot children as points; otherwise this logs an error and
        // builds no stars.
        if (starPointList.Count > starsTransform.childCount)
        {
            Debug.LogError("starPointList.Count > myTrans.childCount");
            return;
        }
        //clear
        for (int i = 0, count = starsTransform.childCount; i < count; i++)
        {
            Transform child = starsTransform.GetChild(i);
            child.gameObject.SetActive(false);
        }

        foreach (int starId in starPointList)
        {
            sStarIndex starIndex = StarZhen.Id2StarIndex(starId);
            // The slot is chosen by starPoint - 1, not by list order. The delay grows by 0.1 s per
            // point, so point 5 starts 0.4 s after point 1.
            GameObject star = starsTransform.GetChild(starIndex.starPoint - 1).gameObject;
            star.SetActive(true);
            GameObject starObj = NGUITools.AddChild(star, StarFrefab);
            Star fx = starObj.GetComponent<Star>();            
            fx.Init(starIndex, (starIndex.starPoint - 1) * 0.1f);
        }
    }

    void InitLines()
    {
        Transform starsTransform = Stars.transform;
        int starLevel = StarZhen.Instance.GetStarLevel();
        List<int> starPointList = StarZhen.Instance.GetStarPointList(starGraph, starLevel);

        // N points give N-1 lines, joining slot i to slot i+1 for i from 0, whatever point numbers
        // the list holds.
        for (int i = 0; i < starPointList.Count - 1; i++)
        {
            GameObject go = NGUITools.AddChild(Lines, StarLinePrefab);
            StarLine fx = go.GetComponent<StarLine>();
            // Each line is anchored at slot i, rotated toward slot i+1, and as wide as the
            // distance between them, truncated. Example: slots at (0,0) and (30,40) give width 50.
            // Lines start 0.1 s apart.
            go.transform.localPosition = starsTransform.GetChild(i).localPosition;
            Vector3 direction = starsTransform.GetChild(i + 1).localPosition - starsTransform.GetChild(i).localPosition;
            float angle = angle_360(direction, Vector3.right);
            int width = (int)Vector3.Distance(starsTransform.GetChild(i).localPosition, starsTransform.GetChild(i + 1).localPosition);
            fx.Init(angle, width, i * 0.1f);
        }
    }

    void PlayLineAnim()
    {
        Transform linesTransform = Lines.transform;
        Transform starsTransform = Stars.transform;
        // Reading slot i+1 means there must be one more slot than there are lines.
        for (int i = 0; i < linesTransform.childCount; i++)
        {
            Transform child = linesTransform.GetChild(i);
            Star fx1 = starsTransform.GetChild(i).GetComponentInChildren<Star>();
            Star fx2 = starsTransform.GetChild(i + 1).GetComponentInChildren<Star>();
            if (fx1 != null && fx2 != null && StarZhen.Instance.IsStarPointActivate(fx1.starIndex) && StarZhen.Instance.IsStarPointActivate(fx2.starIndex))
            {   
                NGUITools.SetActive(child.gameObject, true);
                StarLine fx = child.GetComponent<StarLine>();
                fx.ResetToBeginning();
                fx.PlayForward();
            }
            else
            {
                NGUITools.SetActive(child.gameObject, false);
            }
        }
    }

    void PlayStarAnim()
    {         
        Transform starsTransform = Stars.transform;
        for (int i = 0; i < starsTransform.childCount; i++)
        {
            Transform child = starsTransform.GetChild(i);
            Star fx = child.GetComponentInChildren<Star>();
            if(fx != null)
            {
                fx.PlayAnim();
            }
        }
    }

    /// <summary>
    /// Vector3.Angle only returns 0 to 180; the sign of the cross product's z picks the side to
    /// extend it to 360. Example: from (0,1,0) the z is -1, giving 90. From (0,-1,0) the z is 1,
    /// giving 270. Straight right gives 360, the same rotation as 0.
    /// </summary>
    private float angle_360(Vector3 from, Vector3 to)
    {
        if (Vector3.Cross(from, to).z < 0)
            return Vector3.Angle(from, to);
        else
            return 360 - Vector3.Angle(from, to);
    }
}
