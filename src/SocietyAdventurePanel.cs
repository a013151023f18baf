/*
 * Runs a four-slot society adventure room. A static OpenPanel hides the calling screen through a
 * stored callback, shows the panel and fills it from the cached RoomInfo. Server member lists
 * arrive through UpdateMembers, which updates the cache and redraws the team cards and partner
 * flags. The room leader can kick members, recruit and start the dungeon. Each player picks up to
 * two partners from their leveling pets, and each choice goes through the server before it
 * appears. Leaving removes the map, restores the caller and leaves the room.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class SocietyAdventurePanel : ViewPanel
{
    private const int ROLE_NUMBER = 4;
    private const float ROLE_POSITION_SHIFT = 220;

    public UILabel Title;

    public UIButton BtnBegin;

    private string mapId;

    private bool isReady = false;

    /// <summary>
    /// Called with false when the panel opens, to hide the caller, and with true on leaving. It is
    /// reset to the default afterwards so a later opening does not reuse it.
    /// </summary>
    private static OneParamCallback<bool> setActiveCallback = Util.DefaultOneParamCallback;
    /// <summary>
    /// Must be set before the panel is shown, because Awake reads map_id from it and init reads its
    /// id.
    /// </summary>
    public static Dungeon DungeonInfo = null;
    /// <summary>
    /// Holds the latest member list from the server. It is kept even while the panel is closed, so
    /// OpenPanel can draw from it at once.
    /// </summary>
    public static S2C_SocAdRoomMembers RoomInfo = new S2C_SocAdRoomMembers();

    public CommonRoleCardInfoShowCell[] Roles = new CommonRoleCardInfoShowCell[ROLE_NUMBER];
    private Game2D.Actor[] RoleBones = new Game2D.Actor[ROLE_NUMBER];
    private List<AdRoomMember> RoleInfoList = new List<AdRoomMember>();

    public UILabel TempLabel;
    public UIScrollView PartnerScrollView;   //伙伴列表容器
    public GameObject PartnerCollider;       //列表推动物体
    public GameObject PartnerCell;           //列表单元

    private List<Role> partnerInfoList = new List<Role>();   //伙伴列表
    private List<GameObject> partnerGoList = new List<GameObject>();   //伙伴列表流
    private List<int> selectIndices = new List<int>();   //已选伙伴列表

    /// <summary>
    /// Wraps the UI manager's current panel callback. Returning with true loads the home scene
    /// instead of restoring the previous screen, while false is passed to the captured callback.
    /// </summary>
    public static void OpenPanelFromOther()
    {
        OneParamCallback<bool> callback = UIManager.Instance.GetPanelCallback();
        OpenPanel((bool flag) =>
        {
            if (flag)
            {
                SceneManager.instance.LoadHomeScene(true);
            }
            else
            {
                callback(false);
            }
        });
    }

    public static void OpenPanel(OneParamCallback<bool> callback = null)
    {
        setActiveCallback = callback == null ? Util.DefaultOneParamCallback : callback;
        setActiveCallback(false);

        SocietyAdventurePanel panel = UIManager.Instance.ShowPanel(ePanelType.SocietyAdventurePanel, 0) as SocietyAdventurePanel;
        panel.init(RoomInfo);
    }

    public static void UpdateMembers(S2C_SocAdRoomMembers msg)
    {
        SocietyAdventurePanel panel = UIManager.Instance.GetPanel(ePanelType.SocietyAdventurePanel) as SocietyAdventurePanel;
        RoomInfo = msg;
        if (panel != null)
        {
            panel.initTeamArea(msg);

            panel.updatePartner(msg);
        }
    }

    /// <summary>
    /// Finds the member whose chosen role has the given roleIdx. Members without a chosen role are
    /// skipped, and null is returned when nothing matches.
    /// </summary>
    public static AdRoomMember getMemberInfo(int index)
    {
        AdRoomMember member = null;
        for (int i = 0; i < RoomInfo.members.Count; ++i)
        {
            AdMemberInfo info = RoomInfo.members[i].roleInfo;
            if (info != null && index == info.roleIdx)
            {
                member = RoomInfo.members[i];
                break;
            }
        }
        return member;
    }

    private enum CardState : int
    {
        Empty = 0,
        Selected = 1,
        Ready = 2
    }

    void Awake()
    {
        // Clears dungeon state and loads the dungeon's map before any card is drawn.
        DungeonManager.instance.ClearStateSet();

        mapId = DungeonInfo.map_id + "";

        SceneManager.instance.AddMap(mapId, true);

        // Slot 0 is the card from the prefab; slots 3 to 1 are clones of it under the same parent,
        // placed at i*220 (slot 1 at x=220, slot 3 at x=660). All four cards share one click
        // handler.
        for (int i = (ROLE_NUMBER - 1); i >= 0; --i)
        {
            if (i > 0)
            {
                Roles[i] = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(Roles[0].gameObject)).GetComponent<CommonRoleCardInfoShowCell>();
                Roles[i].transform.parent = Roles[0].transform.parent;
                Roles[i].transform.localScale = Vector3.one;
                Roles[i].transform.localPosition = new Vector3(i * ROLE_POSITION_SHIFT, 0, 0);
            }
            Roles[i].listener.onClick = onClick_Card;
        }
    }

    private void init(S2C_SocAdRoomMembers info)
    {
        Title.text = Language.Lang(LevelManager.Instance.getSocietyDungeonById(DungeonInfo.id).nameId);

        initTeamArea(info);
        initPartnerArea();
    }

    private void initTeamArea(S2C_SocAdRoomMembers info)
    {
        RoleInfoList.Clear();
        for (int i = 0; i < ROLE_NUMBER; ++i)
        {
            // Pre-fills four nulls so members can be stored by slot, and a slot with no member
            // stays null.
            RoleInfoList.Add(null);
        }
        for (int i = 0; i < info.members.Count; ++i)
        {
            AdRoomMember val = info.members[i];
            // memberNo is one-based, so member 3 goes into index 2.
            RoleInfoList[val.memberNo - 1] = val;
        }

        isReady = true;
        TempLabel.gameObject.SetActive(true);
        for (int i = 0; i < RoleInfoList.Count; ++i)
        {
            AdRoomMember val = RoleInfoList[i];
            AdMemberInfo info1 = val == null ? null : val.roleInfo;
            // The room is ready only when every occupied slot has a chosen role; empty slots do
            // not block it. For example, two players with one role chosen makes it false.
            isReady = (val == null || info1 != null) && isReady;

            string playerName = "";
            string state = "";
            Color stateColor = Color.white;
            if (val != null)
            {
                playerName = val.playerName;
                state = Language.Lang(1570649);
                // A slot with a player but no role shows the joined text, in orange for the local
                // player and green for others. The block below replaces that text and colour once
                // a role is chosen.
                stateColor = val.playerIdx == Account.instance.mPlayer.mIndex ? new Color(1f, 134f / 255, 1f / 255) : new Color(16f / 255, 236f / 255, 14f / 255);
            }
            if (info1 != null)
            {
                Roles[i].SetInfo(info1.level, info1.roleName, info1.roleJob, info1.strengthenTime, (eQuality)info1.quality, false);
                Roles[i].SetModeinfo(info1.roleID, (ClothingInfo)null, false);

                state = Language.Lang(1570648);
                stateColor = new Color(1f, 234f / 255, 204f / 255);
            }
            else
            {
                Roles[i].SetNullCard(false);
            }

            Roles[i].job.text = playerName;
            Util.getChildren(Roles[i].gameObject, "State").GetComponent<UILabel>().text = state;
            Util.getChildren(Roles[i].gameObject, "State").GetComponent<UILabel>().color = stateColor;
            Util.getChildren(Roles[i].gameObject, "StateBG").GetComponent<UISprite>().alpha = (state != string.Empty) ? 1 : 0;
            // The effect is scaled to full size only for a slot that has a player but no role yet,
            // and to zero otherwise.
            Util.getChildren(Roles[i].gameObject, "Effect").transform.localScale = (val != null && info1 == null) ? Vector3.one : Vector3.zero;
        }
        TempLabel.gameObject.SetActive(false);
    }

    private int getIndexByCard(UnityEngine.GameObject card)
    {
        int index = -1;
        for (int i = 0; i < ROLE_NUMBER; ++i)
        {
            // Clicks land on a child of a card, so the card is found by comparing the clicked
            // object's parent with each slot.
            if (Roles[i].gameObject == card.transform.parent.gameObject)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    void onClick_Card(UnityEngine.GameObject go)
    {
        int index = getIndexByCard(go);
        // Only the leader, matched by player name, can kick, and only from a slot that holds
        // another player. The confirm button calls kickPartner with this slot index.
        if (index != -1 && RoomInfo.headerPlayerName == Account.instance.mPlayer.mName && RoleInfoList[index] != null && RoleInfoList[index].playerIdx != Account.instance.mIndex)
        {
            MsgBox.Show(Language.Lang(1570670, RoleInfoList[index].playerName), MsgBox.Null, Language.Lang(1570664), Util.ConstructOneParamCallback<int, string>(kickPartner, index), Language.Lang(1570671));
        }
    }

    private void kickPartner(int index, string param)
    {
        if (RoleInfoList[index] != null)
        {
            GameClient.instance.KickAdRoomMember(RoleInfoList[index].playerIdx);
        }
    }

    public void doKickPartner(S2C_KickSocAdRoomMember msg)
    {
        if (msg.result == EKickSocAdRoomMember.KAM_Ok)
        {
            // On success, removes the first cached member with the kicked player's index and
            // redraws the team cards; partner flags are not recomputed here.
            for (int i = 0; i < RoomInfo.members.Count; ++i)
            {
                if (RoomInfo.members[i].playerIdx == msg.playerIdx)
                {
                    RoomInfo.members.RemoveAt(i);
                    break;
                }
            }
            initTeamArea(RoomInfo);
        }
    }

    public void doByKickPartner(S2C_ByKickSocAdRoom msg)
    {
        // Being kicked leaves the room exactly as the back button does, then names the leader in a
        // popup.
        onClick_Back();
        MsgPopPanel.PopMsg(Language.Lang(1570672, RoomInfo.headerPlayerName), 1f, true);
    }

    /// <summary>
    /// Sorts partners with those in the formation first, then by higher quality, then by higher
    /// level, then by ascending job. For example, quality 5 against 3 gives -2, so A comes first.
    /// </summary>
    private int comparePartner(Role A, Role B)
    {
        if (A == B)
        {
            return 0;
        }
        if (A.mInFormation == true && B.mInFormation == false)
        {
            return -1;
        }
        else if (A.mInFormation == false && B.mInFormation == true)
        {
            return 1;
        }

        int qualityA = (int)A.getRoleBaseValue(AttrType.AT_Quality);
        int qualityB = (int)B.getRoleBaseValue(AttrType.AT_Quality);
        if (qualityA != qualityB)
        {
            return -(qualityA - qualityB);
        }

        if (A.mLevel != B.mLevel)
        {
            return -(A.mLevel - B.mLevel);
        }

        return (int)A.mJob - (int)B.mJob;
    }

    private void initPartnerArea()
    {
        partnerInfoList.Clear();
        Account.instance.mPlayer.getPartnerLevelingPets(partnerInfoList);
        partnerInfoList.Sort(comparePartner);

        // The template is activated so its clones start active, and it is hidden again after the
        // loop.
        PartnerCell.SetActive(true);
        for (int i = 0; i < partnerInfoList.Count; ++i)
        {
            GameObject go = UnityEngine.Object.Instantiate(PartnerCell) as GameObject;
            go.transform.parent = PartnerCell.transform.parent;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(i * 125, 0, 0);

            RoleData data = RoleCache.instance.GetRoleData(partnerInfoList[i].mRoleID);
            Util.getChildren(go, "Avatar").GetComponent<UITexture>().mainTexture = ResourceManager.Instance.LoadSync("Texture/" + data.avatorName) as Texture;
            Util.getChildren(go, "Job").GetComponent<UISprite>().spriteName = UIRole.GetFunctionAsset(partnerInfoList[i].mJob);
            string stren = string.Empty;
            int strengthen = (int)(partnerInfoList[i].getRoleBaseValue(AttrType.AT_StrengthenTime));
            // The suffix is empty at zero strengthen and "+n" below the pet's limit. At or above
            // the limit it is "+Max", so level 30 at strengthen 3 below the limit reads "Lv30 +3".
            if (strengthen > 0)
            {
                PetData temp = PetCache.instance.GetPetData(partnerInfoList[i].mRoleID, partnerInfoList[i].mLevel);
                if (temp != null && strengthen >= temp.strengthenLimit)
                {
                    stren = "+Max";
                }
                else
                {
                    stren = "+" + strengthen;
                }
            }
            Util.getChildren(go, "Level").GetComponent<UILabel>().text = "Lv" + partnerInfoList[i].mLevel + " " + stren;

            UIColleagueItem.ItemAsset asset = UIColleagueItem.GetItemAsset((eQuality)partnerInfoList[i].getRoleBaseValue(AttrType.AT_Quality));
            if (asset != null)
            {
                Util.getChildren(go, "BG").GetComponent<UISprite>().color = asset.Bg;
                Util.getChildren(go, "Quality").GetComponent<UISprite>().spriteName = asset.Level;
            }

            Util.getChildren(go, "Flag").GetComponent<UISprite>().alpha = 0;

            go.AddComponent<UIEventListener>().onClick = onClick_Partner;
            // With five or fewer partners the row fits without scrolling, so the drag component is
            // removed from each cell and the drag collider stays off.
            if (partnerInfoList.Count < 6)
            {
                GameObject.DestroyImmediate(go.GetComponent<UIDragScrollView>());
            }
            partnerGoList.Add(go);
        }

        PartnerCollider.SetActive(partnerGoList.Count > 5);
        PartnerScrollView.ResetPosition();
        PartnerCell.SetActive(false);
    }

    private void updatePartner(S2C_SocAdRoomMembers info)
    {
        // Collects the roleIdx of every member entry owned by the local player. partnerInfoList
        // and partnerGoList share indices, so cell i is flagged when partner i is among them.
        selectIndices.Clear();
        for (int i = 0; i < info.members.Count; ++i)
        {
            AdRoomMember val = info.members[i];
            if (val != null && val.roleInfo != null && val.playerIdx == Account.instance.mPlayer.mIndex)
            {
                selectIndices.Add(val.roleInfo.roleIdx);
            }
        }

        for (int i = 0; i < partnerGoList.Count; ++i)
        {
            float alpha = 0;
            for (int j = 0; j < selectIndices.Count; ++j)
            {
                if (partnerInfoList[i].mIndex == selectIndices[j])
                {
                    alpha = 1;
                }
            }
            Util.getChildren(partnerGoList[i], "Flag").GetComponent<UISprite>().alpha = alpha;
        }
    }

    private int getIndexByPartner(GameObject partner)
    {
        int index = -1;
        for (int i = 0; i < partnerGoList.Count; ++i)
        {
            if (partnerGoList[i] == partner)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    void onClick_Partner(GameObject go)
    {
        int index = getIndexByPartner(go);
        if (index == -1)
        {
            return;
        }

        bool select = true;
        // A partner that is already selected is sent again, not blocked. An unselected one is
        // refused once two selections exist.
        for (int i = 0; i < selectIndices.Count; ++i)
        {
            if (partnerInfoList[index].mIndex == selectIndices[i])
            {
                select = false;
                break;
            }
        }
        if (selectIndices.Count >= 2)
        {
            if (select)
            {
                MsgPopPanel.PopMsg(Language.Lang(1571258), 1f, true);
                return;
            }
        }

        // The flag does not change here; it updates only when the server's next member list
        // reaches updatePartner.
        GameClient.instance.SocietyAdSelectRole(partnerInfoList[index].mIndex);
    }

    public void doSelectPartner(S2C_SocAdSelectRole msg)
    {
        // Hides the loading layer whatever the result; any failure result shows the same message
        // as the two-partner limit.
        ShieldingPanel.ShowLoadingLayer(false);
        switch (msg.result)
        {
            case ESocAdSelectRoleResult.SASelectRole_Ok:

                break;
            default:
                MsgPopPanel.PopMsg(Language.Lang(1571258), 1f, true);
                break;
        }
    }

    public void onClick_Begin()
    {
        // Only the leader, matched by name, may start, and only once isReady from the last team
        // redraw is true.
        if (RoomInfo.headerPlayerName != Account.instance.mPlayer.mName)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570673), 1f, true);
            return;
        }

        if (!isReady)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570651), 1f, true);
            return;
        }
        ShieldingPanel.ShowLoadingLayer(true);
        DungeonManager.instance.Enter(DungeonInfo.chapterId, DungeonInfo.id, false);
    }

    public void onClick_Back()
    {
        // The order matters: the panel closes, its map is removed, then the caller is restored and
        // the callback cleared before the server is told the player left.
        UIManager.Instance.ClosePanel(ePanelType.SocietyAdventurePanel);
        SceneManager.instance.RemoveMap(mapId);

        setActiveCallback(true);
        setActiveCallback = Util.DefaultOneParamCallback;

        GameClient.instance.SocietyLeaveAdRoom();
    }

    public void onClick_TeamMate()
    {
        if (RoomInfo.headerPlayerName == Account.instance.mPlayer.mName)
        {
            // Recruiting is allowed only while fewer than four slots hold a chosen role, and only
            // when the message timer permits; otherwise the timer panel opens.
            if (checkEmpty())
            {
                if (!MsgTimeManager.Instance.CanSendMessage)
                {
                    MsgTimeManager.Instance.OpenTimer();
                    return;
                }

                GameClient.instance.SocietyAdRecruit();
                MsgTimeManager.Instance.CanSendMessage = false;
                MsgTimeManager.Instance.ResetTimer();
                MsgManager.Instance.ShowPopMsg(1570943);
            }
            else
            {
                MsgManager.Instance.ShowPopMsg(1570973);
            }
        }
        else
        {
            MsgBox.Show(1570945, MsgBox.Null);
        }
    }

    private int getExistNumber()
    {
        int teamNumber = 0;
        for (int i = 0; i < ROLE_NUMBER; ++i)
        {
            // A slot counts only when its member has chosen a role, so a joined player without a
            // role still leaves the team open for recruiting.
            if (RoleInfoList[i] != null && RoleInfoList[i].roleInfo != null)
            {
                teamNumber++;
            }
        }
        return teamNumber;
    }

    private bool checkEmpty()
    {
        if (getExistNumber() < ROLE_NUMBER)
        {
            return true;
        }
        return false;
    }
}
