/*
 * Keeps a static cache of arena records and drives the new-record badges on the arena and world
 * map panels. The first OpenPanel sends a request, and the panel opens when ReceiveRecords gets
 * the reply. Later opens reuse the cache, which ReceiveNewRecord extends once the first fetch has
 * been sent. UpdateRecords keeps the cache sorted by descending time and trimmed to RECORD_SIZE.
 * init builds one row per record, and clicking a row's head opens a formation view built from that
 * record's own data.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class ArenaGameRecordPanel : ViewPanel
{
    private const string Successful_Resource = "UI_Common_Star_Win";
    private const string Failed_Resource = "UI_Common_Star_lose";
    private const string Rank_Up_Resource = "UI_common_arrow_Up";
    private const string Rank_Down_Resource = "UI_common_arrow_Down";
    private const int RECORD_SIZE = 10;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public GameObject Cell_Example;
    private List<GameObject> CellList = new List<GameObject>();
    private static bool isFirst = true;
    private static List<ArenaRecord> records = new List<ArenaRecord>();
    public static bool hasNewRecord = false;
    private static bool requestFlag = false;

    /// <summary>
    /// Sorts by descending time, so a record with time 200 comes before one with time 100.
    /// </summary>
    private static int compare(ArenaRecord A, ArenaRecord B)
    {
        return B.time - A.time;
    }

    public static void UpdateRecords()
    {
        records.Sort(compare);
        // Drops entries past RECORD_SIZE from the end, so 12 sorted records lose the last two.
        while (records.Count > RECORD_SIZE)
        {
            records.RemoveAt(records.Count - 1);
        }
    }

    private static void UpdatePanel()
    {
        // Each badge is toggled only when UIManager returns its panel.
        ArenaPanel ArenaP = UIManager.Instance.GetPanel(ePanelType.ArenaPanel) as ArenaPanel;
        if (ArenaP != null)
        {
            ArenaP.New_Record.gameObject.SetActive(hasNewRecord);
        }
        WorldMapPanel WorldMapP = UIManager.Instance.GetPanel(ePanelType.WorldMapPanel) as WorldMapPanel;
        if (WorldMapP != null)
        {
            WorldMapP.ArenaNewIcon.gameObject.SetActive(hasNewRecord);
        }
    }

    public static void RequestRecords()
    {
        ArenaManager.Instance.OnProtocol_c2s_arena_records_info();
    }

    public static void ReceiveRecords(S2C_ArenaSyncRecord msg)
    {
        records = msg.records;
        UpdateRecords();
        doOpenPanel();
    }

    public static void RequestHasNewRecord()
    {
        // Only the first call asks the server. Later calls just reapply the cached hasNewRecord to
        // the badges.
        if (!requestFlag)
        {
            requestFlag = true;
            ArenaManager.Instance.OnProtocol_c2s_arena_has_new_record();
        }
        else
        {
            UpdatePanel();
        }
    }

    public static void DoRequestHasNewRecord(S2C_ArenaSyncHasNewRecord msg)
    {
        hasNewRecord = msg.hasNewRecord;
        UpdatePanel();
    }

    public static void ReceiveNewRecord(S2C_ArenaRecordNew msg)
    {
        hasNewRecord = true;
        UpdatePanel();
        // Before the first fetch the record is not cached, because ReceiveRecords replaces the
        // whole list when the reply arrives.
        if (!isFirst)
        {
            records.Add(msg.record);
            UpdateRecords();
        }
    }

    public static void OpenPanel()
    {
        // Clears the badge flag and hides the badges before anything is shown.
        hasNewRecord = false;
        UpdatePanel();
        if (isFirst)
        {
            // isFirst is cleared as soon as the request is sent, so on this call the panel itself
            // appears later, from ReceiveRecords.
            RequestRecords();
            isFirst = false;
        }
        else
        {
            doOpenPanel();
        }
    }

    private static void doOpenPanel()
    {
        // With no records, a message is shown for one second instead of the panel.
        if (records.Count == 0)
        {
            MsgPopPanel.PopMsg(Language.Lang(1570196), 1.0f);
        }
        else
        {
            ArenaGameRecordPanel panel = UIManager.Instance.ShowPanel(ePanelType.ArenaGameRecordPanel) as ArenaGameRecordPanel;
            panel.init(records);

            // Records are marked read after init, so this opening still shows the new icon on
            // unread rows while the next opening will not.
            for (int i = 0; i < records.Count; i++)
            {
                records[i].isread = true;
            }
        }
    }

    private void clickHead(GameObject go)
    {
        // Row index equals record index because init builds rows in the order of records.
        // CellList.Count means no row matched.
        int index = CellList.Count;
        for (int i = 0; i < CellList.Count; i++)
        {
            if (go.transform.parent.gameObject == CellList[i])
            {
                index = i;
                break;
            }
        }
        if (index < CellList.Count)
        {
            ArenaRecord record = records[index];
            // The formation view is opened from the record's stored level, job, name, quality and
            // pets, without a server request here.
            rpc.ArenaInfo arenaInfo = new rpc.ArenaInfo();
            arenaInfo.guid = record.targuid;
            arenaInfo.level = record.level;
            arenaInfo.jobid = record.jobid;
            arenaInfo.name = record.name;
            arenaInfo.quality = record.quality;

            rpc.S2C_ArenaSyncFormations formationsMsg = new rpc.S2C_ArenaSyncFormations();
            formationsMsg.con_win = record.con_win;
            formationsMsg.pets = record.pets;
            FormationPanel.OpenPanel(arenaInfo, formationsMsg);
        }
    }


    private void init(List<ArenaRecord> infos)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            string petWord = Language.Lang(1570193);//Pet
            ArenaRecord item = infos[i];

            string clothingStr = ArenaManager.Instance.getArenaClothingSuffix(item);
            item = ArenaManager.Instance.adjustArenaRecord(item);

            GameObject newObject = (GameObject)Instantiate(Cell_Example);
            CellList.Add(newObject);
            newObject.SetActive(true);
            newObject.transform.parent = Grid.gameObject.transform;
            newObject.transform.localScale = Vector3.one;
            // The position stays at zero because Grid.repositionNow lays the rows out after the
            // loop.
            newObject.transform.localPosition = new Vector3(0, 0, 0);

            UIColleagueItem.ItemAsset quality = UIColleagueItem.GetItemAsset((eQuality)item.quality);
            Util.getChildren(newObject, "HeadBG", 0).GetComponent<UISprite>().color = quality.Bg;

            UISprite _spriteResult = Util.getChildren(newObject, "ResultBG", 0).GetComponent<UISprite>();
            if (item.iswin)
            {
                _spriteResult.spriteName = Successful_Resource;
            }
            else
            {
                _spriteResult.spriteName = Failed_Resource;
            }

            UILabel _labelRt = Util.getChildren(newObject, "RankText", 0).GetComponent<UILabel>();
            UISprite _spriteRi = Util.getChildren(newObject, "RankIcon", 0).GetComponent<UISprite>();
            UILabel _labelRn = Util.getChildren(newObject, "RankNumber", 0).GetComponent<UILabel>();
            // A rank change of 0 shows "- -" and hides the arrow and number. A positive change
            // shows the down arrow and a negative one the up arrow, with the number shown as an
            // absolute value, so -3 gives the up arrow and 3.
            if (item.rankchanged == 0)
            {
                _labelRt.text = "- -";
                _spriteRi.gameObject.SetActive(false);
                _labelRn.gameObject.SetActive(false);
            }
            else if (item.rankchanged > 0)
            {
                _spriteRi.spriteName = Rank_Down_Resource;
            }
            else
            {
                _spriteRi.spriteName = Rank_Up_Resource;
            }
            _labelRn.text = Mathf.Abs(item.rankchanged) + "";

            UITexture icon = Util.getChildren(newObject, "HeadIcon", 0).GetComponent<UITexture>();
            string avatorName = RoleCache.instance.GetRoleData(item.jobid).avatorName + clothingStr;
            icon.mainTexture = ResourceManager.Instance.LoadSync("Texture/" + avatorName) as Texture;
            UILabel gang = Util.getChildren(newObject, "Gang", 0).GetComponent<UILabel>();
            gang.text = Language.Lang(1570194, petWord);
            UILabel info = Util.getChildren(newObject, "Info", 0).GetComponent<UILabel>();
            info.text = "LV." + item.level + " " + item.name;
            gang.text = item.societyName;

            // The new icon reflects isread as it was before doOpenPanel marks the records read.
            Util.getChildren(newObject, "IconNew", 1).gameObject.SetActive(!item.isread);
            Util.getChildren(newObject, "Iconhonour", 1).gameObject.SetActive(false);

            GameObject HeadBox = Util.getChildren(newObject, "HeadBox", 0);
            UIEventListener UIEventListener = HeadBox.GetComponent<UIEventListener>();
            UIEventListener.onClick = clickHead;
        }

        Cell_Example.SetActive(false);
        Grid.repositionNow = true;
        ScrollView.ResetPosition();
        // The collider on the scroll view's parent is enabled only with more than three rows, for
        // example with 4 records.
        this.ScrollView.transform.parent.GetComponent<BoxCollider>().enabled = infos.Count > 3;
    }

    public void OnClick_Close()
    {
        UIManager.Instance.ClosePanel(ePanelType.ArenaGameRecordPanel);
    }
}
