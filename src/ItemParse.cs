/*
 * Applies server item messages to the client's local item stores, then refreshes whichever UI
 * panels are open. Each handler casts the message object, turns ItemData into an ItemBase through
 * parseItemData, and routes it by room type to one of five stores: bag, depot, main-role
 * equipment, partner-role equipment or debris. Routing goes through AddItem, RemoveItem, GetItem
 * or ClearLocalData, and FlashUI then redraws that room. isStrengthItem and removeItem are shared
 * state: while the flag is set, removal messages collect item objects into removeItem instead of
 * destroying them. A successful FeedExp message destroys them, and the success path of a
 * strengthen or star-stone reply clears the flag.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 道具解析类
/// </summary>
public class ItemParse
{
    private static ItemParse m_Instance;
    public static ItemParse Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ItemParse();
            }
            return m_Instance;
        }
    }

    // 是否强化道具（强化道具更新）
    public bool isStrengthItem;

    // 强化完成，被吃掉的道具
    public List<UnityEngine.GameObject> removeItem = new List<UnityEngine.GameObject>();

    /// <summary>
    /// 解析网络包中的道具信息
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private ItemBase parseItemData(rpc.ItemData data)
    {
        // The factory picks the concrete item from item_id, and the common fields are then copied
        // from the packet; only items whose type is Equip get the extra fields below.
        ItemBase ib = ItemFactory.Instance.CreateItem(data.item_id);
        ib.m_Room = (rpc.RoomType)data.room;
        ib.m_GlobalId = data.global_id;
        ib.m_RoleGlobalId = data.owner_id;
        ib.m_OverlayNumber = data.num;
        ib.OnTimeLimit = data.DueTime;
        if (ib.m_ItemType == eItemType.Equip)
        {
            Equip equip = (Equip)ib;
            equip.m_CurWearPos = (eEquipWearPos)data.pos;
            equip.m_CurLevel = data.level;

            // Regular properties are cleared and the exp is set even when attrs is null, so an
            // equip packet without attributes leaves the item with no regular properties.
            equip.m_RegularProperty.Clear();
            equip.curStrengthExp = data.exp;
            if (data.attrs != null)
            {
                // attr_base becomes the regular properties, each value cast to float.
                foreach (rpc.Attribute attr in data.attrs.attr_base)
                {
                    equip.m_RegularProperty.Add(attr.type, (float)attr.value);
                }

                // The magic block takes type, level and quality from the equipment itself, so it
                // follows the level just set from the packet.
                equip.m_MagicProperty.m_EquipType = equip.m_EquipType;
                equip.m_MagicProperty.m_Level = equip.m_CurLevel;
                equip.m_MagicProperty.m_Quality = equip.m_Quality;

                equip.m_MagicProperty.m_PropertyDic.Clear();
                // Each extra attribute is a fixed value stored as a range with equal ends; a value
                // of 12 becomes min 12, max 12. A repeated attribute type within one packet makes
                // Dictionary.Add throw.
                foreach (rpc.Attribute attr in data.attrs.attr_extra)
                {
                    sRange range = new sRange();
                    range.min = range.max = (float)attr.value;
                    equip.m_MagicProperty.m_PropertyDic.Add(attr.type, range);
                }
            }
        }
        return ib;
    }

    /// <summary>
    /// 刷新UI flashUI
    /// </summary>
    /// <param name="room"></param>
    /// <param name="bAnim"></param>
    private void FlashUI(rpc.RoomType room, bool bAnim = true, int itemGlobalId = -1)
    {
        // Redraws only panels that exist; each GetPanel result is tested before use, so closed
        // panels are skipped. bAnim and itemGlobalId are passed through unchanged, with
        // itemGlobalId defaulting to -1. For the bag, both the roles-info and storage panels hold
        // a BagPanel and each is reloaded; BagPanel.DoResponseCallback then runs whether or not
        // either panel was open.
        switch (room)
        {
            case rpc.RoomType.RoomType_Bag:
                    ViewPanel bagPanel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
                    if (bagPanel)
                        bagPanel.gameObject.GetComponent<BagPanel>().LoadItems(bAnim, itemGlobalId);
                    bagPanel = UIManager.Instance.GetPanel(ePanelType.StoragePanel);
                    if (bagPanel)
                        bagPanel.gameObject.GetComponent<BagPanel>().LoadItems(bAnim, itemGlobalId);
                BagPanel.DoResponseCallback();
                break;
            case rpc.RoomType.RoomType_Depot:
                {
                    ViewPanel vp = UIManager.Instance.GetPanel(ePanelType.StoragePanel);
                    if (vp)
						vp.GetComponent<StoragePanel>().LoadItems2(bAnim, itemGlobalId);
                    break;
                }
            // A main-equipment change does several things: it refreshes the roles-info take-off
            // state, equip view and bag list, and updates the take-off state of the partner
            // combine panel. When the battle panel exists, it also calls InitBattleDrug on it.
            case rpc.RoomType.RoomType_Equip:
                {
                    RolesInfoPanel rolesInfoPanel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
                    if (rolesInfoPanel)
                    {
                        rolesInfoPanel.UpdateTakeOff();
                        rolesInfoPanel.SetEquip(bAnim, itemGlobalId);
                        rolesInfoPanel.bag.LoadItems();
                    }
                }
                {
                    PetCombinePanel petCombinePanel = UIManager.Instance.GetPanel(ePanelType.PetCombinePanel) as PetCombinePanel;
                    if (petCombinePanel)
                    {
                        petCombinePanel.UpdateTakeOff();
                    }
                }
                // Here hasPanel gates GetPanel, unlike the checks above, which test the returned
                // panel.
                if (UIManager.Instance.hasPanel(ePanelType.BattlePanel))
                {
                    BattlePanel battlepanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
                    battlepanel.InitBattleDrug();
                }
                break;
            case rpc.RoomType.RoomType_PetEquip:
                {
                    RolesInfoPanel rolesInfoPanel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
                    if (rolesInfoPanel)
                    {
                        rolesInfoPanel.SetEquip(bAnim, itemGlobalId);
                        rolesInfoPanel.UpdateTakeOff();
                    }
                    break;
                }
            // Debris is redrawn only when the colleague panel exists and
            // ColleaguePanel.isFirstOpen is true; otherwise nothing is reloaded.
            case rpc.RoomType.RoomType_Debris:
                {
                    if (UIManager.Instance.hasPanel(ePanelType.ColleaguePanel))
                    {
                            if (!ColleaguePanel.isFirstOpen)
                            {
                                break;
                            }
                            ColleaguePanel cp = UIManager.Instance.GetPanel(ePanelType.ColleaguePanel) as ColleaguePanel;
                            cp.LoadDebrisData();
                            break;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 清理本地数据
    /// </summary>
    /// <param name="room"></param>
    /// <param name="roleGlobalId"></param>
    private void ClearLocalData(rpc.RoomType room, int roleGlobalId = 0)
    {
        // Empties one room's store before a full sync. roleGlobalId selects the partner role for
        // PetEquip and is ignored for other rooms; room types not listed do nothing.
        switch (room)
        {
            case rpc.RoomType.RoomType_Bag:
                BagManager.Instance.RemoveAllItem();
                break;
            case rpc.RoomType.RoomType_Depot:
                StoreHouseManager.Instance.RemoveAllItem();
                break;
            case rpc.RoomType.RoomType_Equip:
                Account.instance.mPlayer.getMainRole().RemoveAllEquip();
                break;
            case rpc.RoomType.RoomType_PetEquip:
                Account.instance.mPlayer.getRoleByIdx(roleGlobalId).RemoveAllEquip();
                break;
            case rpc.RoomType.RoomType_Debris:
                DebrisManager.Instance.RemoveAll();
                break;
        }
    }

    /// <summary>
    /// 添加道具
    /// </summary>
    /// <param name="room"></param>
    /// <param name="item"></param>
    private void AddItem(rpc.RoomType room, ItemBase item, eEquipWearPos wearPos = eEquipWearPos.None, int roleGlobalId = 0)
    {
        // Same room routing as ClearLocalData. wearPos and roleGlobalId matter only for the two
        // equipment rooms, where the item is cast to Equip, so a non-Equip item sent there throws
        // InvalidCastException.
        switch (room)
        {
            case rpc.RoomType.RoomType_Bag:
                BagManager.Instance.AddItem(item);
                break;
            case rpc.RoomType.RoomType_Depot:
                StoreHouseManager.Instance.AddItem(item);
                break;
            case rpc.RoomType.RoomType_Equip:
                Account.instance.mPlayer.getMainRole().AddEquip((Equip)item, wearPos);
                break;
            case rpc.RoomType.RoomType_PetEquip:
                Account.instance.mPlayer.getRoleByIdx(roleGlobalId).AddEquip((Equip)item, wearPos);
                break;
            case rpc.RoomType.RoomType_Debris:
                DebrisManager.Instance.AddItem(item);
                break;
        }
    }

    /// <summary>
    /// 删除道具
    /// </summary>
    /// <param name="room"></param>
    /// <param name="globalId"></param>
    private void RemoveItem(rpc.RoomType room, int globalId, int roleGlobalId = 0)
    {
        // Removes by global id from the store matching the room; unlisted rooms are ignored.
        switch (room)
        {
            case rpc.RoomType.RoomType_Bag:
                BagManager.Instance.RemoveItem(globalId, false);
                break;
            case rpc.RoomType.RoomType_Depot:
                StoreHouseManager.Instance.RemoveItem(globalId, false);
                break;
            case rpc.RoomType.RoomType_Equip:
                Account.instance.mPlayer.getMainRole().RemoveEquip(globalId);
                break;
            case rpc.RoomType.RoomType_PetEquip:
                Account.instance.mPlayer.getRoleByIdx(roleGlobalId).RemoveEquip(globalId);
                break;
            case rpc.RoomType.RoomType_Debris:
                DebrisManager.Instance.RemoveItem(globalId);
                break;
        }
    }

    /// <summary>
    /// 根据全局ID得到具体道具数据
    /// </summary>
    /// <param name="room"></param>
    /// <param name="globalId"></param>
    /// <returns></returns>
    public ItemBase GetItem(rpc.RoomType room, int globalId, int roleGlobalId = 0)
    {
        // Looks up by global id in the store for the room and returns null for unlisted rooms; the
        // handlers below treat null as nothing to act on.
        switch (room)
        {
            case rpc.RoomType.RoomType_Bag:
                return BagManager.Instance.GetItem(globalId);
            case rpc.RoomType.RoomType_Depot:
                return StoreHouseManager.Instance.GetItem(globalId);
            case rpc.RoomType.RoomType_Equip:
                return Account.instance.mPlayer.getMainRole().GetEquip(globalId);
            case rpc.RoomType.RoomType_PetEquip:
                return Account.instance.mPlayer.getRoleByIdx(roleGlobalId).GetEquip(globalId);
            case rpc.RoomType.RoomType_Debris:
                return DebrisManager.Instance.GetItemById(globalId);
            default:
                return null;
        }
    }

    //同步道具
    public void OnProtocol_S2C_SyncItems(object o)
    {
        // The loading layer is hidden first so it goes away on the early return as well.
        ShieldingPanel.ShowLoadingLayer(false);
        rpc.S2C_SyncItems s_syncItems = (rpc.S2C_SyncItems)o;

        // An empty list clears the room's local data, except partner equipment, whose owner
        // cannot be told from an empty list.
        if (s_syncItems.itemdatas.Count == 0)
        {
            if (s_syncItems.room != rpc.RoomType.RoomType_PetEquip)
            {
                ClearLocalData(s_syncItems.room);
                FlashUI(s_syncItems.room);
            }
            return;
        }

        // 清理本地数据
        ClearLocalData(s_syncItems.room, s_syncItems.itemdatas[0].owner_id);
        foreach (rpc.ItemData data in s_syncItems.itemdatas)
        {
            // 解析数据，加载到管理器
            ItemBase ib = parseItemData(data);
            // Each item goes to the room named in its own data, while clearing and the refresh
            // below use the message's room.
            AddItem((rpc.RoomType)data.room, ib, (eEquipWearPos)data.pos, data.owner_id);
        }

        // The UI is redrawn once, after all items are in the store, with animation on by default.
        FlashUI(s_syncItems.room);
    }

    //新增道具
    public void OnProtocol_S2C_NewItem(object o)
    {
        rpc.S2C_NewItem s_newItem = (rpc.S2C_NewItem)o;

        // 解析数据，加载到管理器
        ItemBase ib = parseItemData(s_newItem.itemdata);
        //isNew
        Account.instance.AddToNewItems(ib.m_GlobalId);

        // The item is stored before FlashUI so the redrawn panels include it; animation is off and
        // the new item's id is passed.
        AddItem((rpc.RoomType)s_newItem.itemdata.room, ib, (eEquipWearPos)s_newItem.itemdata.pos, s_newItem.itemdata.owner_id);

        FlashUI((rpc.RoomType)s_newItem.itemdata.room, false, ib.m_GlobalId);

        // Non-debris items raise the main panel's new-item flag, while debris raises the partner
        // panel's flag and is appended to ColleaguePanel.listDebrisItem. The static flag is set
        // whether or not the panel exists, but the instance icon only when it does.
        if (ib.m_Room != rpc.RoomType.RoomType_Debris)
        {
            MainPanel.NewItem = true;
            if (UIManager.Instance.hasPanel(ePanelType.MainPanel))
            {
                MainPanel mp = UIManager.Instance.GetPanel(ePanelType.MainPanel) as MainPanel;
                mp.NewItemIcon = true;
            }
        }
        else
        {
            PartnerPanel.NewDebris = true;
            if (UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
            {
                PartnerPanel pp = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
                pp.NewDebrisIcon = true;
            }
            ColleaguePanel.listDebrisItem.Add(ib);
        }

        // Role attributes are recomputed after every new item when a RoleManager instance exists.
        if (RoleManager.Instance != null)
		{
			RoleManager.Instance.UpdateAttrbute();
		}
    }

    //获得道具
    public void OnProtocol_S2C_AddItem(object o)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        // Same path as NewItem, minus the new-item marks and the debris list, with the loading
        // layer hidden first.
        rpc.S2C_AddItem s_newItem = (rpc.S2C_AddItem)o;

        // 解析数据，加载到管理器
        ItemBase ib = parseItemData(s_newItem.itemdata);

        AddItem((rpc.RoomType)s_newItem.itemdata.room, ib, (eEquipWearPos)s_newItem.itemdata.pos, s_newItem.itemdata.owner_id);

        FlashUI((rpc.RoomType)s_newItem.itemdata.room, false, ib.m_GlobalId);

        if (RoleManager.Instance != null)
		{
			RoleManager.Instance.UpdateAttrbute();
		}
    }

    /// <summary>
    /// 删除道具
    /// </summary>
    /// <param name="o"></param>
    public void OnProtocol_S2C_RemoveItem(object o)
    {
        rpc.S2C_RemoveItem s_removeItem = (rpc.S2C_RemoveItem)o;
        // The item is looked up before it is taken out of its store, because its UI object is
        // found by its room and global id; an unknown id ends the handler with no change.
        ItemBase ib = GetItem(s_removeItem.room, s_removeItem.GlobalId, s_removeItem.owner_id);
        if (ib == null)
        {
            return;
        }
        UnityEngine.GameObject go;
        // Normally the item's UI object is destroyed at once. While isStrengthItem is set, it is
        // kept in removeItem instead and destroyed when a FeedExp reply with ok arrives.
        if (!isStrengthItem)
        {
            go = GetItemGo(ib);
            if (go != null)
	        {
	        	UnityEngine.Object.DestroyImmediate(go);
	        }
        }
        else if (GetStrengthRomoveItemGo(ib) != null)//强化面板更新
        {
            removeItem.Add(GetStrengthRomoveItemGo(ib));
        }
        RemoveItem(s_removeItem.room, s_removeItem.GlobalId, s_removeItem.owner_id);

        // The room is redrawn only when the storage panel is not open; the roles-info equip view
        // is refreshed whenever that panel exists.
        StoragePanel sp = UIManager.Instance.GetPanel(ePanelType.StoragePanel) as StoragePanel;
        if (sp == null)
        {
            FlashUI(s_removeItem.room, false);
        }
        RolesInfoPanel rip = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel) as RolesInfoPanel;
        if (rip != null)
        {
            rip.SetEquip(false);
        }
    }

    /// <summary>
    /// Finds a bag item's UI object in the first active panel, checked in order: storage,
    /// RoleInfoPanel, then strengthen. Items in any other room give null.
    /// </summary>
    public UnityEngine.GameObject GetStrengthRomoveItemGo(ItemBase ib)
    {
        UIItem[] uiItem = null;
        switch (ib.m_Room)
        {
            case rpc.RoomType.RoomType_Bag:
                if (UIManager.Instance.hasPanel(ePanelType.StoragePanel) && UIManager.Instance.GetPanel(ePanelType.StoragePanel).gameObject.activeInHierarchy)
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.StoragePanel).GetComponentsInChildren<UIItem>();
                }
                else if (UIManager.Instance.hasPanel(ePanelType.RoleInfoPanel) && UIManager.Instance.GetPanel(ePanelType.RoleInfoPanel).gameObject.activeInHierarchy)
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.RoleInfoPanel).GetComponentsInChildren<UIItem>();
                }
                else if (UIManager.Instance.hasPanel(ePanelType.StrengthenPanel) && UIManager.Instance.GetPanel(ePanelType.StrengthenPanel).gameObject.activeInHierarchy)
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel).GetComponentsInChildren<UIItem>();
                }
                break;
            default:
                break;
        }
        if (uiItem == null)
            return null;
        // Children are matched by global id and the first hit wins; null when none matches.
        for (int i = 0; i != uiItem.Length; ++i)
        {
            if (uiItem[i].ib.m_GlobalId == ib.m_GlobalId)
                return uiItem[i].gameObject;
        }
        return null;
    }

    /// <summary>
    /// 添加gm
    /// </summary>
    /// <param name="o"></param>
    public void OnProtocol_S2C_SendGmMsg(object o)
    {
        // Appends each GM message on a new line of the GM panel's label; the message is dropped
        // when that panel is not open.
        rpc.S2C_SendGmMsg retMsg = (rpc.S2C_SendGmMsg)o;
        string msg = retMsg.gmMsg;
        PanelGM gm = UIManager.Instance.GetPanel(ePanelType.Panel_GM) as PanelGM;
        if (gm)
        {
            gm.LabelContext.text += ("\n" + msg);
        }
    }

    /// <summary>
    /// 监听拓展属性改变，多属性
    /// </summary>
    /// <param name="o"></param>
    public void OnProtocol_S2C_ExModifyAttributes(object o)
    {
        rpc.S2C_ExModifyAttributes retData = (rpc.S2C_ExModifyAttributes)o;
        // Applies each entry of the batch through the single-attribute handler, in order.
        foreach (rpc.S2C_ModifyAttributes attr in retData.attributes)
        {
            OnProtocol_S2C_ModifyAttributes(attr);
        }
    }

    /// <summary>
    /// 监听属性改变
    /// </summary>
    /// <param name="o"></param>
    public void OnProtocol_S2C_ModifyAttributes(object o)
    {
        rpc.S2C_ModifyAttributes retData = (rpc.S2C_ModifyAttributes)o;
        int nGlobalId = retData.nGlobalId;
        // nGlobalId selects the role, and nothing happens when there is no player or no such role.
        // After the attributes are set, the role is stored back under the same key and the
        // activity attribute display is refreshed.
        if (Account.instance.mPlayer != null)
        {
			Role role = Account.instance.mPlayer.getRoleByIdx(nGlobalId);
			if (role != null) {
				role.setRoleAttr (retData.attr_base, retData.attr_extra, retData.attr_percent);
				Account.instance.mPlayer.mRolesByIdx [nGlobalId] = role;
				GameClient.instance.UpdateActivityAttrsShow ();
			}
        }
    }

    //数据强化/升级
    public void OnProtocol_S2C_GetStrengthenItem(object o)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        rpc.S2C_StrengthenItem ss = (rpc.S2C_StrengthenItem)o;
        ItemBase ib = GetItem(ss.room, ss.global_id, ss.owner_id);
        // A missing or non-equip item only reloads the strengthen panel's bag. Otherwise the
        // reply's level and exp are written onto the equip before the panel callback receives it.
        if (ib == null || ib.m_ItemType != eItemType.Equip)
        {
            ViewPanel vp = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel);
            if (vp)
                vp.GetComponent<StrengthenPanel>().bag.LoadItems(false, -1);
            return;
        }

        Equip equip = (Equip)ib;
        equip.m_CurLevel = ss.level;
        equip.curStrengthExp = ss.exp;

        ViewPanel v_panel = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel);
        if (v_panel)
        {
            v_panel.GetComponent<StrengthenPanel>().Callback(equip, ss);
        }

        // Equipment that is worn also refreshes its entry in the roles-info equip view.
        if (equip.m_Room == rpc.RoomType.RoomType_Equip)
        {
            ViewPanel roleinfo_panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
            if (roleinfo_panel != null)
            {
                roleinfo_panel.GetComponent<RolesInfoPanel>().SetEquip(false, equip.m_GlobalId);
            }
        }
        // Reached only on the equip path; the early return above leaves isStrengthItem unchanged.
        isStrengthItem = false;
    }

    //合成碎片
    public void OnProtocol_S2C_CombineDebris(object o)
    {
        rpc.S2C_CombineDebris ss = (rpc.S2C_CombineDebris)o;

        // Passes pet_id to the colleague panel when it is open; no local store changes here.
        if (UIManager.Instance.hasPanel(ePanelType.ColleaguePanel))
        {
            ColleaguePanel cp = UIManager.Instance.GetPanel(ePanelType.ColleaguePanel) as ColleaguePanel;
            cp.UpdateData(ss.pet_id);
        }
    }

    //数据升星
    public void OnProtocol_S2C_CombineStarStone(object o)
    {
        ShieldingPanel.ShowLoadingLayer(false);
        rpc.S2C_CombineStarStone ss = (rpc.S2C_CombineStarStone)o;
        ItemBase ib = GetItem(ss.room, ss.global_id, ss.owner_id);

        // Mirrors the strengthen handler, with CombineStarStonePanel in place of StrengthenPanel.
        if (ib == null || ib.m_ItemType != eItemType.Equip)
        {
            ViewPanel vp = UIManager.Instance.GetPanel(ePanelType.CombineStarStonePanel);
            if (vp)
                vp.GetComponent<CombineStarStonePanel>().bag.LoadItems(false, -1);
            return;
        }

        Equip equip = (Equip)ib;
        equip.m_CurLevel = ss.level;
        equip.curStrengthExp = ss.exp;

        ViewPanel v_panel = UIManager.Instance.GetPanel(ePanelType.CombineStarStonePanel);
        if (v_panel)
        {
            v_panel.GetComponent<CombineStarStonePanel>().Callback(equip, ss);
        }

        if (equip.m_Room == rpc.RoomType.RoomType_Equip)
        {
            ViewPanel roleinfo_panel = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel);
            if (roleinfo_panel != null)
            {
                roleinfo_panel.GetComponent<RolesInfoPanel>().SetEquip(false, equip.m_GlobalId);
            }
        }
        // As above, the flag is cleared only when the item was found as equipment.
        isStrengthItem = false;
    }

    /// <summary>
    /// For bag items it uses RolesInfoPanel as the second choice, not RoleInfoPanel. Depot items
    /// are searched in the storage panel and main equipment in the roles-info panel, and these two
    /// need the panel to exist but not to be active. PetEquip and other rooms give null, so
    /// removing their items destroys no UI object.
    /// </summary>
    public UnityEngine.GameObject GetItemGo(ItemBase ib)
    {
        UIItem[] uiItem = null;
        switch (ib.m_Room)
        {
            case rpc.RoomType.RoomType_Bag:
                if (UIManager.Instance.hasPanel(ePanelType.StoragePanel) && UIManager.Instance.GetPanel(ePanelType.StoragePanel).gameObject.activeInHierarchy)
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.StoragePanel).GetComponentsInChildren<UIItem>();
                }
                else if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel) && UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).gameObject.activeInHierarchy)
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).GetComponentsInChildren<UIItem>();
                }
                else if (UIManager.Instance.hasPanel(ePanelType.StrengthenPanel) && UIManager.Instance.GetPanel(ePanelType.StrengthenPanel).gameObject.activeInHierarchy)
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.StrengthenPanel).GetComponentsInChildren<UIItem>();
                }
                break;
            case rpc.RoomType.RoomType_Depot:
                if (UIManager.Instance.hasPanel(ePanelType.StoragePanel))
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.StoragePanel).GetComponentsInChildren<UIItem>();
                }
                break;
            case rpc.RoomType.RoomType_Equip:
                if (UIManager.Instance.hasPanel(ePanelType.RolesInfoPanel))
                {
                    uiItem = UIManager.Instance.GetPanel(ePanelType.RolesInfoPanel).GetComponentsInChildren<UIItem>();
                }
                break;
            case rpc.RoomType.RoomType_PetEquip:
                break;
            default:
                break;
        }
        if (uiItem == null)
            return null;
        for (int i = 0; i != uiItem.Length; ++i)
        {
            if (uiItem[i].ib.m_GlobalId == ib.m_GlobalId)
                return uiItem[i].gameObject;
        }
        return null;
    }

    //经验
    public void OnProtocol_S2C_FeedExp(object o)
    {
        rpc.S2C_FeedExp ss = (rpc.S2C_FeedExp)o;
        // Collected objects are destroyed only when ok is true, and removeItem is not emptied
        // here. The partner upgrade panel then receives the reply, and the partner panel refreshes
        // if it is open.
        if (ss.ok == true)
        {
            for (int i = 0; i < removeItem.Count; i++)
            {
                UnityEngine.GameObject.DestroyImmediate(removeItem[i]);
            }
        }
        if (UIManager.Instance.hasPanel(ePanelType.PartnerUpgradePanel) == true)
        {
            PartnerUpgradePanel Upgrade = UIManager.Instance.GetPanel(ePanelType.PartnerUpgradePanel) as PartnerUpgradePanel;
            Upgrade.callback(ss);
        }
        PartnerPanel p = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
        if (p != null)
            p.refreshPartner();
    }

}
