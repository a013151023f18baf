/*
 * Drives one NGUI item slot: the Init overloads and initPetIcon fill its labels and textures from
 * an ItemBase or a pet icon, choosing what to show by item type, quality and the viewing role.
 * Awake clears the labels, wires the UIEventListener press, click and drag callbacks, and
 * snapshots the depth of every child widget into depths. During a drag, SetOnTop raises those
 * depths by 1000 and Drop_Handler restores them. That pairing relies on GetComponentsInChildren
 * returning widgets in the same order as in Awake. Clicks go to the assigned handler, or else open
 * the item tips panel.
 */
using UnityEngine;

public class UIItem : MonoBehaviour
{
	public UIEventListener		    btnItem;
	public UITexture			    bg;
	public UITexture				icon;
	public UITexture				iconT1;
	public UITexture				iconT2;
    public UITexture                iconT3;
	public UILabel					textName;
	public UILabel					textCount;
	public UILabel					textLevel;
	public UILabel					itemNum;
	public UISprite					mask;
    public UITexture                mainProperty;

    public ePositionType positionType;
    public ePositionType sidePositionType;
	public int m_globalId;				// 对应物品或装备的类型Id
    public ItemClickedHandler       handler;//点击时处理
	public ItemDropHandler			dropHandler;
	/// <summary>
	/// Item currently shown; set by either Init overload and passed to the click handler.
	/// </summary>
	public ItemBase 				ib;
	/// <summary>
	/// When true, the slot is not raised during a drag and Drop_Handler skips dropHandler; drags
	/// still set bDrag.
	/// </summary>
	public bool 					disabled = false;
	/// <summary>
	/// Set by every drag event, then read and cleared by Drop_Handler, so dropHandler fires only
	/// after an actual drag.
	/// </summary>
	private bool					bDrag = false;

	//特效
	public GameObject effect;
	/// <summary>
	/// Latest copy spawned by playeffect; each call overwrites it, and every copy destroys itself
	/// after 2.5 seconds.
	/// </summary>
	private GameObject CurEffect;

    //显示新的Flag
    public GameObject newFlag;

    //打开物品详情，武器选中状态位置
    public string beChooseItemKey;

    //quickSale
    public int m_page;
    public int m_position = 0;

    /// <summary>
    /// Only the three primary attributes map to a texture name; any other value gives string.Empty,
    /// which Init checks before loading anything.
    /// </summary>
    public static string GetPropertyResourceName( rpc.AttrType property)
    {
        string result = string.Empty;
        switch( property)
        {
            case rpc.AttrType.AT_Strength:
                result = "UI_Mark_power";
                break;
            case rpc.AttrType.AT_Agility:
                result = "UI_Mark_quick";
                break;
            case rpc.AttrType.AT_Intelligence:
                result = "UI_Mark_Intelligence";
                break;
            default:
                break;
        }

        return result;
    }

	/// <summary>
	/// Returns the attribute with the largest strictly positive value, or AT_Null if all are zero
	/// or below. Ties keep the earlier attribute in Strength, Agility, Intelligence order because
	/// the comparison is strict: Strength 5, Agility 12, Intelligence 12 gives Agility.
	/// </summary>
	public static rpc.AttrType GetEquipMainProperty(Equip equip)
    {
        rpc.AttrType result = rpc.AttrType.AT_Null;

        rpc.AttrType[] properties = { rpc.AttrType.AT_Strength, rpc.AttrType.AT_Agility, rpc.AttrType.AT_Intelligence };

        float sideProperty = 0.0f;
        for (int i = 0; i < properties.Length; ++i)
        {
            float value = equip.GetProperty(properties[i], null);
            if (value > sideProperty)
            {
                sideProperty = value;
                result = properties[i];
            }
        }


        return result;
    }

    /// <summary>
    /// Used when no handler is assigned; only ib.m_Id reaches the tips panel, and the position
    /// arguments are ignored.
    /// </summary>
    void defaultClickedHandler( ItemBase ib, ePositionType posType, ePositionType sidePosType, GameObject uiItem)
    {
        IconTipsPanel.ShowPanel(IconTipsType.PackageBackPack, ib.m_Id);//点击显示tips
    }

	/// <summary>
	/// Write-only toggle; newFlag must be assigned before it is set.
	/// </summary>
	public bool NewFlagIcon
	{
        set
        {
            if (value)
            {
                newFlag.SetActive(true);
            }
            else
            {
                newFlag.SetActive(false);
            }
        }
	}

