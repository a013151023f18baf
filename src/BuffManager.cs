/*
 * A singleton that loads the buff, buff effect, factor and BianShen tables and tracks buff
 * instances by actor index. ParseBuffEffect and ParseBuffFactor must run before ParseBuff, because
 * ParseBuff attaches effects and factors by lookup and drops any id it cannot find. AddBuff copies
 * a parsed buff config into the actor's list and may notify the scene actor. RemoveBuff and the
 * ClearBuff overloads undo this, and the ClearBuff overloads also close every effect of the
 * cleared buffs directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Game2D;
using QtUtilities;
using System.Globalization;

public class BuffManager
{
	private static BuffManager m_Instance;
	/// <summary>
	/// A list may hold several buffs with the same id, and lookup and removal act on the first
	/// match.
	/// </summary>
	private Dictionary<int, List<Buff>> m_BuffDataDic = new Dictionary<int, List<Buff>> ();	//actorIndex : buffs
	private Dictionary<int, Buff> m_BuffDic = new Dictionary<int, Buff> ();	//buffId : buff
	private Dictionary<string, BuffEffect> m_BuffEffectDic = new Dictionary<string, BuffEffect> ();	//id : effect
	private Dictionary<int, BuffFactor> m_BuffFactorDic = new Dictionary<int, BuffFactor> ();	//id : BuffFactor
	private Dictionary<int, BianShen> m_BianShenDic = new Dictionary<int, BianShen> ();	//第一形态的id

	public static BuffManager Instance {
		get {
			if (m_Instance == null) {
				m_Instance = new BuffManager ();
			}
			return m_Instance;
		}
    }

    public void AddBuff(int actorIndex, int buffId, bool bFlash = true)
	{
		//获取buff配置
		Buff buff= new Buff();
		// The config is copied rather than stored, so effects spawned for this actor are tracked
		// apart from other actors holding the same buff id.
		buff = buff.Copy (GetBuffConf (buffId));
		if (!m_BuffDataDic.ContainsKey (actorIndex)) {
			m_BuffDataDic.Add (actorIndex, new List<Buff> ());
		}
		m_BuffDataDic [actorIndex].Add (buff);

		Actor actor = SceneController.instance.GetActor (actorIndex);
		if (actor != null) {
            // With bFlash false the buff is only recorded here, and the actor's AddBuff is not
            // called.
            if (bFlash)
            {
                actor.AddBuff(buff);    
            }
		}
	}

	//移除一个状态
	public void RemoveBuff (int actorIndex, int buffId)
	{
		if (!m_BuffDataDic.ContainsKey (actorIndex)) {
			return;
		}
		List<Buff> list = m_BuffDataDic [actorIndex];
		// The count is captured once, and the break right after RemoveAt keeps that count from
		// being used on the shorter list, so only the first buff with a matching id is removed.
		for (int i = list.Count, j = 0; j != i; j++) {
			Buff buff = list [j];
			if (buff.id == buffId) {
				list.RemoveAt (j);
				Actor actor = SceneController.instance.GetActor (actorIndex);
				if (actor != null) {
					actor.RemoveBuff (buff);
				}
				break;
			}
		}
	}

	public void ClearBuff(int actorIndex)
	{
		if (!m_BuffDataDic.ContainsKey (actorIndex)) {
			return;
		}
		List<Buff> list = m_BuffDataDic [actorIndex];
        // Effects are closed buff by buff, then the whole actor entry is dropped, and the actor's
        // RemoveBuff is not called.
        foreach (Buff buff in list)
		{
			for (int j = 0; j != buff.m_BuffEffectArr.Count; j++) {
				BuffEffect buffEffect = buff.m_BuffEffectArr [j];
				buffEffect.CloseEffect ();
			}
		}
		m_BuffDataDic.Remove (actorIndex);
		Actor actor = SceneController.instance.GetActor (actorIndex);
        // The boss buff display is cleared only in a boss battle, for a hero-boss actor, while the
        // battle panel is active.
        if (BattlePanel.battleType == MapScaleType.Boss && actor != null && actor.actor.roleType == rpc.ERoleType.ERT_HeroBossMonster && UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
        {
            BattlePanel battlePanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
            battlePanel.clearBossBuff();
        }
	}

	//清除全部状态
	public void ClearBuff ()
	{
        // This does the same effect cleanup as the per-actor overload for every actor, without
        // touching any panel.
        List<Buff> list;
        foreach (var pair in m_BuffDataDic)
        {
            list = pair.Value;
        foreach (Buff buff in list)
		{
			for (int j = 0; j != buff.m_BuffEffectArr.Count; j++) {
				BuffEffect buffEffect = buff.m_BuffEffectArr [j];
				buffEffect.CloseEffect ();
			}
		}
        }
		m_BuffDataDic.Clear ();
	}

	//查看list
	public List<Buff> GetBuff (int actorIndex)
	{
		// This returns the manager's own list, not a copy, or null once the actor has no entry
		// (never added, or cleared).
		if (!m_BuffDataDic.ContainsKey (actorIndex)) {
			return null;
		}
		return m_BuffDataDic [actorIndex];
	}

    //查看单个buff
    public Buff GetBuff(int actorIndex, int buffId)
    {
        if (!m_BuffDataDic.ContainsKey(actorIndex))
        {
            return null;
        }
        List<Buff> list = m_BuffDataDic[actorIndex];
        for (int i = 0; i != list.Count; i++)
        {
            if (list[i].id == buffId)
            {
                return list[i];
            }
        }
        return null;
    }

    //显示当前角色身上的icon
    public List<Buff> GetShowIconBuffs(int actorIndex)
    {
        List<Buff> buffs = GetBuff(actorIndex);
        if (buffs == null || buffs.Count == 0)
        {
            return null;
        }
        List<Buff> res = new List<Buff>();
        for (int i = 0; i != buffs.Count; i++)
        {
            // For example, icons "a", "-1", "b" give [a, b]; an actor with no buffs gives null,
            // while all "-1" icons give an empty list.
            if (buffs[i].iconName == "-1")
            {
                continue;
            }
            res.Add(buffs[i]);
        }
        return res;
    }

	//解析策划的表，为数据结构buff赋值
	public void ParseBuff (string tData)
	{
		QtTabFile tabFile = new QtTabFile ();
		tabFile.ParseContent (tData);
		// A new dictionary replaces the old configs, and buffs already added to actors are copies
		// that keep their old data.
		m_BuffDic = new Dictionary<int, Buff> ();
		int num = tabFile.GetRowNum ();
		for (int i = 0; i != num; i++) {
			// Columns 0, 15, 23, 24 and 25 are read by index for id, factor ids, icon, effect id
			// and describe id.
			int id = tabFile.GetInteger (i, 0, -1);
			string buffFactor = tabFile.GetString (i, 15, string.Empty);
			string statusIcon = tabFile.GetString (i, 23, string.Empty);
			string statusEffect = tabFile.GetString (i, 24, string.Empty);
			int describeId = tabFile.GetInteger (i, 25, -1);
			Buff buff = new Buff ();
			buff.id = id;
			buff.iconName = statusIcon;
			// An effect id of "-1", or of one character or less, attaches no effect.
			if (statusEffect != "-1" && statusEffect.Length > 1) {//为buff添加特效
				BuffEffect buffEffect = GetBuffEffect (statusEffect);
				if (buffEffect != null) {
					// The table's BuffEffect is copied so this config holds its own instance.
					buff.m_BuffEffectArr.Add (new BuffEffect ().Copy (buffEffect));
				}
			}
			List<int> factorArr = new List<int> ();
			Helper.SplitString (buffFactor, ref factorArr, ",;");//为buff添加BuffFactor
			for (int j = 0; j < factorArr.Count; j++) {
				int factorId = factorArr [j];
				BuffFactor factor = GetBuffFactor (factorId);
				if (factor != null) {
					buff.m_BuffFactorArr.Add (factor);
				}
			}
			buff.describeId = describeId;
			// When ids repeat, the first row wins and later rows are ignored.
			if (!m_BuffDic.ContainsKey (buff.id)) {
				m_BuffDic.Add (buff.id, buff);//添加到管理器中
			}
		}
	}

	//buff
	public Buff GetBuffConf (int id)
	{
		if (!m_BuffDic.ContainsKey (id)) {
			return null;
		}
		return m_BuffDic [id];
	}

	//解析状态附带特效
	public void ParseBuffEffect (string tData)
	{
		// The first line (header) and the last line are skipped, so any data on a final line
		// without a trailing newline is ignored.
		string[] arr = tData.Split ('\n');
		if (arr.Length <= 0) {
			return;
		}
		m_BuffEffectDic = new Dictionary<string, BuffEffect> ();
		for (int i = 0; i != arr.Length; i++) {
			if (i == 0 || i == arr.Length - 1) {
				continue;
			}
			string[] lineData = arr [i].Split ('\t');
			int j = 0;
			BuffEffect buffEffect = new BuffEffect ();
			buffEffect.id = lineData [j++];
			buffEffect.effectId = lineData [j++];
			string[] useTypeArr = lineData [j++].Split (',');
			for (int n = 0; n != useTypeArr.Length; n++) {
				// Column 3 is a comma list of integers cast to BuffEffectUseType, so "1,2" gives
				// two use types.
				buffEffect.useTypeArr.Add ((BuffEffectUseType)int.Parse (useTypeArr [n]));
			}
			// InvariantCulture makes "0.5" parse the same under any device locale.
			buffEffect.useInterval = float.Parse (lineData [j++], CultureInfo.InvariantCulture);
			buffEffect.seId = int.Parse (lineData [j++]);
			buffEffect.seValue = float.Parse (lineData [j++], CultureInfo.InvariantCulture);
			buffEffect.fadeoutTime = float.Parse (lineData [j++], CultureInfo.InvariantCulture);
			// A repeated id makes Dictionary.Add throw, which stops the parse.
			m_BuffEffectDic.Add (buffEffect.id, buffEffect);
		}
	}

	//buffEffect
	public BuffEffect GetBuffEffect (string id)
	{
		if (!m_BuffEffectDic.ContainsKey (id)) {
			return null;
		}
		return m_BuffEffectDic [id];
	}

	//解析状态附带影响
	public void ParseBuffFactor (string tData)
	{
		string[] arr = tData.Split ('\n');
		if (arr.Length <= 0) {
			return;
		}
		m_BuffFactorDic = new Dictionary<int, BuffFactor> ();
		for (int i = 0; i != arr.Length; i++) {
			if (i == 0 || i == arr.Length - 1) {
				continue;
			}
			string[] lineData = arr [i].Split ('\t');
			// Only rows whose column 4 is one of these two state ids are kept. For any other row
			// GetBuffFactor returns null, so ParseBuff leaves that factor out.
			if (lineData [4] != "3004" && lineData [4] != "3005") {
				continue;
			}
			BuffFactor buffEffer = new BuffFactor ();
			buffEffer.id = int.Parse (lineData [0]);
			buffEffer.stateId = int.Parse (lineData [4]);
			buffEffer.stateValue = int.Parse (lineData [5]);
			m_BuffFactorDic.Add (buffEffer.id, buffEffer);
		}
	}

	//buffFactor
	public BuffFactor GetBuffFactor (int id)
	{
		if (!m_BuffFactorDic.ContainsKey (id)) {
			return null;
		}
		return m_BuffFactorDic [id];
	}

	public void ParseBianShen (string tData)
	{
		string[] arr = tData.Split ('\n');
		if (arr.Length <= 0) {
			return;
		}
		m_BianShenDic = new Dictionary<int, BianShen> ();
		for (int i = 0; i != arr.Length; i++) {
			if (i == 0 || i == arr.Length - 1) {
				continue;
			}
			string[] lineData = arr [i].Split ('\t');
			BianShen buffEffer = new BianShen ();
			// Columns 0, 2 and 3 hold id, bone name and scale, and column 1 is not read.
			buffEffer.id = int.Parse (lineData [0]);
			buffEffer.boneName = lineData [2];
			buffEffer.scale = float.Parse (lineData [3], CultureInfo.InvariantCulture);
			m_BianShenDic.Add (buffEffer.id, buffEffer);
		}
	}

	public BianShen GetBianShen (int id)
	{
		if (!m_BianShenDic.ContainsKey (id)) {
			return null;
		}
		return m_BianShenDic [id];
	}
}
