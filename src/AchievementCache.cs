/*
 * Loads achievement definitions from text tables and merges the server's live achievement records
 * into them for display. Parse or ParseSocietyBattle must run first: parseHelp builds definitions,
 * indexes them by ID, category and group, and sorts them into per-species lists.
 * setAchievementdata then overwrites reward state and progress on matching definitions, counts
 * claimable rewards per species, sorts the lists and refreshes the achievement panel when one is
 * returned. setAchievementfinish later marks one reward claimed. SetDisplayData picks one visible
 * hero entry per group. RatioParse fills a separate VIP ratio table.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 成就数据类
/// </summary>
public class AchievementCache {
    private static AchievementCache mInstance;

	/// <summary>
	/// Claimable-reward counters. setAchievementdata recounts them from RS_CanGot records, and
	/// setAchievementfinish decrements them.
	/// </summary>
	public int DailyCanGot = 0;/**每日成就完成任务数*/
	public int WeeklyCanGot = 0;/**周成就接取任务数*/
	public int HeroCanGot = 0;/**英雄成就完成任务数*/
    public int SocietyBattleCanGot = 0;/**国战成就完成任务数*/
    /**总数据*/
    public Dictionary<int, Dictionary<int, AchieveData>> GroupDatas = new Dictionary<int, Dictionary<int, AchieveData>>();
    /// <summary>
    /// Definitions keyed by achievement ID. A later row with the same ID replaces the earlier one.
    /// </summary>
    public Dictionary<int, AchieveData> Datas = new Dictionary<int, AchieveData>();
    /// <summary>
    /// IDs per category in row order. This is never cleared, so parsing again appends duplicate
    /// IDs.
    /// </summary>
    public Dictionary<rpc.AchievementType, List<int>> mAchievementList = new Dictionary<rpc.AchievementType, List<int>>();
    /// <summary>
    /// Per-group flag. SetDisplayData sets it to 1 once a group already has a displayed entry, and
    /// initAchievementGroup resets it to 0.
    /// </summary>
    public Dictionary<int, int> mAchievementGroup = new Dictionary<int, int>();/**成就组*/
    /// <summary>
    /// Server records keyed by ID. setAchievementdata replaces the whole set.
    /// </summary>
    public Dictionary<int, rpc.Achievement> Achievementdata = new Dictionary<int, rpc.Achievement>();/**正在进行的成就数据*/

    /**英雄成就列表*/
    public List<AchieveData> HeroDataList = new List<AchieveData>();
    /**每日成就列表*/
    public List<AchieveData> DailyDataList = new List<AchieveData>();
    /**每周成就列表*/
    public List<AchieveData> WeeklyDataList = new List<AchieveData>();
    /**国战成就列表*/
    public List<AchieveData> SocietyBattleDataList = new List<AchieveData>();
    /**开服活动列表*/
    public List<AchieveData> OpenServerRewardList = new List<AchieveData>();

	

    /**vip等级对获得金币和经验的影响(等级，金币系数，经验系数)*/
    public Dictionary<int, RatioData> RatoDatas = new Dictionary<int, RatioData>();

    public AchievementCache() {

    }

    /// <summary>
    /// 成就数据类
    /// </summary>
    public static AchievementCache instance {
        // Created on first access, with no locking.
        get {
            if (mInstance == null) {
                mInstance = new AchievementCache();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The keys are copied into a list first, so the values are rewritten outside the enumeration
    /// of Keys; writing during that enumeration can invalidate the enumerator.
    /// </summary>
    public void initAchievementGroup() {
        List<int> temp = new List<int>();
        foreach (int i in mAchievementGroup.Keys) {
            temp.Add(i);
        }

        foreach (int i in temp) {
            mAchievementGroup[i] = 0;
        }
    }

    /// <summary>
    /// Sets every entry to RS_CanotGot, so an entry with no record in the next server list does not
    /// keep an old state.
    /// </summary>
    public void clearState(List<AchieveData> data) {
        for (int i = 0; i < data.Count; i++) {
            data[i].m_RewardState = rpc.RewardState.RS_CanotGot;
        }
    }

    /// <summary>
    /// 设置成就数据
    /// </summary>
    public void setAchievementdata(List<rpc.Achievement> achievements) {
        // The counters are rebuilt from scratch by counting the records below.
        DailyCanGot = 0;
        WeeklyCanGot = 0;
        HeroCanGot = 0;
        SocietyBattleCanGot = 0;

        clearState(DailyDataList);
        clearState(WeeklyDataList);
        clearState(HeroDataList);
        clearState(SocietyBattleDataList);



        // Records missing from the new list are dropped, and getAchievementdata returns null for
        // them afterwards.
        Achievementdata.Clear();

        foreach (rpc.Achievement data in achievements) {
            // Stored before the species check, so records of any species can still be looked up by
            // ID.
            Achievementdata[data.AchieveID] = data;
            // Daily entries only get their reward state; m_rate is left as it was, so it still
            // affects tie order in the sort.
            if(data.Achievespecies == rpc.AchievementSpecies.AMS_Daily) {
				for (int i = 0; i < DailyDataList.Count; i++) {
					// The loop does not break, so an ID listed twice updates both copies and
					// counts twice.
					if (data.AchieveID == DailyDataList[i].m_AchieveID) {
                        if (data.rewardstate == rpc.RewardState.RS_CanGot) {
                            DailyCanGot++;
                        }

                        DailyDataList[i].m_RewardState = data.rewardstate;
					}
				}
			}else if(data.Achievespecies == rpc.AchievementSpecies.AMS_Weekly){
                for (int i = 0; i < WeeklyDataList.Count; i++)
                {
					if (data.AchieveID == WeeklyDataList[i].m_AchieveID) {
                        if (data.rewardstate == rpc.RewardState.RS_CanGot) {
                            WeeklyCanGot++;
                        }

                        // Progress is the sum of all condition values, capped at 1. For example,
                        // values 3 and 4 against target 10 give 0.7, and a sum of 12 gives 1. A
                        // target of 0 with a non-negative sum takes the capped branch.
                        int tempData = 0;
                        for (int j = 0; j < data.achieveContion.Count; j++)
                        {
                            tempData += data.achieveContion[j].AchieveValue;
                        }

                        if (tempData >= WeeklyDataList[i].m_AchieveTarget)
                        {
                            WeeklyDataList[i].m_rate = 1;
                        }
                        else
                        {
                            WeeklyDataList[i].m_rate = (float)tempData / (float)WeeklyDataList[i].m_AchieveTarget;
                        }

                        WeeklyDataList[i].m_RewardState = data.rewardstate;
					}
				}
			}else if(data.Achievespecies == rpc.AchievementSpecies.AMS_Hero){
                // Hero progress is computed the same way as weekly progress.
                for (int i = 0; i < HeroDataList.Count; i++)
                {
					if (data.AchieveID == HeroDataList[i].m_AchieveID) {
                        if (data.rewardstate == rpc.RewardState.RS_CanGot) {
                            HeroCanGot++;
                        }

                        int tempData = 0;
                        for (int j = 0; j < data.achieveContion.Count; j++) {
                            tempData += data.achieveContion[j].AchieveValue;
                        }

                        if (tempData >= HeroDataList[i].m_AchieveTarget)
                        {
                            HeroDataList[i].m_rate = 1;
                        }
                        else
                        {
                            HeroDataList[i].m_rate = (float)tempData / (float)HeroDataList[i].m_AchieveTarget;
                        }

						HeroDataList[i].m_RewardState = data.rewardstate;
					}
				}
            }
            else if (data.Achievespecies == rpc.AchievementSpecies.AMS_SocietyWar)
            {
                // Society-war progress is computed the same way as weekly progress.
                for (int i = 0; i < SocietyBattleDataList.Count; i++)
                {
                    if (data.AchieveID == SocietyBattleDataList[i].m_AchieveID)
                    {
                        if (data.rewardstate == rpc.RewardState.RS_CanGot)
                        {
                            SocietyBattleCanGot++;
                        }

                        int tempData = 0;
                        for (int j = 0; j < data.achieveContion.Count; j++)
                        {
                            tempData += data.achieveContion[j].AchieveValue;
                        }

                        if (tempData >= SocietyBattleDataList[i].m_AchieveTarget)
                        {
                            SocietyBattleDataList[i].m_rate = 1;
                        }
                        else
                        {
                            SocietyBattleDataList[i].m_rate = (float)tempData / (float)SocietyBattleDataList[i].m_AchieveTarget;
                        }

                        SocietyBattleDataList[i].m_RewardState = data.rewardstate;
                    }
                }
            }
        }

        // The society-war list is not re-sorted here; it keeps its previous order until
        // setAchievementfinish sorts it.
        AchieveDataSort(DailyDataList);
        AchieveDataSort(WeeklyDataList);
        AchieveDataSort(HeroDataList);

        AchievementPanel panel = UIManager.Instance.GetPanel(ePanelType.AchievementPanel) as AchievementPanel;
        if (panel != null) {
            // A tab is chosen only when none is set yet. The priority is daily, then weekly, then
            // hero, falling back to daily; society war is never auto-selected.
            if(panel.mDisplaySpecies == rpc.AchievementSpecies.AMS_UnKnow)
            {
                if (DailyCanGot > 0)
                {
                    panel.mDisplaySpecies = rpc.AchievementSpecies.AMS_Daily;
                }
                else if(WeeklyCanGot > 0)
                {
                    panel.mDisplaySpecies = rpc.AchievementSpecies.AMS_Weekly;
                }
                else if(HeroCanGot > 0)
                {
                    panel.mDisplaySpecies = rpc.AchievementSpecies.AMS_Hero;
                }
                else
                {
                    panel.mDisplaySpecies = rpc.AchievementSpecies.AMS_Daily;
                }
            }
            panel.InitNewIcon();
            panel.refreshAchievement();
        }
    }

    /// <summary>
    /// Appends to displaydata without clearing it. Non-hero entries are always added. A hero entry
    /// is added only if m_isshow is 1 and its group flag is still 0, so the first qualifying entry
    /// of each group in list order wins. A hero entry with a claimed (Rs_Got) record needs
    /// m_isOvershow 1, and one with no record at all is shown. Every hero group must be a key in
    /// mAchievementGroup, which parseHelp ensures, or the indexer throws.
    /// </summary>
    public void SetDisplayData(List<AchieveData> datas, List<AchieveData> displaydata)
    {
        initAchievementGroup();
        rpc.Achievement data = null;
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].m_AchieveSpecies == rpc.AchievementSpecies.AMS_Hero)
            {
                if (datas[i].m_isshow == 1 && mAchievementGroup[datas[i].m_AchieveGroup] == 0)
                {
                    data = getAchievementdata(datas[i].m_AchieveID);

                    if (data != null)
                    {
                        if (data.rewardstate != rpc.RewardState.Rs_Got)
                        {
                            mAchievementGroup[datas[i].m_AchieveGroup] = 1;
                            displaydata.Add(datas[i]);
                        }
                        else if (datas[i].m_isOvershow == 1)
                        {
                            mAchievementGroup[datas[i].m_AchieveGroup] = 1;
                            displaydata.Add(datas[i]);
                        }
                    }
                    else
                    {
                        mAchievementGroup[datas[i].m_AchieveGroup] = 1;
                        displaydata.Add(datas[i]);
                    }
                }
            }
            else
            {
                displaydata.Add(datas[i]);
            }
        }
    }

    /// <summary>
    /// Bubble sort in place: ascending by the numeric value of m_RewardState, then descending by
    /// m_rate within equal states. Swaps happen only on strict comparisons, so full ties keep their
    /// order. For example, equal states with rates 0.3 then 0.8 are swapped so 0.8 comes first.
    /// </summary>
    void AchieveDataSort(List<AchieveData> dataList) {
        AchieveData temp = null;
        for (int i = dataList.Count - 1; i >= 1; i--) {
            for (int j = 0; j <= i - 1; j++) {
                if (dataList[j].m_RewardState > dataList[j + 1].m_RewardState) {
                    temp = dataList[j];
                    dataList[j] = dataList[j + 1];
                    dataList[j + 1] = temp;
                }
                else if (dataList[j].m_RewardState == dataList[j + 1].m_RewardState && dataList[j].m_rate < dataList[j + 1].m_rate) {
                    temp = dataList[j];
                    dataList[j] = dataList[j + 1];
                    dataList[j + 1] = temp;
                }
            }
        }
    }

	/// <summary>
	/// 根据ID获取成就数据
	/// </summary>
	public rpc.Achievement getAchievementdata(int AchieveID) {
		if(Achievementdata.ContainsKey(AchieveID)){
			return Achievementdata[AchieveID]; 
		}
		return null;
	}

    /// <summary>
    /// Replaces a record only when its ID is already present; an unknown ID is ignored. Counters
    /// and lists are not touched.
    /// </summary>
    public void setAchievementData(rpc.Achievement data) {
        if (Achievementdata.ContainsKey(data.AchieveID)) {
            Achievementdata[data.AchieveID] = data;
        }
    }

    /// <summary>
    /// 成就任务领取完奖励。
    /// </summary>
    public void  setAchievementfinish(int AchieveID) { 
        // The species counter is decremented on every call, whatever the record's previous state
        // was. IDs with no server record are ignored.
        if(Achievementdata.ContainsKey(AchieveID)){
			if(Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_Daily){
                DailyCanGot--;
			}else if(Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_Weekly){
                WeeklyCanGot--;
			}else if(Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_Hero){
				HeroCanGot--;
			}else if(Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_SocietyWar){
				SocietyBattleCanGot--;
			}

            // Mutates the stored server record itself, so later getAchievementdata calls see
            // Rs_Got.
            Achievementdata[AchieveID].rewardstate = rpc.RewardState.Rs_Got;

            if (Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_Daily)
            {
                for (int i = 0; i < DailyDataList.Count; i++)
                {
                    if (AchieveID == DailyDataList[i].m_AchieveID)
                    {
                        DailyDataList[i].m_RewardState = rpc.RewardState.Rs_Got;
                    }
                }

                AchieveDataSort(DailyDataList);

            }
            else if (Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_Weekly)
            {
                for (int i = 0; i < WeeklyDataList.Count; i++)
                {
                    if (AchieveID == WeeklyDataList[i].m_AchieveID)
                    {
                        WeeklyDataList[i].m_RewardState = rpc.RewardState.Rs_Got;
                    }
                }
                AchieveDataSort(WeeklyDataList);
            }
            else if (Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_Hero)
            {
                for (int i = 0; i < HeroDataList.Count; i++)
                {
                    if (AchieveID == HeroDataList[i].m_AchieveID)
                    {
                        HeroDataList[i].m_RewardState = rpc.RewardState.Rs_Got;
                    }
                }

                AchieveDataSort(HeroDataList);
            }
            else if (Achievementdata[AchieveID].Achievespecies == rpc.AchievementSpecies.AMS_SocietyWar)
            {
                for (int i = 0; i < SocietyBattleDataList.Count; i++)
                {
                    if (AchieveID == SocietyBattleDataList[i].m_AchieveID)
                    {
                        SocietyBattleDataList[i].m_RewardState = rpc.RewardState.Rs_Got;
                    }
                }

                AchieveDataSort(SocietyBattleDataList);
            }
		}
	}

    public void flashAchievementData(int AchieveID)
    {

    }

    /// <summary>
    /// Clears only the daily, weekly and hero lists. Datas, GroupDatas, mAchievementList and
    /// OpenServerRewardList keep their contents, and parseHelp appends to them.
    /// </summary>
    public void Parse(string text) {
        DailyDataList.Clear();
        WeeklyDataList.Clear();
        HeroDataList.Clear();
        parseHelp(text);
    }
    /// <summary>
    /// Clears only the society-war list. Rows of other species in this text are appended to their
    /// lists without clearing those lists.
    /// </summary>
    public void ParseSocietyBattle(string text)
    {
        SocietyBattleDataList.Clear();
        parseHelp(text);
    }
    private void parseHelp(string text)
    {

        string[] strs = text.Split('\n');

        // Starts at 1 to skip the header row. Lines are split on '\n' only, so any '\r' stays in
        // the string passed to NewData.
        for (int i = 1; i < strs.Length; i++)
        {
            string str = strs[i];
            if (string.IsNullOrEmpty(str))
            {
                continue;
            }

            //data
            AchieveData data = AchieveData.NewData(str);
            // Rows of category AMT_UnUse are skipped before any indexing.
            if (data.m_AchieveCategory == rpc.AchievementType.AMT_UnUse)
            {
                continue;
            }

            // Registers every group, including 0, with flag 0, so the indexer in SetDisplayData
            // finds it.
            if (!mAchievementGroup.ContainsKey(data.m_AchieveGroup))
            {
                mAchievementGroup[data.m_AchieveGroup] = 0;
            }

            if (mAchievementList.ContainsKey(data.m_AchieveCategory))
            {
                mAchievementList[data.m_AchieveCategory].Add(data.m_AchieveID);
            }
            else
            {
                List<int> list = new List<int>();
                list.Add(data.m_AchieveID);
                mAchievementList[data.m_AchieveCategory] = list;
            }

            if (Datas.ContainsKey(data.m_AchieveID))
            {
                Datas[data.m_AchieveID] = data;
            }
            else
            {
                Datas.Add(data.m_AchieveID, data);
            }

            // Group 0 is not collected into GroupDatas. Sub IDs count up from 1 in row order: the
            // third row of group 5 gets sub ID 3. Because sub IDs continue from the existing
            // count, parsing again adds new sub IDs rather than replacing old ones.
            if (data.m_AchieveGroup != 0)
            {
                if (GroupDatas.ContainsKey(data.m_AchieveGroup))
                {
                    int index = GroupDatas[data.m_AchieveGroup].Count + 1;
                    GroupDatas[data.m_AchieveGroup].Add(index, data);
                    data.m_AchieveGroupSubId = index;
                }
                else
                {
                    Dictionary<int, AchieveData> group = new Dictionary<int, AchieveData>();
                    group.Add(1, data);
                    data.m_AchieveGroupSubId = 1;
                    GroupDatas.Add(data.m_AchieveGroup, group);
                }
            }

            // A row whose species matches none of these lists is kept only in the indexes.
            if (data.m_AchieveSpecies == rpc.AchievementSpecies.AMS_Hero)
            {
                HeroDataList.Add(data);
            }

            if (data.m_AchieveSpecies == rpc.AchievementSpecies.AMS_Weekly)
            {
                WeeklyDataList.Add(data);
            }

            if (data.m_AchieveSpecies == rpc.AchievementSpecies.AMS_Daily)
            {
                DailyDataList.Add(data);
            }

            if (data.m_AchieveSpecies == rpc.AchievementSpecies.AMS_Activitie)
            {
                OpenServerRewardList.Add(data);
            }

            if (data.m_AchieveSpecies == rpc.AchievementSpecies.AMS_SocietyWar)
            {
                SocietyBattleDataList.Add(data);
            }
        }
    }

    public AchieveData getAchievementData(int m_AchieveID) {
        if (Datas.ContainsKey(m_AchieveID)) {
            return Datas[m_AchieveID];
        }
        return null;
    }

    /// <summary>
    /// Returns the int m_AchieveName field, or 0 for an unknown ID.
    /// </summary>
    public int getAchievementName(int m_AchieveID) {
        if (Datas.ContainsKey(m_AchieveID)) {
            return Datas[m_AchieveID].m_AchieveName;
        }
        return 0;
    }

    /// <summary>
    /// gold
    /// </summary>
    public void RatioParse(string text) {
        // Skips the header line and blank lines. A later row for the same level replaces the
        // earlier one, and the table is not cleared between calls.
        string[] strs = text.Split('\n');
        bool first = true;

        foreach (string str in strs) {
            if (first) {
                first = false;
                continue;
            }
            if (string.IsNullOrEmpty(str)) {
                continue;
            }

            //data
            RatioData data = RatioData.NewData(str);

            //set dictionary
            if (RatoDatas.ContainsKey(data.level)) {
                RatoDatas[data.level] = data;
            }
            else {
                RatoDatas.Add(data.level, data);
            }
        }
    }

    /// <summary>
    /// ratio数据
    /// </summary>
    public class RatioData {
        public int level;
        public float moneyRatio; //vip 对金币获取的影响系数
        public float expRatio; //对经验的获取 影响系数

        public RatioData() {
        }

        /// <summary>
        /// Columns are level, money ratio, experience ratio, tab-separated. Ratios are parsed with
        /// the invariant culture; parsing throws on a malformed field.
        /// </summary>
        public static RatioData NewData(string data) {
            RatioData dd = new RatioData();
            string[] fields = data.Split('\t');

            int index = 0;
            // Columns are read in order; extra columns are ignored, and fewer than three throws
            // IndexOutOfRangeException.
            dd.level = int.Parse(fields[index++]);
            dd.moneyRatio = float.Parse(fields[index++], CultureInfo.InvariantCulture);
            dd.expRatio = float.Parse(fields[index++], CultureInfo.InvariantCulture);

            return dd;
        }
    }

}
