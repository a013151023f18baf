/*
 * Runs a five-stage star stone adventure board. Each m_Cell entry has boxOpen and boxClose
 * children, m_step holds the markers between cells, and m_nStage is the current stage. OpenPanel
 * sends a request and raises the loading layer; the reply reaches OnStarStoneAdventure and then
 * DoOpenPanel, which hides the caller and calls Init to store the per-stage data and draw the
 * board with ReFreshMap. The two start buttons ask for one or ten runs.
 * OnResult_StartStarStoneAdventure replays the returned runs one after another, opening boxes and
 * flying dropped items or currency into m_MyStarStone.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using rpc;
public class StarStoneAdventurePanel : ViewPanel 
{
	public UILabel m_value;
	public GameObject[] m_step;
	public GameObject[] m_Cell;
	public GameObject m_MyStarStone;
	public UIButton m_BtnAdventure1;
    public UIButton m_BtnAdventure10;
    /// <summary>
    /// Current stage; ReFreshMap wraps values of 5 or more back to 0 and uses the result to index
    /// m_Cell and m_StarStoneAdventrueData.
    /// </summary>
    public int m_nStage;
	
	/// <summary>
	/// Per-stage data from the server; ReFreshMap reads the cost for the current stage from it.
	/// </summary>
	private List<StarStoneAdventureData> m_StarStoneAdventrueData;
    /// <summary>
    /// ReFreshMap places this above the current cell.
    /// </summary>
    public GameObject m_arrow;

    void Start()
    {
    }
	 
    void Update()
    {
       
    }
	
	 #region 窗口管理函数
    /// <summary>
    /// Set by OpenPanel and cleared in DoOpenPanel, so only a pending open makes the reply show the
    /// panel.
    /// </summary>
    static bool isLoading;
	static ePanelType backPanelType;
    static GameObject backGameObject;
    
    public static void OpenPanel(ePanelType panelType = ePanelType.UnknownPanel, GameObject go = null)
    {
    	// With the default arguments, the previously stored return target is kept rather than
    	// cleared.
    	backPanelType = panelType == ePanelType.UnknownPanel ? backPanelType : panelType;
        backGameObject = go != null ? go : backGameObject;
		
		ShieldingPanel.ShowLoadingLayer(true);
		
		C2S_StarStoneAdventure msg = new C2S_StarStoneAdventure();
        CydaVik.UnityNetWork.instance.SendRPC(msg);
		isLoading = true;
    }

    public static void DoOpenPanel(S2C_StarStoneAdventure msg)
    {
        if (isLoading)
        {
			ShieldingPanel.ShowLoadingLayer(false);
			
            UIManager.Instance.SetPanelActive(backPanelType, false);
            Util.HideGameObject(backGameObject);
			
			StarStoneAdventurePanel panel = UIManager.Instance.ShowPanel(ePanelType.StarStoneAdventurePanel) as StarStoneAdventurePanel;
            panel.Init(msg);
			isLoading = false;
        }
    }
	
	public void Init(S2C_StarStoneAdventure msg)
    {
		m_StarStoneAdventrueData = msg.item;
		m_nStage = msg.index;
        ReFreshMap();
		
	}
	
	 public void onClick_StartAdventure()
     {
     	// The button's enabled flag acts as a cooldown: it is switched off here and back on by a
     	// MyTimer timeout of 1, so clicks in between do nothing.
     	if( !m_BtnAdventure1.enabled)
     		return;
     	
     	Util.SetButtonStatus(m_BtnAdventure1, false);
		MyTimer.SetTimeout(gameObject, 1, delegate(object param) {
			Util.SetButtonStatus(m_BtnAdventure1, true);
		});
     	
		C2S_StartStarStoneAdventure msg = new C2S_StartStarStoneAdventure();
		msg.times = 1;
        CydaVik.UnityNetWork.instance.SendRPC(msg);
    }

     public void onClick_StartAdventure10()
     {
		// Same cooldown with a timeout of 10; a -1 result in OnResult_StartStarStoneAdventure
		// turns this button back on early.
		if( !m_BtnAdventure10.enabled)
     		return;
     	
     	Util.SetButtonStatus(m_BtnAdventure10, false);
		MyTimer.SetTimeout(gameObject, 10, delegate(object param) {
			Util.SetButtonStatus(m_BtnAdventure10, true);
		});
        C2S_StartStarStoneAdventure msg = new C2S_StartStarStoneAdventure();
        msg.times = 10;
        CydaVik.UnityNetWork.instance.SendRPC(msg);
    }

    public void onClick_Back()
    {
        UIManager.Instance.ClosePanel(ePanelType.StarStoneAdventurePanel);
        UIManager.Instance.ShowPanel(backPanelType);
        UIManager.Instance.SetPanelActive(backPanelType, true);

        MainPanel main = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
        if (main != null)
        {
            main.rp.SetRolesInfo(null);
        }
        // Only the panel type is reset; backGameObject keeps its value for a later OpenPanel call
        // made without an object.
        backPanelType = ePanelType.UnknownPanel;
        
        Util.ShowGameObject(backGameObject);
    }

    public void onClick_MyStarStone()
    {

        RolesInfoPanel.Show(eRolesInfoPanelType.MultipleRole, Account.instance.mPlayer.getMainRole(), ePanelType.StarStoneAdventurePanel, 2);
        // The panel is only deactivated, not closed, so its fields keep their values.
        this.gameObject.SetActive(false);
    }
    #endregion

    #region action

    public static void OnStarStoneAdventure(object o)
    {
        // Network callback: the boxed reply is cast and handed to DoOpenPanel, which ignores it
        // unless an open is pending.
        S2C_StarStoneAdventure msg =(S2C_StarStoneAdventure)o;
		DoOpenPanel(msg);
    }

    public static void OnResult_StartStarStoneAdventure(object o)
    {
        S2C_StartStarStoneAdventure msg = (S2C_StartStarStoneAdventure)o;
        StarStoneAdventurePanel panel = UIManager.Instance.ShowPanel(ePanelType.StarStoneAdventurePanel) as StarStoneAdventurePanel;
        
        // Both branches check panel before using it, since the cast can yield null.
        if (msg.rst == 0)
        {
            if (panel)
            {
                int index = 0;

                
                // The runs are scheduled with delays of 0, 1, 2 and so on, so ten runs play one
                // after another rather than all at once.
                foreach (StarStoneAdventureRst nswitchToLevel in msg.mRst)
                {
                    
                    // Copying into a local declared inside the loop gives every delegate a
                    // variable of its own run to capture.
                    StarStoneAdventureRst m_switch = nswitchToLevel;
                    MyTimer.SetTimeout(panel.gameObject, index, delegate(object parma)
                    {

                        // The changed box is closed first, so the board starts from the state
                        // ChangeBox and ReFreshMap set, not from an earlier open.
                        panel.ChangeBox(m_switch.ChangeLevel,false);

                        panel.m_nStage = m_switch.curLevel;

                        if(m_switch.items.Count > 0)
                        {
                            foreach (AttachmentData temp in m_switch.items)
                            {
                                // mType 1 is an item id and mType 2 a currency type; other types
                                // show nothing. Each drop starts at the changed cell with a random
                                // x offset between -0.3 and 0.3.
                                if (temp.mType == 1)
                                {
                                    panel.ShowDropItem(panel.GetChangeCellPos(m_switch.ChangeLevel), Random.Range(-0.3f, 0.3f), temp.mId);
                                }
                                else if (temp.mType == 2)
                                {
                                    panel.ShowDropCurrency(panel.GetChangeCellPos(m_switch.ChangeLevel), Random.Range(-0.3f, 0.3f), (CurrencyType)temp.mId);
                                }
                            }
                        }
                        
                        // Redraws after the stage update, so the arrow, boxes and cost follow the
                        // new m_nStage.
                        panel.ReFreshMap();

                        // When the changed level differs from the new current level, its box is
                        // opened for a MyTimer timeout of 2 and then closed again.
                        if (m_switch.curLevel != m_switch.ChangeLevel)
                        {
                            panel.ChangeBox(m_switch.ChangeLevel, true);
                            MyTimer.SetTimeout(panel.gameObject, 2f, delegate(object parma1) {
                                panel.ChangeBox(m_switch.ChangeLevel, false);
                            });
                        }
                      
                      
                    });
                    
                   
                    index++;
                }
            }
            
            
        }
        else if (msg.rst == -1)
        {
            if (panel)
            {
                // Only the ten-run button is re-enabled here; the single-run button waits for its
                // own timeout.
                Util.SetButtonStatus(panel.m_BtnAdventure10, true);
            }
            MsgBox.Show(Language.Lang(1000000313), MsgBox.Null);
        }
        
    }

    #endregion

    public void ReFreshMap()
    {
        // Redraws from m_nStage alone: first all boxes are closed and all markers hidden, then the
        // cells and markers before the current stage are opened.
        foreach (GameObject obj in m_Cell)
        {
            obj.transform.FindChild("boxOpen").gameObject.SetActive(false);
            obj.transform.FindChild("boxClose").gameObject.SetActive(true);
        }
        foreach (GameObject obj in m_step)
        {
            obj.SetActive(false);
        }
       
        // Stages of 5 and above wrap to 0.
        if (m_nStage >= 5)
        {
            m_nStage = 0;
        }

        // Places the arrow 55 screen pixels above the current cell by converting world to screen,
        // shifting, and converting back to world.
        m_arrow.transform.position = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentCamera.WorldToScreenPoint(m_Cell[m_nStage].transform.position) + new Vector3(0, 55, 0));

        // With m_nStage 3, cells 0 to 2 open and markers 0 to 2 show; this needs at least five
        // cells and four markers.
        if (m_nStage >= 1)
        {
            m_Cell[0].transform.FindChild("boxOpen").gameObject.SetActive(true);
            m_Cell[0].transform.FindChild("boxClose").gameObject.SetActive(false);
            m_step[0].SetActive(true);
        }
        if (m_nStage >= 2)
        {
            m_Cell[1].transform.FindChild("boxOpen").gameObject.SetActive(true);
            m_Cell[1].transform.FindChild("boxClose").gameObject.SetActive(false);
            m_step[1].SetActive(true);
        }
        if (m_nStage >= 3)
        {
            m_Cell[2].transform.FindChild("boxOpen").gameObject.SetActive(true);
            m_Cell[2].transform.FindChild("boxClose").gameObject.SetActive(false);
            m_step[2].SetActive(true);
        }
        if (m_nStage >= 4)
        {
            m_Cell[3].transform.FindChild("boxOpen").gameObject.SetActive(true);
            m_Cell[3].transform.FindChild("boxClose").gameObject.SetActive(false);
            m_step[3].SetActive(true);
        }
		if (this.gameObject)
		{
			// Shows the cost for the current stage; m_StarStoneAdventrueData must have an entry at
			// this index.
			m_value.text = m_StarStoneAdventrueData[(int)(m_nStage)].cost.ToString();
		}
        
    }

    public void ChangeBox(int level,bool bOpen)
    {
        // Levels outside 1 to 5 are ignored; level n drives cell n-1.
        if (level < 1 || level > 5)
        {
            return;
        }

        int index = level - 1;

        if (bOpen)
        {
            m_Cell[index].transform.FindChild("boxOpen").gameObject.SetActive(true);
            m_Cell[index].transform.FindChild("boxClose").gameObject.SetActive(false);
        }
        else
        {
            m_Cell[index].transform.FindChild("boxOpen").gameObject.SetActive(false);
            m_Cell[index].transform.FindChild("boxClose").gameObject.SetActive(true);
        }
        
    }
	
	
	#region 道具产生动画
    public void ShowDropItem(Vector3 postition, float offsetX, int id, float delay = 0)
    {
        //道具容器
        ItemBase item = ItemFactory.Instance.GetItemData(id);
        // Unknown item ids show nothing.
        if (item == null)
        {
            return;
        }
        GameObject obj = BagPanel.GetItemAssets(eUIItemType.Item);
        obj.name = "item";
        UIItem uIItem = obj.GetComponent<UIItem>();
        uIItem.m_globalId = id;
        uIItem.Init(item, Account.instance.mPlayer.getMainRole(), true);
        // Only the icon and background stay visible, and the collider and dragging are turned off,
        // so the flying copy cannot be clicked or dragged.
        uIItem.mask.gameObject.SetActive(false);
        uIItem.textCount.gameObject.SetActive(false);
        uIItem.textLevel.gameObject.SetActive(false);
        uIItem.textName.gameObject.SetActive(false);
        uIItem.GetComponent<BoxCollider>().enabled = false;
        uIItem.GetComponent<UIDragObject>().enabled = false; //非背包道具关闭拖拽逻辑

        obj.AddComponent<UIWidget>();
        // The background is tinted by quality; qualities not listed keep the prefab's color, and
        // all SSS variants share one tint.
        switch (item.m_Quality)
        {
            case eQuality.C:
                {
                    uIItem.bg.color = new Color(1.0f, 1.0f, 1.0f);
                }
                break;
            case eQuality.B:
                {
                    uIItem.bg.color = new Color(0.14117647058823529411764705882353f, 0.82352941176470588235294117647059f, 0.36470588235294117647058823529412f);
                }
                break;
            case eQuality.A:
                {
                    uIItem.bg.color = new Color(0.10196078431372549019607843137255f, 0.56862745098039215686274509803922f, 1.0f);
                }
                break;
            case eQuality.S:
                {
                    uIItem.bg.color = new Color(0.61960784313725490196078431372549f, 0.2156862745098039215686274509804f, 1.0f);
                }
                break;
            case eQuality.SS:
                {
                    uIItem.bg.color = new Color(1.0f, 0.5843137254901960784313725490196f, 0.13725490196078431372549019607843f);
                }
                break;
            case eQuality.SSS:
            case eQuality.SSS1:
            case eQuality.SSS2:
            case eQuality.SSS3:
            case eQuality.SSS4:
            case eQuality.SSS5:
            case eQuality.SSS6:
            case eQuality.SSS7:
                {
                    uIItem.bg.color = new Color(0.827451f, 0.1215686f, 0.0470588f);
                }
                break;
        }

        GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
        effect.transform.parent = obj.transform;
        // Material items fly at 0.7 scale, all other items at full size.
        ShowDropThing(obj, postition, item.m_ItemType == eItemType.Material ? new Vector3(0.7f, 0.7f, 0.7f) : Vector3.one, offsetX, delay);
    }

    public void ShowDropCurrency(Vector3 position, float offsetX, CurrencyType type, float delay = 0)
    {
        //货币容器
        GameObject gem = UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", "Money");
        gem.name = "Gem";
        UISprite currency = gem.GetComponent<UISprite>();
        // The icon name comes from the currency-to-sprite map in ConstantManager.
        currency.spriteName = ConstantManager.Instance.mCurrencyIcon[type];
        currency.MakePixelPerfect();

        GameObject effect = Instantiate(ResourceManager.Instance.LoadSync("Effects/Effect_UI_009", "Effect")) as GameObject;
        effect.transform.parent = gem.transform;
        ShowDropThing(gem, position, Vector3.one, offsetX, delay);
    }

    private void ShowDropThing(GameObject go, Vector3 postition, Vector3 scale, float offsetX, float delay = 0)
    {
        Vector3 temp = postition;
        // Parents the drop to the panel, places it at the given world position, and then sets its
        // local z to -10.
        go.transform.parent = this.gameObject.transform;
        go.transform.position = temp;
        go.transform.localScale = scale;
        temp = go.transform.localPosition;
        temp.z = -10;
        go.transform.localPosition = temp;

        //贝塞尔曲线上升
        List<Vector3> path = new List<Vector3>();
        // The first path is a hop: up 0.35 while moving half of offsetX, down 0.2 with the other
        // half, then down 0.15 more, ending at the start height. With offsetX 0.2, x grows by 0.1
        // twice while y goes +0.35, +0.15, 0.
        temp = go.transform.position;
        path.Add(temp);
        temp.x = temp.x + offsetX / 2;	//X轴偏移一个随机值,y轴上升
        temp.y = temp.y + 0.35f;
        path.Add(temp);
        temp.x = temp.x + offsetX / 2;	//X轴偏移一个随机值,y轴下降
        temp.y = temp.y - 0.2f;
        path.Add(temp);
        temp.y = temp.y - 0.15f;
        path.Add(temp);
        iTween.MoveTo(go, iTween.Hash("path", path.ToArray(), "time", 1.5f, "delay", delay, "easeType", "easeOutBounce", "looptype", "none"));

        // The second path starts where the hop ended and ends on m_MyStarStone. Its midpoint x
        // lies 40 percent of the way from the star stone back toward the drop, and its y is
        // halfway between the two.
        path.Clear();
        path.Add(temp);
        Vector3 star = m_MyStarStone.transform.position;

        temp.x = star.x + (temp.x - m_MyStarStone.transform.position.x) * 0.4f;
        temp.y = temp.y + (m_MyStarStone.transform.position.y - temp.y) / 2;
        temp.z = go.transform.position.z;
        path.Add(temp);
        temp = m_MyStarStone.transform.position;
        path.Add(temp);
        // Timeline: the hop runs from 0 to 1.5 s, the drop rests until 2 s, flies from 2 to 3 s
        // while shrinking to 0.6, fades from 3 to 3.5 s and is destroyed at 3.5 s, all shifted by
        // delay.
        iTween.MoveTo(go, iTween.Hash("path", path.ToArray(), "time", 1, "delay", 2f + delay,
            "easeType", "easeInOutSine", "looptype", "none", "oncomplete", "CreateDropEffect", "oncompletetarget", this.gameObject));

        TweenScale.Begin(go, 1f, new Vector3(0.6f, 0.6f, 1.0f)).delay = 2f + delay;
        TweenAlpha.Begin(go, 0.5f, 0).delay = 3f + delay;
        Destroy(go, 3.5f + delay);
    }

    public Vector3 GetChangeCellPos(int nChangeLevel)
    {
        // Level n maps to cell n-1, clamped to 0..4: level 0 gives cell 0 and level 7 gives cell
        // 4.
        int nIndex = nChangeLevel-1;
        if (nIndex < 0)
        {
            nIndex = 0;
        }
        else if (nIndex > 4)
        {
            nIndex = 4;
        }

        return m_Cell[nIndex].transform.position;
    }
    public void MoveObj(GameObject target, Vector3[] paths)
    { 
        // Moves target along paths at a constant speed of 10 while facing along the path; iTween
        // then passes target back to AnimationEnd, which destroys it.
        System.Collections.Hashtable Hash = new System.Collections.Hashtable();
        Hash.Add("path", paths);
        Hash.Add("easeType",iTween.EaseType.linear);
        Hash.Add("speed", 10f);
        Hash.Add("movetopath", true);
        Hash.Add("oncomplete", "AnimationEnd");
        Hash.Add("oncompleteparams", target);
        Hash.Add("oncompletetarget", gameObject);

        iTween.MoveTo(target, Hash);
    }
    private void AnimationEnd(GameObject target)
    {
        Destroy(target);
    }


    #endregion
}
