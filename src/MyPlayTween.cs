/*
 * Switches the mail view between two pages by playing every tween in mTweens forward or in
 * reverse, hiding the page being left at once. canClick blocks further toggles from the first
 * toggle until OnFinished runs, which also unlocks MyTable and re-enables the table view. When a
 * click does not end a drag, as MailPanel.bclickable reports, OnClick first locks the table
 * position and disables scrolling.
 */
using UnityEngine;

public class MyPlayTween : MonoBehaviour
{
    public UITweener[] mTweens;

    public GameObject mMailPage0;
    public GameObject mMailPage1;
    public bool isShow;
    public MailPanel mailPanel;
    public AnimationOrTween.Trigger trigger = AnimationOrTween.Trigger.OnClick;
    public MyTable mTable;
    public UITableView tableView;
	public bool canClick = true;
	
	void Start()
	{
	}
    public void OnPlay(bool Forward)
    {
		// OnPlay(true) hides page 1 and plays in reverse; unlike OnClick it checks neither
		// canClick, enabled nor the trigger.
		canClick = false;
        if (Forward)
        {
            isShow = false;
            mMailPage1.SetActive(false);
            PlayReverse();
        }
        else
        {
            mMailPage0.SetActive(false);
            isShow = true;
            PlayForward();
        }
    }
    void OnClick()
    {
        if (MailPanel.bclickable)
        {
            mTable.setPositionNow = true;   
            tableView.enabled = false;
        }
        if (base.enabled && (this.trigger == AnimationOrTween.Trigger.OnClick) && canClick)
        { 
			canClick = false;
            if (isShow)
            {
                isShow = false;
                mMailPage1.SetActive(false);
                PlayReverse();
            }
            else
            {
                mMailPage0.SetActive(false);
                isShow = true;
                PlayForward();
            }        
        }
    }
    public void PlayForward()
    {
        for (int i = 0; i < mTweens.Length; i++)
        {
            mTweens[i].PlayForward();
        }
    }
    public void PlayReverse()
    {
        for (int i = 0; i < mTweens.Length; i++)
        {
            mTweens[i].PlayReverse();
        }
    }
    public void OnFinished()
    {
		canClick = true;
        mTable.setPositionNow = false;
        tableView.enabled = true;
    }
}
