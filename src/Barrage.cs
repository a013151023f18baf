/*
 * One scrolling text item that moves right to left across a lane. Caption 1 uses the plain
 * UILabel, and other positive captions use MyUILabel with a prefix label. Update moves the item
 * left by mfSpeed per second and fires onShowNext once, when its right edge passes mMidPos, so the
 * lane can start another item. It fires onFinished once the whole text is past mEndPos.
 */
using UnityEngine;

public class Barrage : MonoBehaviour {

	public delegate void OnFinished(Barrage barrage);
    public delegate void OnShowNext(int index);
    public OnFinished	onFinished;
    public UILabel      mPrefixLabel;
    public OnShowNext   onShowNext;
    public UIWidget     mWidget;
    public bool         mEnable;
    public Vector2      txtsize;
    public int          index;
    public bool         isDelete;
    private bool        showNext;
    private int         mCaption;
    public float        mBeginPos   = 650.0f;
    public float        mEndPos     = -650.0f;
    public float        mMidPos     = 500f;
    public float        mfSpeed     = 150.0f;
    /// <summary>
    /// Reads mCaption, so it must be called after SetBarrageInfo. Caption-2 items start farther
    /// right, by the prefix width, so the prefix fits before the text.
    /// </summary>
    public void initPos()
    {
        showNext = false;
        if (mCaption == 1)
        {
            this.transform.localPosition = new Vector3(mBeginPos , 0, 0);
            txtsize = GetComponent<UILabel>().localSize;
        }
        else
        {
            txtsize = GetComponent<MyUILabel>().localSize;
            this.transform.localPosition = new Vector3(mBeginPos + mPrefixLabel.width, 0, 0);
        }
        
    }

    /// <summary>
    /// With txtsize.x 200 and mMidPos 500, the item blocks new entries until its x drops to 300 or
    /// below.
    /// </summary>
    public bool cannotadd()
    {
        if (this.transform.localPosition.x > mMidPos - txtsize.x)
        {
            return true;
        }
        return false;
    }

    public void SetBarrageInfo(int caption, string barrageMsg)
    {
        mCaption      = caption;
        // A caption of 0 or less is stored, but neither label is changed.
        if (mCaption <= 0)
        {
            return;
        }
        if (mCaption == 1)
        {
            mPrefixLabel.gameObject.SetActive(false);
            GetComponent<UILabel>().enabled = true;
            GetComponent<MyUILabel>().enabled = false;
            GetComponent<UILabel>().text = barrageMsg;
        }
        else
        {
            mPrefixLabel.gameObject.SetActive(true);
            GetComponent<UILabel>().enabled = false;
            GetComponent<MyUILabel>().enabled = true;
            GetComponent<MyUILabel>().text = barrageMsg;
        }
    }

    void Update()
    {
        if ( mEnable )
        {
            // showNext limits the callback to once per pass, and only initPos resets it.
            if (this.transform.localPosition.x < mMidPos - txtsize.x 
                && onShowNext != null
                && !showNext )
            {
                showNext = true;
                onShowNext(index);
            }

            // With mEndPos -650 and width 200, the item moves until x reaches -850. At 150 per
            // second from 650, that travel of 1500 takes about 10 seconds.
            if (this.transform.localPosition.x > mEndPos  - txtsize.x)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x - mfSpeed * Time.smoothDeltaTime , 0 , 0);
            }
            else
            {
                if (onFinished != null)
                {
                    onFinished(this);
                }
                GetComponent<UILabel>().text = string.Empty;
                GetComponent<MyUILabel>().text = string.Empty;
                mEnable = false;
            }
        }
        else
        {
            // A disabled item is parked at mEndPos and marked for deletion on every frame.
            this.transform.localPosition = new Vector3(mEndPos, 0 , 0);
            isDelete = true;
        }
    }
}