	void Awake()
	{
        textName.text = string.Empty;
		textCount.text = string.Empty;
		textLevel.text = string.Empty;
		itemNum.text = string.Empty;
		btnItem.onPress = OnPress_Item;
		btnItem.onClick = Item_Click;
		btnItem.onDrag = Drag_Handler;
		// Passing true includes inactive widgets, so the snapshot covers children that are hidden
		// now but may show later.
		UIWidget[] wgs = transform.GetComponentsInChildren<UIWidget>(true);
		depths = new int[wgs.Length];
		for(int i=0;i<wgs.Length;i++)
		{
			depths[i] = wgs[i].depth;
		}
	}  
	
	/// <summary>
	/// On press down, records the starting local x and y and zeroes the accumulated drag offset
	/// that Drag_Handler measures against.
	/// </summary>
	void OnPress_Item(GameObject go, bool state)
	{
		if(state)
		{
			vOldPos.x = go.transform.localPosition.x;
			vOldPos.y = go.transform.localPosition.y;
			vStep = Vector2.zero;
		}
	}

    Vector3 vOldPos;
    Vector2 vStep;
    bool isReleased = false;
    /// <summary>
    /// Adds each drag delta to vStep. While both axes stay within 40 units, the object snaps back
    /// to its press position. Once either axis exceeds 40, it jumps to start plus offset, plays its
    /// TweenScale in reverse over 0.08s, and sets isReleased so later drag events skip the
    /// movement. Example: x deltas of 15, 20 and 10 reach 45 on the third event, which moves the
    /// object 45 units right.
    /// </summary>
    public void Drag_Handler(GameObject go, Vector2 v)
    {
        // Runs on every drag event, even after release. SetOnTop adds to the Awake snapshot rather
        // than the current depth, so repeated calls stay at +1000 instead of stacking.
        if (!disabled)
            SetOnTop(true);
        bDrag = true;
        if (isReleased == true)
        {
            return;
        }
        vStep.x += v.x;
        vStep.y += v.y;
        if (Mathf.Abs(vStep.x) > 40 || Mathf.Abs(vStep.y) > 40)
        {
            isReleased = true;
            go.transform.localPosition = new Vector3(vOldPos.x + vStep.x, vOldPos.y + vStep.y, 0);
            // Expects a TweenScale component on the dragged object.
            TweenScale scale = go.GetComponent<TweenScale>();
            scale.duration = 0.08f;
            scale.PlayReverse();
        }
        else
        {
            go.transform.localPosition = vOldPos;
        }

    }

	/// <summary>
	/// Clones the effect template under the same parent at local origin with unit scale, and
	/// schedules the clone's destruction after 2.5 seconds.
	/// </summary>
	public void playeffect()
	{
		CurEffect = Instantiate(effect) as GameObject;
		if( CurEffect != null )
		{
			CurEffect.SetActive(true);
			CurEffect.transform.parent = effect.transform.parent;
			CurEffect.transform.localPosition = new Vector3(0,0,0);
			CurEffect.transform.localScale = Vector3.one;
			Destroy(CurEffect,2.5f);
		}
	}

	/// <summary>
	/// Call when the drag ends; depths are restored and bDrag is cleared even when the callback is
	/// skipped.
	/// </summary>
	public void Drop_Handler()
	{
		if(dropHandler!=null && bDrag==true && disabled==false)
		{
			dropHandler(this.gameObject,m_globalId);
		}
			
		UIWidget[] wgs = transform.GetComponentsInChildren<UIWidget>(true);
		// Bounded by both lengths so a change in child widget count since Awake cannot index past
		// either array.
		for(int i=0;i<wgs.Length && i<depths.Length ;i++)
		{
			wgs[i].depth = depths[i];
		}
		bDrag = false;
	}
	private int[] depths;
	private void SetOnTop(bool flag)
	{
		UIWidget[] wgs = transform.GetComponentsInChildren<UIWidget>(true);
		for(int i=0;i<wgs.Length && i<depths.Length ;i++)
		{
			wgs[i].depth = depths[i] + 1000;
		}
	}
		
	/// <summary>
	/// A custom handler fully replaces the default tips panel.
	/// </summary>
	void Item_Click(GameObject go)
	{
        if (handler != null)
        {
            handler(ib, positionType, sidePositionType, this.gameObject);
        }
        else
        {
            defaultClickedHandler(ib, positionType, sidePositionType, this.gameObject);
        }
	}

