/*
 * Shows item details as a horizontal carousel of UIItemDetails cards: slots 0 to 2 hold left,
 * centre and right, and slot 3 holds a separate comparison card. Dragging the centre card is
 * allowed only for Bag and Storage items. It loads the neighbouring items from the bag or storage
 * manager, keeps them 560 units either side and cross-fades by drag distance. On release the cards
 * tween to the previous item, the next item or back in place. Each card's finished position tween
 * calls TweenPosBack, which after three calls destroys the leftover cards and promotes the new
 * centre. The isBack and isForward flags block new presses and drags until then.
 */
using System;
using UnityEngine;

public class DetailsPanel : ViewPanel
{
	public UIEventListener panelEvent;
	public TweenAlpha taPrev;
	public TweenAlpha taNext;
	public GameObject Shieder;

	/// <summary>
	/// Role handed to every card that is loaded; it is set only when the panel is first shown.
	/// </summary>
	public Role curRole;

	/// <summary>
	/// Slots 0 to 2 are indexed by eItemDetailsPosType; slot 3 is the comparison card.
	/// </summary>
	public UIItemDetails[] itemDetails = new UIItemDetails[4];
	/// <summary>
	/// Item in the centre slot; its m_GlobalId is the key used to look up the neighbours.
	/// </summary>
	private ItemBase ib;
	private ePositionType posType;
	private ePositionType sidePosType;
	enum eItemDetailsPosType
	{
		Left = 0,
		Center = 1,
		Right = 2,
	}

	/// <summary>
	/// Centre card's x when the press began, used as the rest position for every tween target and
	/// drag distance.
	/// </summary>
	private float tempX;
	private bool isDrag = false;
	private bool isPressed = false;
	/// <summary>
	/// Each flag is false while one kind of animation (snap back, page to previous, page to next)
	/// runs, and TweenPosBack sets it true again.
	/// </summary>
	private bool isBack = true;
	private bool isForwardPrev = true;
	private bool isForwardNext = true;
	private int backCount = 0;//到位后播放动画了三次回调后初始化面板
	public static void Show(Role role , ItemBase ib, ePositionType posType, ePositionType sidePosType)
	{
		// An open panel is reused and only re-initialised; curRole, position and scale are set
		// only on first opening.
		if( UIManager.Instance.hasPanel(ePanelType.DetailsPanel) )
		{
			DetailsPanel dp = (DetailsPanel)UIManager.Instance.GetPanel(ePanelType.DetailsPanel);
            dp.Init(ib, posType, sidePosType); 
		}
		else
		{
			DetailsPanel dp = (DetailsPanel)UIManager.Instance.ShowPanel(ePanelType.DetailsPanel);
			dp.transform.localPosition = new Vector3(303f,-8f,0f);
            dp.transform.localScale = Vector3.one;
			dp.enabled = true;
			dp.curRole = role;
            dp.Init(ib, posType, sidePosType);
		}
	}

	void Awake()
	{
		panelEvent.onPress = this.Panel_Press;
		panelEvent.onDrag = this.Panel_Drag;
	}

