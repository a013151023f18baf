/*
 * Shows another arena player's lineup: the player's avatar in slot 0 and up to four partners to
 * its right. OpenPanel stores the player in static state, shows a loading layer and requests the
 * formations. DoResponse is then called with the server's reply or a test object; it builds robot
 * data when needed, opens the panel and runs init. Because of the static isLoading flag, only the
 * response to a pending OpenPanel is handled. A touch layer closes the panel on tap.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormationPanel : ViewPanel {
    public UILabel WinNumber;

    public UISprite Btn_Detail;
    public UISprite Btn_AddFriend;
    
    public GameObject[] Roles = new GameObject[5];

    static rpc.ArenaInfo CurPlayerInfo;

    static bool isLoading = false;

    const int ROLE_NUMBER = 5;
    const int ROLE_DISTANCE = 150;

    public FormationPanel() {
    } 

    public const string NAME = "FormationPanel";

    /// <summary>
    /// Passing formInfo handles it at once instead of asking ArenaManager for formations by guid.
    /// </summary>
    public static void OpenPanel(rpc.ArenaInfo info, rpc.S2C_ArenaSyncFormations formInfo=null ) {
        ShieldingPanel.ShowLoadingLayer(true);
        isLoading = true;
        CurPlayerInfo = info;
        if (formInfo != null)
        {//测试接口
            DoResponse(formInfo);
        }
        else
        {
            ArenaManager.Instance.OnProtocol_c2s_arena_formations(info.guid);
        }
    }
               
    public static void DoResponse( rpc.S2C_ArenaSyncFormations formations) {
        // Responses that arrive when no request is pending are ignored.
        if (isLoading) {
            ShieldingPanel.ShowLoadingLayer(false);
            isLoading = false;
            
            // A guid of -1 means the player was not found; the loading layer is already hidden
            // when the message pops up.
            if (formations.guid == -1) {//该玩家不存在
                MsgPopPanel.PopMsg(Language.Lang(LocalConfigTable.LocalConfigID.formationpanel_guidnotfind), 1f, true);
                return;
            }

            rpc.PetBaseInfos petInfos = formations.pets;
            List<MonsterManager.MonsterConfig> monsterInfos = null;

            // A level of -1 marks a robot. Its partner data comes from its partnerIds and the
            // monster configs, and monsterInfos is kept index-aligned with petInfos.pets for init.
            if (CurPlayerInfo.level == -1)
            {//表示这是机器人,需要create
                petInfos = new rpc.PetBaseInfos();
                monsterInfos = new List<MonsterManager.MonsterConfig>();
                ArenaManager.Robot robot = ArenaManager.Instance.GetRobotById(CurPlayerInfo.jobid);
                for (int j = 0; j < robot.partnerIds.Count; j++)
                {
                    MonsterManager.MonsterConfig config = MonsterManager.Instance.getMonsterConfigById(robot.partnerIds[j]);

                    rpc.PetBaseInfo pb = new rpc.PetBaseInfo();
                    pb.roleID = robot.partnerIds[j];
                    pb.level = config.level;
                    pb.strengthenTime = 0;
                    petInfos.pets.Add(pb);
                    monsterInfos.Add(config);
                }
            }

            FormationPanel panel = UIManager.Instance.ShowPanel(ePanelType.FormationPanel) as FormationPanel;
            panel.init(CurPlayerInfo, petInfos,formations.con_win, monsterInfos);
            ShieldingPanel.ShowTouchLayer(Util.ConstructOneObjectCallback(panel.onClick_Close));
        }
    }

    private void init(rpc.ArenaInfo playerInfo, rpc.PetBaseInfos petInfos,int con_win,List<MonsterManager.MonsterConfig> monsterInfos=null ) {

        WinNumber.text = Language.Lang(LocalConfigTable.LocalConfigID.FormationPanel_win,con_win);
        if (monsterInfos != null)
        {//如果是机器人
            Btn_Detail.gameObject.SetActive(false);
            Btn_AddFriend.gameObject.SetActive(false);
        }
        // Detail is hidden for every player; AddFriend is hidden only for robots.
        Btn_Detail.gameObject.SetActive(false);

        // Slots run from the highest index down to 0, so every clone copies Roles[0] before slot 0
        // is filled in and inherits its unchanged active states. Slot i shows pets[i - 1]; with
        // six pets the loop starts at min(7, 5) - 1 = 4, so only pets 0 to 3 appear.
        for (int i = Mathf.Min(petInfos.pets.Count+1,ROLE_NUMBER)-1; i >= 0; i--) {
            int roleId = 0;
            int level = 0;
            string name = string.Empty;
            int strengthenTime=0;
            eQuality quality = eQuality.C;
            rpc.ERoleJob job = rpc.ERoleJob.ERJ_Unknown;
            string clothingSuffix = string.Empty;

            if (i > 0)
            {
                Roles[i] = Instantiate(Roles[0]) as GameObject;
                Roles[i].transform.parent = Roles[0].transform.parent;
                Roles[i].transform.localScale = Roles[0].transform.localScale;
                // Each clone sits one ROLE_DISTANCE further right of the template per slot, so
                // slot 3 is at +450.
                Roles[i].transform.localPosition = Roles[0].transform.localPosition + new Vector3(i * ROLE_DISTANCE, 0f, 0f);

                int k = i - 1;
                roleId = petInfos.pets[k].roleID;
                level = petInfos.pets[k].level;

                RoleData roleData = RoleCache.instance.GetRoleData(roleId);
                name = roleData.name;
                strengthenTime = petInfos.pets[k].strengthenTime;

                // For a robot, quality comes from the parallel monster list and the name from the
                // monster config when one is found. Otherwise quality comes from the local
                // colleague with the same role id and stays C if there is none.
                if (monsterInfos != null)
                {
                    quality = monsterInfos[k].quality;
                    MonsterManager.MonsterConfig monsterConfig = MonsterManager.Instance.getMonsterConfigById(roleId);
                    if (monsterConfig != null)
                    {
                        name = Language.Lang(monsterConfig.nameId);
                    }
                }
                else
                {
                    Colleague colleague = ColleagueManager.Instance.GetColleagueById(roleId);
                    if (colleague != null)
                    {
                        quality = colleague.Quality;
                    }
                }
                job = roleData.job;
            }
            else
            {
                // The clothing suffix is read from the info before adjustArenaInfo replaces it.
                clothingSuffix = ArenaManager.Instance.getArenaClothingSuffix(playerInfo);
                playerInfo = ArenaManager.Instance.adjustArenaInfo(playerInfo);

                roleId = playerInfo.jobid;
                level = playerInfo.level;
                name = playerInfo.name;
                RoleData roleData = RoleCache.instance.GetRoleData(roleId);
                job = roleData.job;
                quality = (eQuality)playerInfo.quality;
                
            }
            string avatorName = RoleCache.instance.GetRoleData(roleId).avatorName+clothingSuffix;
            UITexture icon = Util.getChildren(Roles[i], "Icon", 0).GetComponent<UITexture>();
            icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatorName) as Texture;

            UILabel UI_level = Util.getChildren(Roles[i], "Level", 1).GetComponent<UILabel>();
            UI_level.text = "LV" + level;

            UILabel UI_name = Util.getChildren(Roles[i], "Name", 1).GetComponent<UILabel>();
            UI_name.text = name;
            UI_name.color = BossResultPanel.getColorByQuality(quality);

            UILabel UI_intension = Util.getChildren(Roles[i], "Intension", 1).GetComponent<UILabel>();
            if (i == 0)
            {
                UI_intension.gameObject.SetActive(false);
            }
            else
            {
                // The strength label shows Max once strengthenTime reaches the pet data's limit,
                // and +N otherwise. It stays hidden for the player slot and when strengthenTime is
                // zero.
                if (strengthenTime == 0)
                {
                    UI_intension.gameObject.SetActive(false);
                }
                else
                {
                    PetData petData = PetCache.instance.GetPetData(roleId, level);
                    if (petData != null && strengthenTime >= petData.strengthenLimit)
                    {
                        UI_intension.text = "Max";
                    }
                    else
                    {
                        UI_intension.text = "+" + strengthenTime;
                    }
                }
            }            

            UISprite jobSprite = Util.getChildren(Roles[i], "JobIcon", 1).GetComponent<UISprite>();
            jobSprite.spriteName = UIRole.GetFunctionAsset(job);

            UISprite bg = Util.getChildren(Roles[i], "BG", 1).GetComponent<UISprite>();
            // The background color comes from the item asset for the same quality that colors the
            // name.
            UIColleagueItem.ItemAsset asset = UIColleagueItem.GetItemAsset(quality);
            bg.color = asset.Bg;
        }
    }

    public void onClick_AddFriend()
    {
        // Uses the static player info from the last OpenPanel call.
        FriendCall.Instance.ApplyFriendByGuid( CurPlayerInfo.guid );
    }

    void onClick_Close() {
        UIManager.Instance.ClosePanel( ePanelType.FormationPanel, 0 );
    }
}