	//初始化装备
	public void Init(ItemBase ib, Role role,bool bFight =false)
	{

		// Resets the mask, the labels and the main property icon first, because a reused slot
		// would otherwise keep the previous item's values.
		this.ib = ib;
		mask.gameObject.SetActive(false);

		textName.text = string.Empty;
		textCount.text = string.Empty;
		textLevel.text = string.Empty;
        mainProperty.mainTexture = null;

		// Normally the background follows quality; with bFight it loads the item's own asset name
		// with an "_1" suffix instead.
		string itemBGStr = GetBgAsset(ib.m_Quality);

		if(bFight == false)
			LoadBg(itemBGStr);
		else
			LoadBg(ib.m_AssetName +"_1");
		LoadIcon(ib.m_AssetName);
		
		textName.text = Language.Lang(ib.m_NameId);
		if (ib.m_ItemType == eItemType.Equip)
		{
			Equip equip = ib as Equip;

			StrengthenQuality     quaConfig;
			if (equip.m_CurLevel > 0 && !Equip.IsStartStone(equip))
			{
				//如果已经是最大等级，显示MAX
				quaConfig = StrengthenManager.Instance.dictQuality[equip.m_Quality];
				// Level 7 shows "+7"; a level equal to the quality's maxStrengthen shows "+MAX".
				textCount.text = "+" + (equip.m_CurLevel != quaConfig.maxStrengthen ? equip.m_CurLevel.ToString() : "MAX");
			}
			else if(Equip.IsStartStone(equip))//是星愿石
			{
				textCount.text = Equip.GetStarStoneLevel(equip)+Language.Lang(1000000301);//转星
			}
			else
			{
				textCount.text = string.Empty;
			}

			// A null role skips the wear checks. m_LimitJob of -1 allows any job, but a non-main
			// role still gets the red warning for Ornaments. Otherwise the job is tested as a bit
			// mask, and pets must also match their main or secondary weapon type.
			if(role==null)
			{
			}else if(ib.m_LimitJob == -1 )			//不指定职业的
			{
				if (role.actorVo.roleType != rpc.ERoleType.ERT_MainRole && equip.m_EquipType == eEquipType.Ornaments)
				{
					textLevel.text = "[FF0000]" + Language.Lang(1570394) + "[-]";
				}
			}else if((ib.m_LimitJob & (int)role.mJob)>0)	//可穿戴职业
			{
                if(role.mRoleTye == rpc.ERoleType.ERT_Pet) 
				{
                    PetData m_pet = PetCache.instance.GetPetData(role.mRoleID, role.mLevel);
					if(m_pet.mainWeaponType != (int)equip.m_EquipType && m_pet.fuWeaponType != (int)equip.m_EquipType)
					{
						textLevel.text = "[FF0000]" + Language.Lang(1570394) + "[-]";
					}
				}
			}
			else//不可穿戴职业
			{
				textLevel.text = "[FF0000]" + Language.Lang(1570394) + "[-]";
			}

			//设置时间限制装备的过期时间显示
			if (equip.m_TimeLimitHours > 0)
			{
				//目前只有3种主道具穿戴到身上才显示时间
				if (equip.m_EquipType == eEquipType.Clothing_HeadWear || equip.m_EquipType == eEquipType.Clothing_Weapons || equip.m_EquipType == eEquipType.Clothing_Cloak)
				{
					//剩余时间（秒）
					int leftTimeSecond = equip.OnTimeLimit - GlobalManager.Instance.GetTimeSecond();
					// Uses integer division, so 86399 seconds left gives 23 hours and 0 days and
					// shows the red expiry text, replacing the level text. Zero or fewer seconds
					// shows the tinted mask instead.
					if (leftTimeSecond <= 0)
					{
						//过期了
						mask.gameObject.SetActive(true);
						mask.spriteName = "UI_Common_MaskIcon";
						mask.color = new Color(255f / 255f, 40f / 255f, 0f / 255f, 180f / 255f);
					}
					else
					{
						//按照24小时算为一天
						int leftDay = (leftTimeSecond / 60 / 60) / 24;
						if (leftDay == 0)
						{
							textCount.text = "即将过期";
							textCount.color = Color.red;
						}
					}
				}
			}

            // The main attribute icon appears only when at least one primary attribute is
            // positive.
            string propertyResourceName = GetPropertyResourceName( UIItem.GetEquipMainProperty( equip));
            if( propertyResourceName != string.Empty)
                mainProperty.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + propertyResourceName) as Texture;

		}
		else if (ib.m_ItemType == eItemType.Material)
		{
			textName.text = Language.Lang(ib.m_NameId);
			// Stack count shown as current/max, e.g. "3/99".
			textCount.text = ib.m_OverlayNumber + "/" + ib.m_OverlayNumber_MAX;
		}
        else if (ib.m_ItemType == eItemType.GiftPackage)
        {
            textCount.text = ib.m_OverlayNumber + "/" + ib.m_OverlayNumber_MAX;
        }
		else if (ib.m_ItemType == eItemType.Medicine_Battle || ib.m_ItemType == eItemType.Medicine_Normal)
		{
			textCount.text = ib.m_OverlayNumber + "/" + ib.m_OverlayNumber_MAX;
		}
		else if (ib.m_ItemType == eItemType.PartnerFragment)
		{
			//如果是伙伴碎片，需要显示碎片相关信息
			iconT1.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuangg" + (int)ib.m_Quality) as Texture;
			// The frame textures are picked by appending the quality's integer value to the name.
			// The fragment badge is anchored bottom-left at (-64,-64) and scaled 0.8, and the icon
			// is tilted.
			iconT2.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuang" + (int)ib.m_Quality) as Texture;
			iconT3.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_Common_Fragment") as Texture;
			iconT1.MakePixelPerfect();
			iconT2.MakePixelPerfect();
			iconT3.MakePixelPerfect();
            iconT3.GetComponent<UIWidget>().pivot = UIWidget.Pivot.BottomLeft;
            iconT3.transform.localPosition = new Vector3(-64.0F, -64.0F, 0.0F);
			iconT3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			icon.MakePixelPerfect();
			icon.transform.localRotation = Quaternion.Euler(15, -25, 1);
		}
	}

	// 初始化图标
	public void Init(ItemBase ib, int ItemNum = 0)
	{
		// Lighter overload for plain icon displays; unlike the other overload, the level cap for
		// "MAX" comes from equip.m_UpgradeMax rather than the strengthen quality table.
		this.ib = ib;
		// 装备的所属属性设置为精锐的背景
		string itemBGStr = GetBgAsset(ib.m_Quality);
		LoadBg(itemBGStr);
		LoadIcon(ib.m_AssetName);
		textName.text = Language.Lang(ib.m_NameId);

		// 如果是装备类型，需要加上等级, 材料不用找到等级的描述
		if (ib.m_ItemType == eItemType.Equip)
		{
			Equip equip = ib as Equip;
			if (equip.m_CurLevel > 0 && !Equip.IsStartStone(equip))
			{
				//如果已经是最大等级，显示MAX
				textCount.text = "+" + (equip.m_CurLevel != equip.m_UpgradeMax ? equip.m_CurLevel.ToString() : "MAX");
			}
			else if (Equip.IsStartStone (equip))//是星愿石
			{
				textCount.text = Equip.GetStarStoneLevel (equip) + Language.Lang (1000000301);//转星
			}
		}
		else if (ib.m_ItemType == eItemType.Material)
		{
			textName.text = Language.Lang(ib.m_NameId);
		}
		else if (ib.m_ItemType == eItemType.Medicine_Battle || ib.m_ItemType == eItemType.Medicine_Normal)
		{
			textCount.text = ib.m_OverlayNumber + "/" + ib.m_OverlayNumber_MAX;
		}
		else if (ib.m_ItemType == eItemType.Contract)
		{
			iconT1.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuangg" + (int)ib.m_Quality) as Texture;
			iconT2.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuang" + (int)ib.m_Quality) as Texture;
			// The fixed 116 sizes override the 122 square that LoadIcon just applied.
			iconT1.SetDimensions(116, 116);
			iconT2.MakePixelPerfect();
			iconT3.enabled = false;
			icon.SetDimensions(116, 116);
			icon.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
		}
		else if (ib.m_ItemType == eItemType.PartnerFragment)
		{
			//如果是伙伴碎片，需要显示碎片相关信息
			iconT1.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuangg" + (int)ib.m_Quality) as Texture;
			iconT2.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuang" + (int)ib.m_Quality) as Texture;
			iconT3.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_Common_Fragment") as Texture;
			iconT1.SetDimensions(116, 116);
			iconT2.MakePixelPerfect();
			iconT3.MakePixelPerfect();
			iconT3.GetComponent<UIWidget>().pivot = UIWidget.Pivot.BottomLeft;
			iconT3.transform.localPosition = new Vector3(-64.0F, -64.0F, 0.0F);
			iconT3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			icon.SetDimensions(116, 116);
			icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			icon.transform.localRotation = Quaternion.Euler(15, -25, 1);
		}
		else if(ib.m_ItemType==eItemType.Currency)
		{
			textCount.text = ib.m_OverlayNumber + "/" + ib.m_OverlayNumber_MAX;
		} 


		// 道具数量
		if (ItemNum != 0)
		{
			// A count of 3 shows "X 3"; the default 0 leaves the label as it was.
			itemNum.text =  string.Format("X {0}", ItemNum);
		}

		mask.gameObject.SetActive(false);
	}

	/// <summary>
	/// Loads only when no texture is set or the current texture's name differs from name;
	/// MakePixelPerfect runs either way.
	/// </summary>
	private void LoadBg(string name)
	{		
		if (bg.mainTexture == null)
		{
			Object res = ResourceManager.Instance.LoadSync("Texture/" + name);
			bg.mainTexture = res as Texture;
		}
		else
		{
			if (bg.mainTexture.name != name)
			{
				Object res = ResourceManager.Instance.LoadSync("Texture/" + name);
				bg.mainTexture = res as Texture;
			}
		}
		bg.MakePixelPerfect();
	}

	/// <summary>
	/// Builds a pet portrait with quality frames and hides the fragment badge.
	/// </summary>
	public void initPetIcon( string petIcon, eQuality quality)
	{
		string itemBGStr = GetBgAsset(quality);
		LoadBg(itemBGStr);
		LoadIcon(petIcon);
		
		textName.text = itemBGStr;
		iconT1.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuangg" + (int)quality ) as Texture;
		iconT2.mainTexture = ResourceManager.Instance.LoadSync("Texture/Common/UI_common_kuang" + (int)quality) as Texture;
		
		iconT1.SetDimensions(116, 116);
		iconT2.MakePixelPerfect();
		iconT3.enabled = false;
		icon.SetDimensions(116, 116);
		icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		mask.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Same reload check as LoadBg, but the icon is always forced to 122 by 122 afterwards.
	/// </summary>
	private void LoadIcon(string name)
	{
		if (icon.mainTexture == null)
		{
			Object res = ResourceManager.Instance.LoadSync("Texture/" + name);
			icon.mainTexture = res as Texture;
		}
		else
		{
			if (icon.mainTexture.name != name)
			{
				Object res = ResourceManager.Instance.LoadSync("Texture/" + name);
				icon.mainTexture = res as Texture;
			}
		}
		icon.SetDimensions(122, 122);
	}

	/// <summary>
	/// Unknown qualities fall back to the normal background.
	/// </summary>
	public static string GetBgAsset(eQuality qua)
	{
		switch (qua)
		{
		case eQuality.C:
			return "UI_Common_Item_Bg_Normal";
		case eQuality.B:
			return "UI_Common_Item_Bg_Magic";
		case eQuality.A:
			return "UI_Common_Item_Bg_Rare";
		case eQuality.S:
			return "UI_Common_Item_Bg_Epic";
		case eQuality.SS:
			return "UI_Common_Item_Bg_Legend";
		case eQuality.SSS:
			return "UI_Common_Item_Bg_Super_Legend";
		default:
			return "UI_Common_Item_Bg_Normal";
		}
	}

	/// <summary>
	/// Wraps text in NGUI color markup, e.g. B with "Sword" gives "[24D25D]Sword[-]"; unknown
	/// qualities return the text unchanged.
	/// </summary>
	public static string GetQualityColorText(string txt,eQuality quality)
	{
		switch(quality)
		{
		case eQuality.C:
			return "[FFFFFF]" +txt +"[-]";
		case eQuality.B:
			return "[24D25D]" +txt +"[-]";
		case eQuality.A:
			return "[1A91FF]" +txt +"[-]";
		case eQuality.S:
			return "[9E37FF]" +txt +"[-]";
		case eQuality.SS:
			return "[FF9523]" +txt +"[-]";
		case eQuality.SSS:
			return "[D31F0C]" +txt +"[-]";
		default:
			return txt;
		}
	}
}