	private void Panel_Press(GameObject go, bool state)
	{
		if( state )
		{
			// Ignores repeated press events until a release clears isPressed.
			if (isPressed)
			{
				return;
			}
			if( !isPressed )
			{
				isPressed = true;
			}
			//播放
			if( !isBack || !isForwardPrev || !isForwardNext )
				return;
			// Reached only when no carousel animation is running: plays the taPrev and taNext
			// alpha tweens forward and records the rest position.
			taPrev.PlayForward();
			taNext.PlayForward();
			tempX = itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.x;
		}
		else
		{
			isPressed = false;
			isDrag = false;
			taPrev.Play(false);
			taNext.Play(false);
			//结束拖动
            //三种状态判定，到位置, 到比较, 到上一个或者下一个
			if (null == itemDetails[(int)eItemDetailsPosType.Left] ||
			    null == itemDetails[(int)eItemDetailsPosType.Center] ||
			    null == itemDetails[(int)eItemDetailsPosType.Right])
				return;
			// The return above means release moves cards only when all three exist, which needs a
			// drag that found a neighbour on each side. Past 200 units right of tempX the previous
			// item is paged in, past 200 units left the next one, otherwise the cards go back.
			Vector3 panelPos = itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition;
			if( panelPos.x > tempX+200f )//翻页
			{
				// The flag is cleared before the tweens start so TweenPosBack knows which way to
				// rearrange the slots when they finish.
				isForwardPrev = false;
				PlayTweenPosForward(itemDetails[(int)eItemDetailsPosType.Left], eItemDetailsPosType.Left, true);
				PlayTweenPosForward(itemDetails[(int)eItemDetailsPosType.Center], eItemDetailsPosType.Center, true);
				PlayTweenPosForward(itemDetails[(int)eItemDetailsPosType.Right], eItemDetailsPosType.Right, true);
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Left], 0.3f, 1f);
			}
			else if( itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.x < tempX-200f )//翻页
			{
				isForwardNext = false;
				PlayTweenPosForward(itemDetails[(int)eItemDetailsPosType.Left], eItemDetailsPosType.Left, false);
				PlayTweenPosForward(itemDetails[(int)eItemDetailsPosType.Center], eItemDetailsPosType.Center, false);
				PlayTweenPosForward(itemDetails[(int)eItemDetailsPosType.Right], eItemDetailsPosType.Right, false);
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Right], 0.3f, 1f);
			}
			else//返回
			{
				isBack = false;
				PlayTweenPosBack(itemDetails[(int)eItemDetailsPosType.Left], eItemDetailsPosType.Left);
				PlayTweenPosBack(itemDetails[(int)eItemDetailsPosType.Center], eItemDetailsPosType.Center);
				PlayTweenPosBack(itemDetails[(int)eItemDetailsPosType.Right], eItemDetailsPosType.Right);
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Center], 0.3f, 1f);
			}
		}
	}
	
	/// <summary>
	/// Example with tempX -298 (the centre load position). Paging to previous sends left to -298,
	/// centre to 262 and right to 822. Paging to next sends left to -1418, centre to -858 and right
	/// to -298, so the incoming card lands on the rest position.
	/// </summary>
	private void PlayTweenPosForward(UIItemDetails obj, eItemDetailsPosType type, bool isPrev)
	{
		float targetX = 0f;
		if (type == eItemDetailsPosType.Left)
		{
				targetX = isPrev ? tempX : tempX-1120f;
		}
		else if (type == eItemDetailsPosType.Center)
		{
				targetX = isPrev ? tempX+560f: tempX-560f;
		}
		else if (type == eItemDetailsPosType.Right)
		{
				targetX = isPrev ? tempX+1120f : tempX;
		}
		PlayTweenPos(obj,type , targetX);
	}

	/// <summary>
	/// Returns each card to its rest slot: 560 left of tempX, tempX itself, or 560 right of it.
	/// </summary>
	private void PlayTweenPosBack(UIItemDetails obj, eItemDetailsPosType type)
	{
		float targetX = 0f;
		if (type == eItemDetailsPosType.Left)
		{
			targetX = tempX-560f;
		}
		else if (type == eItemDetailsPosType.Center)
		{
			targetX = tempX;
		}
		else if (type == eItemDetailsPosType.Right)
		{
			targetX = tempX+560f;
		}
		PlayTweenPos(obj, type, targetX);
	}

	private void PlayTweenPos(UIItemDetails obj, eItemDetailsPosType type, float to)
	{
		Vector3 vec;
		
		Vector3 oldVec = obj.transform.localPosition;
		// The tween runs from the card's current position, keeping y; the z given to both ends is
		// 0.
		vec = new Vector3(oldVec.x, oldVec.y);
		
		// Resetting first lets the same TweenPosition be replayed with new from and to values.
		obj.tp.ResetToBeginning();
		obj.tp.from = vec;
		obj.tp.to = new Vector3(to, obj.transform.localPosition.y);
		obj.tp.PlayForward();
	}

	public void TweenPosBack()
	{
		// Called once per card whose position tween finishes; the third call means all three cards
		// have arrived.
		backCount++;
		if( 3 == backCount )//播放三次动画回调
		{
			// Since a press is refused while any flag is false, only one of these branches can
			// apply at a time.
			if( !isBack )
			{
				// Snap back: both neighbours are discarded and the centre card stays.
				Destroy(itemDetails[(int)eItemDetailsPosType.Left].gameObject);
				Destroy(itemDetails[(int)eItemDetailsPosType.Right].gameObject);

				itemDetails[(int)eItemDetailsPosType.Left] = null;
				itemDetails[(int)eItemDetailsPosType.Right] = null;

				isBack = true;
			}
			else if( !isForwardPrev )
			{
				Destroy(itemDetails[(int)eItemDetailsPosType.Center].gameObject);
				Destroy(itemDetails[(int)eItemDetailsPosType.Right].gameObject);

				// Paging to previous: the left card becomes the centre and ib follows it, so the
				// next drag looks up neighbours of the new item.
				ib = itemDetails[(int)eItemDetailsPosType.Left].ib;
				itemDetails[(int)eItemDetailsPosType.Center] = itemDetails[(int)eItemDetailsPosType.Left];
				itemDetails[(int)eItemDetailsPosType.Right] = null;
				itemDetails[(int)eItemDetailsPosType.Left] = null;

				isForwardPrev = true;
			}
			else if( !isForwardNext )
			{
				Destroy(itemDetails[(int)eItemDetailsPosType.Left].gameObject);
				Destroy(itemDetails[(int)eItemDetailsPosType.Center].gameObject);

				// Paging to next mirrors the branch above with the right card.
				ib = itemDetails[(int)eItemDetailsPosType.Right].ib;
				itemDetails[(int)eItemDetailsPosType.Left] = null;
				itemDetails[(int)eItemDetailsPosType.Center] = itemDetails[(int)eItemDetailsPosType.Right];
				itemDetails[(int)eItemDetailsPosType.Right] = null;

				isForwardNext = true;
			}
			backCount = 0;
		}
		// Runs on every call, not just the third, pushing the centre item's attributes to the role
		// again.
		if( null != itemDetails[(int)eItemDetailsPosType.Center] )
		{
			itemDetails[(int)eItemDetailsPosType.Center].UpdateItemAttrToRole();
		}
	}

	private void Panel_Drag(GameObject go, Vector2 delta)
	{
		// Only bag and storage items have neighbours to page through.
		if( posType != ePositionType.Bag && posType != ePositionType.Storage )
			return;
		
		if( !isBack || !isForwardPrev || !isForwardNext )
			return;
		
		itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition = new Vector3(itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.x+delta.x, itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.y);
		{
			float nowX = itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.x - tempX;
			// The first drag event loads both neighbours at their load positions. From the next
			// event on they follow the centre 560 units away, but stop following once the drag
			// distance exceeds 560.
			if( !isDrag )
			{
				isDrag = true;
				AddItemDetails(true);//读取上一个显示
				AddItemDetails(false);//读取下一个显示
			}
			else
			{
				if( Math.Abs(nowX) <= 560f )
				{
					if( itemDetails[(int)eItemDetailsPosType.Left] != null )
					{
						itemDetails[(int)eItemDetailsPosType.Left].transform.localPosition = new Vector3(itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.x-560f, itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.y);
					}
					if( itemDetails[(int)eItemDetailsPosType.Right] != null )
					{
						itemDetails[(int)eItemDetailsPosType.Right].transform.localPosition = new Vector3(itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.x+560f, itemDetails[(int)eItemDetailsPosType.Center].transform.localPosition.y);
					}
				}
			}
            float seconds = 0.001f;
			if( nowX < 0 )
			{
                // Alpha is the share of 560 covered; e.g. nowX -140 gives centre 0.75 and right
                // 0.25, while dragging right fades the left card in instead. The 0.001-second
                // tween makes each change effectively immediate.
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Center], seconds, 1f - Math.Abs(nowX) / 560f);
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Right], seconds, Math.Abs(nowX) / 560f);
			}
			else if( 0 == nowX )
			{
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Left], seconds, 0);
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Right], seconds, 0);
			}
			else
			{
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Left], seconds, Math.Abs(nowX) / 560f);
                PlayTweenAlpha(itemDetails[(int)eItemDetailsPosType.Center], seconds, 1f - Math.Abs(nowX) / 560f);
			}

			// Any drag removes the comparison card.
			CloseCompareDetails();
		}
	}
	
	private void PlayTweenAlpha(UIItemDetails itm, float duration, float to)
	{
		if( itm == null )
			return;
		itm.ta.ResetToBeginning();
		itm.ta.duration = duration;
		// Starts from the previous target rather than the current value so consecutive calls chain
		// smoothly.
		itm.ta.from = itm.ta.to;
		itm.ta.to = to;
		itm.ta.PlayForward();
	}
	
	/// <summary>
	/// When there is no neighbour in that direction the slot stays empty, which later makes release
	/// skip paging.
	/// </summary>
	private void AddItemDetails(bool isPrev)
	{
		ItemBase ibSide = null;
		if( ePositionType.Bag == posType )
		{
			ibSide = BagManager.Instance.GetSideItem(ib.m_GlobalId, isPrev);
		}
		if( ePositionType.Storage == posType )
		{
			ibSide = StoreHouseManager.Instance.GetSideItem(ib.m_GlobalId, isPrev);
		}
		if( ibSide == null )
		{
			return;
		}
		LoadItemDetails(ibSide, isPrev ? eItemDetailsPosType.Left : eItemDetailsPosType.Right);
	}
	
	public void AddCompareItemDetails(Equip equip, ePositionType posType, ePositionType sidePosType)
	{
		// Placed at a fixed position and, unlike carousel cards, does not register TweenPosBack,
		// so it takes no part in paging.
		Vector3 localPos = new Vector3(-868f, 367f);
		{
			GameObject go = UIItemDetails.New();
			go.transform.parent = transform;
			go.transform.localPosition = localPos;
            go.transform.localScale = Vector3.one;
			UIItemDetails uiId = go.GetComponent<UIItemDetails>();
			uiId.curRole = curRole;
			uiId.Init(equip, posType, sidePosType);
			itemDetails[3] = uiId;
		}
	}

	/// <summary>
	/// A null item closes the panel, and choosing the item already shown closes it too. Choosing
	/// another item destroys the old centre card and disables this component; LoadItemDetails then
	/// passes that state on to the child tweens and the new card's Enabled.
	/// </summary>
	public void Init(ItemBase ib, ePositionType posType, ePositionType sidePosType)
	{
		if( null == ib )
		{
			UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
			return;
		}
		if( this.ib != null )
		{
			if( this.ib.m_GlobalId != ib.m_GlobalId )//同一个东西的话不变
			{
				this.ib = ib;
				base.enabled = false;
				this.posType = posType;
				this.sidePosType = sidePosType;
				//显示目标图标
				Destroy(itemDetails[(int)eItemDetailsPosType.Center].gameObject);
				itemDetails[(int)eItemDetailsPosType.Center] = null;
			}
			else
			{
				UIManager.Instance.ClosePanel(ePanelType.DetailsPanel);
			}
		}
		else
		{
			this.ib = ib;
			this.posType = posType;
			this.sidePosType = sidePosType;
		}
        LoadItemDetails(ib, eItemDetailsPosType.Center);
        UIItemDetails.isFirstOpen = true;
	}

    private void LoadItemDetails(ItemBase ib, eItemDetailsPosType type)
    {
        Vector3 localPos = Vector3.zero;
        if (type == eItemDetailsPosType.Left)
        {
            // Load positions are 560 apart: left -858, centre -298, right 262.
            localPos = new Vector3(-858f, 370f);
        }
        else if (type == eItemDetailsPosType.Center)
        {
            localPos = new Vector3(-298f, 370f);
        }
        else if (type == eItemDetailsPosType.Right)
        {
            localPos = new Vector3(262f, 370f);
        }
        
        // The component's enabled state turns the child TweenRotation and TweenAlpha on or off. It
        // is true on first Show and false after switching item.
        GetComponentInChildren<TweenRotation>().enabled = base.enabled;
        GetComponentInChildren<TweenAlpha>().enabled = base.enabled;
        GameObject go = UIItemDetails.New();
        go.transform.parent = transform;
        go.transform.localPosition = localPos;
        go.transform.localScale = Vector3.one;
        UIItemDetails uiId = go.GetComponent<UIItemDetails>();
        uiId.Enabled = (type == eItemDetailsPosType.Center && base.enabled);
        
        if (type == eItemDetailsPosType.Left || type == eItemDetailsPosType.Right)
        {
            // Side cards are made fully transparent at once so they only appear as the drag fades
            // them in.
            uiId.ta.ResetToBeginning();
            uiId.ta.duration = 0.001f;
            uiId.ta.from = 0f;
            uiId.ta.to = 0f;
            uiId.ta.PlayForward();
        }
        
        uiId.curRole = curRole;
        uiId.Init(ib, posType, sidePosType);
        // Every carousel card reports its finished position tween to TweenPosBack for the
        // three-call count.
        uiId.tp.SetOnFinished(TweenPosBack);
        if (type == eItemDetailsPosType.Left)
        {
            itemDetails[(int)eItemDetailsPosType.Left] = uiId;
        }
        else if (type == eItemDetailsPosType.Center)
        {
            itemDetails[(int)eItemDetailsPosType.Center] = uiId;
            // Only the centre card pushes its attributes to the role.
            uiId.UpdateItemAttrToRole();
        }
        else if (type == eItemDetailsPosType.Right)
        {
            itemDetails[(int)eItemDetailsPosType.Right] = uiId;
        }
    }

	public bool HasCompareDetails()
	{
		return itemDetails[3] != null;
	}

	public void CloseCompareDetails()
	{
		if( null == itemDetails[3] )
			return;
		Destroy(itemDetails[3].gameObject);
		itemDetails[3] = null;
	}

	public void OnClick_Prev()
	{
        slide(new Vector2(20, 0));
	}

	public void OnClick_Next()
	{
        slide(new Vector2(-20, 0));
	}

    void slide(Vector2 delta)
    {
        // Replays a drag: 20 Panel_Drag steps 0.02 seconds apart, the first at once, then a
        // release at 0.4 seconds. With 20 units per step the card travels 400, past the 200
        // threshold, so +20 pages to the previous item and -20 to the next. Shieder stays active
        // meanwhile.
        float seconds = 0.02f;
        int step = 20;
        Shieder.SetActive(true);
        Panel_Press(gameObject, true);
        for (int i = 0; i < step; i++)
        {
            MyTimer.SetTimeout(gameObject, i * seconds, (o) =>
            {
                Panel_Drag(gameObject, delta);
            });
        }
        MyTimer.SetTimeout(gameObject, seconds * step, (param) =>
        {
            Panel_Press(gameObject, false);
            Shieder.SetActive(false);
        });
    }
}
