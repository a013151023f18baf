/*
 * A lazily created singleton that plays scripted story sequences and also holds a job-to-skill
 * table read once from a tab-separated config. OpenPlot ends any running sequence, stores the
 * caller's callbacks and opens a shielding panel that fades in over the delay. A timer then runs
 * loadPlotDelay, which hides UI through the callback, saves and stops the current music, and
 * starts an async prefab load. LoadPlotComplite instantiates the prefab and keeps its Plot
 * component. ClosePlot or closePlot tears everything down and restores the saved music.
 */
using System.Collections.Generic;
using UnityEngine;

//剧情管理

public class PlotManager
{
	public delegate void SetVisibleCallback(bool flag);
	const string RESOURCE_PATH = "Plot";
	const string NAME_PREFIX = "Plot_";
	/// <summary>
	/// Created on first read of Instance, which also runs parse once.
	/// </summary>
	static PlotManager m_Instance;

	public Plot plot;
	System.Object delayEvent;
	SetVisibleCallback setVisibleCallback;
	NoParamCallback backCallback;
	int curPlotId;
	bool isPlaying = false;

	string lastBGM_Name = string.Empty;
	bool lastLoop = true;

	public static PlotManager Instance
	{
		get
		{
			if( m_Instance == null )
			{
				m_Instance = new PlotManager();
				m_Instance.parse();
			}
			return m_Instance;
		}
	}

	public class JobSkill
	{
		public int jobId;
		public int skillId;
		public string skillType;
	}

	private void parse()
	{
		string text = GlobalConfigTable.Instance.loadConfig("Config/juqingjineng");
		string[] arr = text.Split('\n');
		// Starts at 1 to skip the header row and stops before the last element, which is empty
		// when the text ends in a newline: "h\na\n" splits into three elements, so only "a" is
		// read.
		for (int i = 1; i < arr.Length - 1; i++)
		{
			arr[i] = arr[i].Replace("\r", string.Empty);
			string[] token = arr[i].Split('\t');
			JobSkill jobSkill = new JobSkill();
			jobSkill.jobId = int.Parse(token[0]);
			jobSkill.skillId = int.Parse(token[1]);
			jobSkill.skillType = token[2];

			if (!jobSkillDict.ContainsKey(jobSkill.jobId))
			{
				jobSkillDict[jobSkill.jobId] = new Dictionary<string, JobSkill>();
			}
			Dictionary<string, JobSkill> dict = jobSkillDict[jobSkill.jobId];
			// A later row with the same job and skill type replaces the earlier one.
			dict[jobSkill.skillType] = jobSkill;
		}
	}

	Dictionary<int, Dictionary<string, JobSkill>> jobSkillDict = new Dictionary<int, Dictionary<string, JobSkill>>();
	/// <summary>
	/// Returns null when the job or the skill type is not in the table.
	/// </summary>
	public JobSkill getJobSkill(int jobId, string skillType)
	{
		JobSkill jobSkill = null;

		if (jobSkillDict.ContainsKey(jobId))
		{
			Dictionary<string, JobSkill> dict = jobSkillDict[jobId];
			if (dict.ContainsKey(skillType))
			{
				jobSkill = dict[skillType];
			}
		}
		return jobSkill;
	}

	public int CurPlotId
	{
		get
		{
			return curPlotId;
		}
	}

	//------------------------------------
	//是否正在播放动画
	//------------------------------------
	public bool IsPlaying
	{
		get
		{
			return isPlaying;
		}
	}

	void loadPlot(int id)
	{
		string name = NAME_PREFIX + id;
		// For id 5 this loads "Plot/Plot_5", and the result arrives in LoadPlotComplite.
		ResourceManager.Instance.LoadAsync(RESOURCE_PATH + "/" + name, name, LoadPlotComplite);
	}

	void LoadPlotComplite(UnityEngine.Object obj)
	{
		if (this == null || obj == null)
		{
			ClosePlot();
			return;
		}

		GameObject item = Object.Instantiate(obj) as GameObject;
		if (item != null)
		{
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;

			plot = item.GetComponent<Plot>();
		}
		else
		{
			ClosePlot();
		}
	}

	void closePlot(float delay)
	{
		if (setVisibleCallback != null)
		{
			setVisibleCallback(true);
		}
		if (plot != null)
		{
			plot.destroy(null);
			Object.DestroyObject(plot.gameObject, 0);
		}
		// Cancels a pending loadPlotDelay, so a plot closed during its fade-in never starts
		// loading.
		MyTimer.Remove(delayEvent);
		MyTimer.SetTimeout(delay, delegate (System.Object param)
		{
			// IsPlaying stays true until the delay has passed.
			isPlaying = false;
		}, null);
		MyTimer.SetTimeout(delay, Util.ConstructOneObjectCallback(backCallback), null);
		plot = null;
		setVisibleCallback = null;
		backCallback = null;
		curPlotId = 0;
		delayEvent = null;
		// Restores the music captured when loading began, once; nothing is played when no music
		// was captured.
		if (!string.IsNullOrEmpty(lastBGM_Name))
		{
			MusicManager.Instance.PlayBGM(lastBGM_Name, lastLoop);
		}
		lastBGM_Name = string.Empty;
	}

	void loadPlotDelay(System.Object param)
	{
		if (setVisibleCallback != null)
		{
			setVisibleCallback(false);
		}
		loadPlot(curPlotId);
		// Saved before stopping so that closePlot can resume the same track and loop mode.
		lastBGM_Name = MusicManager.Instance.lastBGM_Name;
		lastLoop = MusicManager.Instance.lastLoop;
		MusicManager.Instance.StopBGM(lastBGM_Name);
	}

	//------------------------------------
	//播放剧情动画plotId（剧情动画模块）
	//------------------------------------
	public void OpenPlot(int plotId, ePanelType lastPanelType, SetVisibleCallback setVisibleCallback = null, NoParamCallback backCallback = null, float delay = 1.0f)
	{
		if (UIManager.Instance.GetPanelActive(ePanelType.BattlePanel))
		{
			BattlePanel battlepanel = UIManager.Instance.GetPanel(ePanelType.BattlePanel) as BattlePanel;
			UIMessage message = Util.getChildren(battlepanel.gameObject, "Message", 0).GetComponent<UIMessage>();
			message.CloseChat();
		}

		// Must run before the new callbacks are stored, because closePlot clears them.
		closePlot(0);

		this.setVisibleCallback = setVisibleCallback;
		this.backCallback = backCallback;
		curPlotId = plotId;

		// closePlot is passed to the panel as its close callback.
		ShieldingPanel panel = ShieldingPanel.OpenPanel(lastPanelType, new ShieldingPanel.CloseCallback(closePlot));
		panel.FadeTo(0, 0, 0);
		// Fades in over the same delay that the timer below waits before loading starts.
		panel.FadeTo(1, delay, 0);
		isPlaying = true;

		delayEvent = MyTimer.SetTimeout(delay, new OneParamCallback<object>(loadPlotDelay), null);
	}

	public void ClosePlot(float delay = 0)
	{
		ShieldingPanel panel = UIManager.Instance.GetPanel(ePanelType.ShieldingPanel) as ShieldingPanel;
		// When the panel exists, closing goes through its delayClose; otherwise the state is torn
		// down directly.
		if (panel != null)
		{
			panel.delayClose(delay);
		}
		else
		{
			closePlot(delay);
		}
	}
}
