/*
 * Runs a turntable lottery activity panel. Static parsers and the personal-info message fill
 * per-level tables (slot rewards, effect and barrage flags, rank-threshold end rewards, pool
 * ratios and spin prices), and static server handlers reach the single live panel through
 * m_Instance. A spin click checks gems, sends a raffle request, blocks input with forbid and
 * starts the wheel, with a 50-second fallback stop; the reply stops the wheel or calls OnStop
 * directly. OnStop requests pool, personal info and ranking, and the filled ranking list triggers
 * the reward pop-up. Closing a pop-up either steps through a ten-spin sequence or unblocks input.
 */
using rpc;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class ActivityRotor : Activity
{
	public UIButton close;

	public GameObject itemPrefab;

	public GameObject effectPrefab;

	public TurntableAim turntableAim;

	public UIButton one;

	public UILabel oneLabel;

	public UIButton ten;

	public UILabel tenLabel;

	public UIButton otherEndAward;

	public UILabel awardPool;

	public UILabel myRank;

	public UILabel myScore;

	public UILabel nextRank;

	public Transform[] rewardRoots;

	public Transform[] myEndRewardRoots;

	public Transform[] otherEndRewardRoots;

	public GameObject endRewardPrefab;

	public GameObject forbid;

	public GameObject next;

	private UILabel m_StartTime;

	private UILabel m_EndTime;

	/// <summary>
	/// Level key into every static table. Awake resets it to -1, so the next personal-info message
	/// always rebuilds the wheel.
	/// </summary>
	private static int m_Level = -1;

	/// <summary>
	/// Per level, 16 slot strings: "A" or "B" for pool slots, otherwise "typeId,id,num".
	/// </summary>
	private static Dictionary<int, List<string>> m_Rewards = new Dictionary<int, List<string>>();

	private static Dictionary<int, List<bool>> m_ShowEffect = new Dictionary<int, List<bool>>();

	private static Dictionary<int, List<bool>> m_ShowBarrage = new Dictionary<int, List<bool>>();

	/// <summary>
	/// Per level, rank threshold to end rewards. GetAwardKey, K and the tier loop walk Keys in
	/// enumeration order and treat it as ascending, so thresholds must be added in ascending order.
	/// </summary>
	private static Dictionary<int, Dictionary<int, RewardData.Reward[]>> m_EndRewards = new Dictionary<int, Dictionary<int, RewardData.Reward[]>>();

	/// <summary>
	/// Fraction of the award pool for "A" slots; shown as a percentage on the wheel and multiplied
	/// by m_AwardPool in ShowReward.
	/// </summary>
	private static Dictionary<int, float> m_King1Ratio = new Dictionary<int, float>();

	private static Dictionary<int, float> m_King2Ratio = new Dictionary<int, float>();

	private static Dictionary<int, int> m_RaffleOneGem = new Dictionary<int, int>();

	/// <summary>
	/// Ten-spin price. Values from ParseConfig are already multiplied by ten; values from the info
	/// message are stored as received.
	/// </summary>
	private static Dictionary<int, int> m_RaffleTenGem = new Dictionary<int, int>();

	private GameObject m_Core;

	/// <summary>
	/// Gate for OnStop. It is set by a successful raffle reply and cleared on no-money and between
	/// ten-spin pop-ups, so intermediate wheel stops send no requests.
	/// </summary>
	private bool m_NeedUpdateInfo;

	/// <summary>
	/// Set in Awake; static handlers return early while it is null or destroyed, because they use
	/// Unity's object truth test.
	/// </summary>
	private static ActivityRotor m_Instance;

	/// <summary>
	/// Pool value until the first pool message arrives; it is sent with each raffle request and
	/// used for pool-slot amounts.
	/// </summary>
	private int m_AwardPool = 2000;

	private List<GameObject> m_Effects = new List<GameObject>();

	private UIItemActivity m_CurrUIItemActivity;

	/// <summary>
	/// Index 0..9 into m_RaffleTen.awards for the pop-up now shown.
	/// </summary>
	private int m_CurrRaffleTimes;

	/// <summary>
	/// Set by OnStop so the following info message hides slot effects while reward pop-ups run.
	/// </summary>
	private static bool m_Stoped = false;

	/// <summary>
	/// Only the player's own rotor barrages, waiting to be shown alongside a matching reward
	/// pop-up.
	/// </summary>
	private static List<S2C_SendText> m_Barrages = new List<S2C_SendText>();

	/// <summary>
	/// Only the non-null one of this and m_RaffleTen tells OnFilledRank and OnRewardClose which
	/// spin kind is in progress.
	/// </summary>
	private S2C_ActivityRotorRaffleOne m_RaffleOne;

	private S2C_ActivityRotorRaffleTen m_RaffleTen;

	/// <summary>
	/// Rebuilds the three slot tables from tab-separated text. Levels absent from the text are
	/// dropped, because all three tables are cleared first.
	/// </summary>
	public static void ParseAwardConfig(string tData)
	{
		string[] rows = tData.Split(new char[]
		{
			'\n'
		});
		if (rows.Length <= 0)
		{
			return;
		}
		ActivityRotor.m_Rewards.Clear();
		ActivityRotor.m_ShowBarrage.Clear();
		ActivityRotor.m_ShowEffect.Clear();
		List<string> rewards = null;
		List<bool> showBarrage = null;
		List<bool> showEffect = null;
		// Starting at 1 skips the header row. The test on rows.Length - 1 drops the final piece,
		// which is empty when the text ends with a newline.
		for (int i = 1; i != rows.Length; i++)
		{
			if (i != rows.Length - 1)
			{
				string[] columns = rows[i].Split(new char[]
				{
					'\t'
				});
				int column = 0;
				// Columns are: level key, two ignored columns, reward string, barrage flag, effect
				// flag. Rows for one level must be contiguous, because rewards, showBarrage and
				// showEffect are only reassigned when a new key first appears.
				int key = int.Parse(columns[column++]);
				column++;
				column++;
				if (!ActivityRotor.m_Rewards.ContainsKey(key))
				{
					rewards = new List<string>();
					showBarrage = new List<bool>();
					showEffect = new List<bool>();
					ActivityRotor.m_Rewards.Add(key, rewards);
					ActivityRotor.m_ShowBarrage.Add(key, showBarrage);
					ActivityRotor.m_ShowEffect.Add(key, showEffect);
				}
				rewards.Add(columns[column++]);
				int barrage = 0;
				// Any nonzero integer enables the barrage. Text that is not a number counts as
				// off.
				if (int.TryParse(columns[column++], out barrage))
				{
					showBarrage.Add(barrage != 0);
				}
				else
				{
					showBarrage.Add(false);
				}
				int effect = 0;
				// Unlike the barrage flag, only exactly 1 enables the effect; 2 gives false.
				if (int.TryParse(columns[column++], out effect))
				{
					showEffect.Add(effect == 1);
				}
				else
				{
					showEffect.Add(false);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds m_EndRewards. Columns are: level, an ignored column, rank threshold, reward list.
	/// Rows of one level must be contiguous, as in ParseAwardConfig.
	/// </summary>
	public static void ParseEndAwardConfig(string tData)
	{
		string[] rows = tData.Split(new char[]
		{
			'\n'
		});
		if (rows.Length <= 0)
		{
			return;
		}
		ActivityRotor.m_EndRewards.Clear();
		Dictionary<int, RewardData.Reward[]> levelRewards = null;
		for (int i = 1; i != rows.Length; i++)
		{
			if (i != rows.Length - 1)
			{
				string[] columns = rows[i].Split(new char[]
				{
					'\t'
				});
				int column = 0;
				int key = int.Parse(columns[column++]);
				if (!ActivityRotor.m_EndRewards.ContainsKey(key))
				{
					levelRewards = new Dictionary<int, RewardData.Reward[]>();
					ActivityRotor.m_EndRewards.Add(key, levelRewards);
				}
				column++;
				int rank = int.Parse(columns[column++]);
				// A repeated rank within one level keeps its first row, because AddEndRewards
				// skips existing keys.
				ActivityRotor.AddEndRewards(levelRewards, rank, columns[column++]);
			}
		}
	}

	/// <summary>
	/// Unlike the other parsers, it clears nothing. It overwrites per key through the indexer, so
	/// levels missing from new text keep their old ratios and prices.
	/// </summary>
	public static void ParseConfig(string tData)
	{
		string[] rows = tData.Split(new char[]
		{
			'\n'
		});
		if (rows.Length <= 0)
		{
			return;
		}
		for (int i = 1; i != rows.Length; i++)
		{
			if (i != rows.Length - 1)
			{
				string[] columns = rows[i].Split(new char[]
				{
					'\t'
				});
				int column = 0;
				int key = int.Parse(columns[column++]);
				ActivityRotor.m_King1Ratio[key] = float.Parse(columns[column++], CultureInfo.InvariantCulture);
				ActivityRotor.m_King2Ratio[key] = float.Parse(columns[column++], CultureInfo.InvariantCulture);
				ActivityRotor.m_RaffleOneGem[key] = int.Parse(columns[column++]);
				// Stores the whole ten-spin price. For example, a per-spin column of 30 is stored
				// as 300.
				ActivityRotor.m_RaffleTenGem[key] = int.Parse(columns[column++]) * 10;
			}
		}
	}

	/// <summary>
	/// A one-spin reply. On success the wheel is told to stop at the awarded slot; the ranking and
	/// reward pop-up follow through OnStop.
	/// </summary>
	public static void OnActivityRotorRaffleOne(object o)
	{
		if (!ActivityRotor.m_Instance)
		{
			return;
		}
		ActivityRotor.m_Instance.m_RaffleOne = (o as S2C_ActivityRotorRaffleOne);
		// On ERT_End the spin is stopped and the input blocker lifted. On ERT_NoMoney the same is
		// done and the shop prompt is shown.
		if (ActivityRotor.m_Instance.m_RaffleOne.tips == EmActivityRotorTips.ERT_End)
		{
			MsgPopPanel.PopMsg(1820219, new object[0]);
			ActivityRotor.m_Instance.turntableAim.StopImmediately();
			ActivityRotor.m_Instance.forbid.SetActive(false);
			return;
		}
		if (ActivityRotor.m_Instance.m_RaffleOne.tips == EmActivityRotorTips.ERT_NoMoney)
		{
			ActivityRotor.m_Instance.m_NeedUpdateInfo = false;
			ActivityRotor.m_Instance.turntableAim.StopImmediately();
			ActivityRotor.m_Instance.forbid.SetActive(false);
			ActivityRotor.m_Instance.CancelInvoke("TurntableAimStopImmediately");
			OneParamCallback<string> gotoCB = new OneParamCallback<string>(MsgBox.Null);
			OneParamCallback<string> yesCB = (string p) => (UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel).ShowSub(Goods.SubShopType.Gem, 1);
			MsgBox.Show(Language.Lang(1570925, new object[0]), gotoCB, yesCB);
			return;
		}
		// A nonzero task value 7 means the spin was paid. The label switches to the paid price and
		// OnModified updates the new icon and task flag.
		if (AccountTaskValue.GetInstance().GetTaskValue(7, 0) > 0)
		{
			ActivityRotor.m_Instance.oneLabel.text = Language.Lang(1571203, new object[]
			{
				ActivityRotor.m_RaffleOneGem[ActivityRotor.m_Level]
			});
			ActivityRotor.m_Instance.OnModified(ActivityRotor.m_Instance.m_CurrUIItemActivity);
		}
		// The award is a slot index 0..15, matching turntableAim.trans built in
		// OnActivityRotorMyInfo.
		ActivityRotor.m_Instance.turntableAim.StopAt(ActivityRotor.m_Instance.m_RaffleOne.award);
		ActivityRotor.m_Instance.m_NeedUpdateInfo = true;
		// Cancels the 50-second fallback stop scheduled by OnRaffleOne.
		ActivityRotor.m_Instance.CancelInvoke("TurntableAimStopImmediately");
	}

	/// <summary>
	/// A ten-spin reply. The wheel is not steered here. OnStop is called at once, OnFilledRank then
	/// shows awards[0], and OnRewardClose steps through the rest.
	/// </summary>
	public static void OnActivityRotorRaffleTen(object o)
	{
		if (!ActivityRotor.m_Instance)
		{
			return;
		}
		ActivityRotor.m_Instance.m_RaffleTen = (o as S2C_ActivityRotorRaffleTen);
		if (ActivityRotor.m_Instance.m_RaffleTen.tips == EmActivityRotorTips.ERT_End)
		{
			MsgPopPanel.PopMsg(1820219, new object[0]);
			ActivityRotor.m_Instance.turntableAim.StopImmediately();
			ActivityRotor.m_Instance.forbid.SetActive(false);
			return;
		}
		if (ActivityRotor.m_Instance.m_RaffleTen.tips == EmActivityRotorTips.ERT_NoMoney)
		{
			ActivityRotor.m_Instance.m_NeedUpdateInfo = false;
			ActivityRotor.m_Instance.turntableAim.StopImmediately();
			ActivityRotor.m_Instance.forbid.SetActive(false);
			ActivityRotor.m_Instance.CancelInvoke("TurntableAimStopImmediately");
			OneParamCallback<string> gotoCB = new OneParamCallback<string>(MsgBox.Null);
			OneParamCallback<string> yesCB = (string p) => (UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel).ShowSub(Goods.SubShopType.Gem, 1);
			MsgBox.Show(Language.Lang(1570925, new object[0]), gotoCB, yesCB);
			return;
		}
		// Restarts the pop-up index so OnFilledRank shows awards[0] first.
		ActivityRotor.m_Instance.m_CurrRaffleTimes = 0;
		ActivityRotor.m_Instance.m_NeedUpdateInfo = true;
		ActivityRotor.m_Instance.OnStop();
		ActivityRotor.m_Instance.CancelInvoke("TurntableAimStopImmediately");
	}

	/// <summary>
	/// Updates the pool value and label. Later raffle requests and pool-slot pop-ups use the new
	/// value.
	/// </summary>
	public static void OnActivityRotorAwardPool(object o)
	{
		if (!ActivityRotor.m_Instance)
		{
			return;
		}
		S2C_ActivityRotorAwardPool poolInfo = o as S2C_ActivityRotorAwardPool;
		ActivityRotor.m_Instance.m_AwardPool = poolInfo.awardPool;
		ActivityRotor.m_Instance.awardPool.text = poolInfo.awardPool.ToString();
	}

	/// <summary>
	/// Applies the player's level, rank and score. It rebuilds the wheel when the level changes,
	/// then shows the player's end reward and the next rank goal.
	/// </summary>
	public static void OnActivityRotorMyInfo(object o)
	{
		if (!ActivityRotor.m_Instance)
		{
			return;
		}
		S2C_ActivityRotorMyInfo info = o as S2C_ActivityRotorMyInfo;
		// Level -1 means the message carries its own tables. Any earlier -1 entries are replaced
		// with its lists and values.
		if (info.myLevel == -1)
		{
			if (ActivityRotor.m_Rewards.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_Rewards.Remove(info.myLevel);
			}
			if (ActivityRotor.m_ShowEffect.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_ShowEffect.Remove(info.myLevel);
			}
			if (ActivityRotor.m_ShowBarrage.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_ShowBarrage.Remove(info.myLevel);
			}
			if (ActivityRotor.m_EndRewards.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_EndRewards.Remove(info.myLevel);
			}
			if (ActivityRotor.m_King1Ratio.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_King1Ratio.Remove(info.myLevel);
			}
			if (ActivityRotor.m_King2Ratio.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_King2Ratio.Remove(info.myLevel);
			}
			if (ActivityRotor.m_RaffleOneGem.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_RaffleOneGem.Remove(info.myLevel);
			}
			if (ActivityRotor.m_RaffleTenGem.ContainsKey(info.myLevel))
			{
				ActivityRotor.m_RaffleTenGem.Remove(info.myLevel);
			}
			ActivityRotor.m_Rewards.Add(info.myLevel, info.reward);
			ActivityRotor.m_ShowEffect.Add(info.myLevel, info.showEffect);
			ActivityRotor.m_ShowBarrage.Add(info.myLevel, info.showBarrage);
			int count = info.endRewardRank.Count;
			Dictionary<int, RewardData.Reward[]> levelRewards = new Dictionary<int, RewardData.Reward[]>();
			for (int i = 0; i < count; i++)
			{
				// endRewardRank and endReward are parallel lists; entry i gives a threshold and
				// its ';'-separated reward string.
				ActivityRotor.AddEndRewards(levelRewards, info.endRewardRank[i], info.endReward[i]);
			}
			ActivityRotor.m_EndRewards.Add(info.myLevel, levelRewards);
			ActivityRotor.m_King1Ratio.Add(info.myLevel, info.king1Ratio);
			ActivityRotor.m_King2Ratio.Add(info.myLevel, info.king2Ratio);
			ActivityRotor.m_RaffleOneGem.Add(info.myLevel, info.raffleOneGem);
			ActivityRotor.m_RaffleTenGem.Add(info.myLevel, info.raffleTenGem);
		}
		// Level -1 always rebuilds, since its tables may have changed even when the key has not.
		if (info.myLevel == -1 || ActivityRotor.m_Level != info.myLevel)
		{
			ActivityRotor.m_Level = info.myLevel;
			Transform[] roots = ActivityRotor.m_Instance.rewardRoots;
			for (int j = 0; j < roots.Length; j++)
			{
				Transform root = roots[j];
				foreach (Transform child in root)
				{
					// Destroy is deferred until the end of the frame, so old slots and the new
					// ones coexist briefly under each root.
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
			// The effect objects were children of the roots destroyed above, so only the list
			// needs clearing.
			ActivityRotor.m_Instance.m_Effects.Clear();
			// The wheel has exactly 16 slots. rewardRoots, the reward list and the effect list for
			// the level must each hold at least 16 entries.
			ActivityRotor.m_Instance.turntableAim.trans = new Transform[16];
			for (int k = 0; k < 16; k++)
			{
				RewardData slot = NGUITools.AddChild(ActivityRotor.m_Instance.rewardRoots[k].gameObject, ActivityRotor.m_Instance.itemPrefab).GetComponent<RewardData>();
				if (ActivityRotor.m_ShowEffect[ActivityRotor.m_Level][k])
				{
					GameObject effect = NGUITools.AddChild(ActivityRotor.m_Instance.rewardRoots[k].gameObject, ActivityRotor.m_Instance.effectPrefab);
					effect.SetActive(true);
					ActivityRotor.m_Instance.m_Effects.Add(effect);
				}
				if (ActivityRotor.m_Rewards[ActivityRotor.m_Level][k].Equals("A"))
				{
					slot.SetCurrencyData(CurrencyType.CT_Gem);
					// The ratio is formatted as a whole percentage; for example, 0.25 shows as X25
					// % in the invariant culture.
					slot.Num.text = "X" + string.Format("{0:P0}", ActivityRotor.m_King1Ratio[ActivityRotor.m_Level]);
				}
				else if (ActivityRotor.m_Rewards[ActivityRotor.m_Level][k].Equals("B"))
				{
					slot.SetCurrencyData(CurrencyType.CT_Gem);
					slot.Num.text = "X" + string.Format("{0:P0}", ActivityRotor.m_King2Ratio[ActivityRotor.m_Level]);
				}
				else
				{
					string[] parts = ActivityRotor.m_Rewards[ActivityRotor.m_Level][k].Split(new char[]
					{
						','
					});
					// Example: "3,1001,5" gives typeId 3, id 1001 and num 5.
					RewardData.Reward data = default(RewardData.Reward);
					data.typeId = int.Parse(parts[0]);
					data.id = int.Parse(parts[1]);
					data.num = int.Parse(parts[2]);
					slot.SetData(data);
				}
				// Slot k's Mask child goes into turntableAim.trans[k], so a server award index
				// maps to the same rewardRoots entry.
				ActivityRotor.m_Instance.turntableAim.trans[k] = slot.transform.Find("Mask");
			}
			if (AccountTaskValue.GetInstance().GetTaskValue(7, 0) != 0)
			{
				ActivityRotor.m_Instance.oneLabel.text = Language.Lang(1571203, new object[]
				{
					ActivityRotor.m_RaffleOneGem[ActivityRotor.m_Level]
				});
				ActivityRotor.m_Instance.oneLabel.gameObject.SetActive(true);
			}
			ActivityRotor.m_Instance.tenLabel.text = Language.Lang(1571202, new object[]
			{
				ActivityRotor.m_RaffleTenGem[ActivityRotor.m_Level]
			});
			// Awake hides both price labels; they become visible only here, after the wheel
			// exists.
			ActivityRotor.m_Instance.tenLabel.gameObject.SetActive(true);
		}
		// The first info after a spin hides slot effects. OnRewardClose turns them back on once
		// the last pop-up closes.
		if (ActivityRotor.m_Stoped)
		{
			ActivityRotor.m_Stoped = false;
			ActivityRotor.m_Instance.SetEffectsActive(false);
		}
		if (info.myRank < 0)
		{
			// A negative rank means unranked. int.MaxValue makes the tier loop count every
			// threshold, so the else branch below is taken.
			info.myRank = int.MaxValue;
			ActivityRotor.m_Instance.myRank.text = "---";
		}
		else
		{
			// The server rank is 0-based, so it is displayed plus one.
			ActivityRotor.m_Instance.myRank.text = (info.myRank + 1).ToString();
		}
		ActivityRotor.m_Instance.myScore.text = info.myScore.ToString();
		int tier = 0;
		// tier counts the thresholds strictly below the 0-based rank. With keys 0,2,9 and rank 5,
		// tier is 2, so the tier key is 9 and the next goal is shown as 3 (key 2 + 1).
		foreach (int current in ActivityRotor.m_EndRewards[ActivityRotor.m_Level].Keys)
		{
			if (current >= info.myRank)
			{
				break;
			}
			tier++;
		}
		foreach (Transform trans in ActivityRotor.m_Instance.myEndRewardRoots)
		{
			// Clears the previous rewards first, because each info message adds a fresh set.
			MyTools.ClearItems(trans);
		}
		ActivityRotor.m_Instance.next.SetActive(true);
		// The threshold of the player's tier. It equals int.MaxValue when tier equals the key
		// count, but it is only used inside the branch below.
		int key = ActivityRotor.K(tier);
		Dictionary<int, RewardData.Reward[]>.KeyCollection keys = ActivityRotor.m_EndRewards[ActivityRotor.m_Level].Keys;
		if (tier < keys.Count)
		{
			// myEndRewardRoots has 3 roots, so a tier with more than 3 rewards would index past
			// the end. Earlier children are cleared above before these are added.
			for (int i = 0; i < ActivityRotor.m_EndRewards[ActivityRotor.m_Level][key].Length; i++)
			{
				RewardData endReward = NGUITools.AddChild(ActivityRotor.m_Instance.myEndRewardRoots[i].gameObject, ActivityRotor.m_Instance.endRewardPrefab).GetComponent<RewardData>();
				endReward.SetData(ActivityRotor.m_EndRewards[ActivityRotor.m_Level][key][i]);
				endReward.gameObject.SetActive(true);
			}
			if (tier > 0)
			{
				int goal = ActivityRotor.K(tier - 1) + 1;
				ActivityRotor.m_Instance.nextRank.text = goal.ToString();
			}
			else
			{
				// tier is 0 in the top tier, so there is no better tier to point to.
				ActivityRotor.m_Instance.next.SetActive(false);
			}
		}
		else
		{
			keys = ActivityRotor.m_EndRewards[ActivityRotor.m_Level].Keys;
			// The player is below every threshold, so the goal is the last threshold plus one.
			// With keys 0,2,9 this shows 10, and next stays visible.
			int goal = ActivityRotor.K(keys.Count - 1) + 1;
			ActivityRotor.m_Instance.nextRank.text = goal.ToString();
		}
	}

	/// <summary>
	/// Only rotor-tab messages are handled. The player's own messages are queued for ShowReward;
	/// those of others are shown after a random 1-5 second delay.
	/// </summary>
	public static void OnBarrageMsg(S2C_SendText msg)
	{
		if (msg.tab != SendTextTabType.STTT_Rotor)
		{
			return;
		}
		if (msg.account_id == Account.instance.mAccountGUID)
		{
			// An own barrage is dropped, not queued, while no panel exists.
			if (!ActivityRotor.m_Instance)
			{
				return;
			}
			ActivityRotor.m_Barrages.Add(msg);
		}
		else
		{
			MyTimer.SetTimeout(UnityEngine.Random.Range(1f, 5f), delegate(object o)
			{
				ActivityRotor.ShowBarrage(msg);
			}, null);
		}
	}

	/// <summary>
	/// Wires the buttons, hides the templates and blocker, and sets the price labels from level 1
	/// before the player's level is known. ParseConfig must have filled key 1 first.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		ActivityData activityData = ActivityManager.Instance.GetActivityData(ActivityType.RotorGame);
		this.m_Core = base.transform.Find("Core").gameObject;
		UIButton openCore = base.transform.FindComponent<UIButton>("BG/OpenCore");
		EventDelegate.Set(openCore.onClick, new EventDelegate.Callback(this.OnOpenCore));
		EventDelegate.Set(this.close.onClick, new EventDelegate.Callback(this.OnCloseCore));
		EventDelegate.Set(this.one.onClick, new EventDelegate.Callback(this.OnRaffleOne));
		EventDelegate.Set(this.ten.onClick, new EventDelegate.Callback(this.OnRaffleTen));
		this.endRewardPrefab.SetActive(false);
		this.forbid.SetActive(false);
		this.itemPrefab.SetActive(false);
		this.effectPrefab.SetActive(false);
		int taskValue = AccountTaskValue.GetInstance().GetTaskValue(7, 0);
		// Task value 7 is zero, so OnRaffleOne charges no gems. The label gets different text and
		// the activity flag at id + 1 is set to 0.
		if (taskValue == 0)
		{
			this.oneLabel.text = Language.Lang(1570581, new object[0]);
			AccountTaskValue.GetInstance().SetTaskValue((int)eTaskValueGroup.LTG_Activity, activityData.id + 1, 0, true);
		}
		else
		{
			this.oneLabel.text = Language.Lang(1571203, new object[]
			{
				ActivityRotor.m_RaffleOneGem[1]
			});
			this.oneLabel.gameObject.SetActive(false);
		}
		this.tenLabel.text = Language.Lang(1571202, new object[]
		{
			ActivityRotor.m_RaffleTenGem[1]
		});
		this.tenLabel.gameObject.SetActive(false);
		// Forces the next info message to rebuild the wheel, even if the static level survived an
		// earlier panel instance.
		ActivityRotor.m_Level = -1;
		ActivityRotor.m_Instance = this;
	}

	protected override int GetActivityId()
	{
		return 10;
	}

	/// <summary>
	/// Each subscription made here is removed in OnDisable. The award pool is polled every 30
	/// seconds, and the info request builds the wheel once its reply arrives.
	/// </summary>
	protected override void OnEnable()
	{
		base.OnEnable();
		// Turned back on in OnDisable.
		RewardPopManager.Instance.ShowPartnerWithPartnerShowManager = false;
		this.ResetData();
		ActivityRotorRankCell.showEndAward += new Action<int>(this.ShowOtherEndAward);
		RewardPopPanel.close += new Action(this.OnRewardClose);
		ActivityRotorRank.filledRank += new Action<List<GameObject>>(this.OnFilledRank);
		this.turntableAim.stop += new Action(this.OnStop);
		base.InvokeRepeating("GetAwardPool", 0f, 30f);
		this.GetMyInfo();
	}

	/// <summary>
	/// Copies task value 7 into the activity flag at id + 1: nonzero stores 1 and hides the new
	/// icon, zero stores 0 and shows it.
	/// </summary>
	protected override void OnModified(UIItemActivity data)
	{
		this.m_CurrUIItemActivity = data;
		ActivityData activityData = ActivityManager.Instance.GetActivityData(ActivityType.RotorGame);
		if (data.id == activityData.id)
		{
			if (AccountTaskValue.GetInstance().GetTaskValue(7, 0) != 0)
			{
				data.ShowNewIcon(false);
				AccountTaskValue.GetInstance().SetTaskValue((int)eTaskValueGroup.LTG_Activity, activityData.id + 1, 1, true);
			}
			else
			{
				data.ShowNewIcon(true);
				AccountTaskValue.GetInstance().SetTaskValue((int)eTaskValueGroup.LTG_Activity, activityData.id + 1, 0, true);
			}
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		RewardPopManager.Instance.ShowPartnerWithPartnerShowManager = true;
		ActivityRotorRankCell.showEndAward -= new Action<int>(this.ShowOtherEndAward);
		RewardPopPanel.close -= new Action(this.OnRewardClose);
		ActivityRotorRank.filledRank -= new Action<List<GameObject>>(this.OnFilledRank);
		this.turntableAim.stop -= new Action(this.OnStop);
		base.CancelInvoke("GetAwardPool");
	}

	/// <summary>
	/// Unity editor Reset hook that fills the serialized fields from fixed hierarchy paths. It
	/// expects 16 wheel roots named 0..15 and 3 roots each for own and other end rewards.
	/// </summary>
	private void Reset()
	{
		this.close = base.transform.FindComponent<UIButton>("Core/Close");
		this.itemPrefab = base.transform.Find("Core/Left/Rotor/ItemPrefab").gameObject;
		this.effectPrefab = base.transform.Find("Core/Left/Rotor/EffectPrefab").gameObject;
		this.turntableAim = base.transform.FindComponent<TurntableAim>("Core/Left/Rotor");
		this.one = base.transform.FindComponent<UIButton>("Core/Left/OneBtn");
		this.oneLabel = base.transform.FindComponent<UILabel>("Core/Left/OneBtn/Label");
		this.ten = base.transform.FindComponent<UIButton>("Core/Left/TenBtn");
		this.tenLabel = base.transform.FindComponent<UILabel>("Core/Left/TenBtn/Label");
		this.forbid = base.transform.Find("Forbid").gameObject;
		this.rewardRoots = new Transform[16];
		for (int i = 0; i < this.rewardRoots.Length; i++)
		{
			this.rewardRoots[i] = base.transform.Find("Core/Left/Rotor/" + i);
		}
		this.myRank = base.transform.FindComponent<UILabel>("Core/Right/MyInfo/Rank");
		this.myScore = base.transform.FindComponent<UILabel>("Core/Right/MyInfo/Score");
		this.myEndRewardRoots = new Transform[3];
		for (int j = 0; j < this.myEndRewardRoots.Length; j++)
		{
			this.myEndRewardRoots[j] = base.transform.Find("Core/Right/Award/" + j);
		}
		this.otherEndRewardRoots = new Transform[3];
		for (int k = 0; k < this.otherEndRewardRoots.Length; k++)
		{
			this.otherEndRewardRoots[k] = base.transform.Find("Panel/OtherEndAward/" + k);
		}
		this.endRewardPrefab = base.transform.Find("ItemPrefab").gameObject;
		this.nextRank = base.transform.FindComponent<UILabel>("Core/Right/Next/Rank");
		this.next = base.transform.Find("Core/Right/Next").gameObject;
		this.awardPool = base.transform.FindComponent<UILabel>("Core/Left/AwardPool");
		this.otherEndAward = base.transform.FindComponent<UIButton>("Panel/OtherEndAward");
		EventDelegate.Set(this.otherEndAward.onClick, new EventDelegate.Callback(this.CloseOtherEndAward));
	}

	/// <summary>
	/// The reply arrives in OnActivityRotorMyInfo.
	/// </summary>
	private void GetMyInfo()
	{
		C2S_ActivityRotorMyInfo msg_body = new C2S_ActivityRotorMyInfo();
		CydaVik.UnityNetWork.instance.SendRPC<C2S_ActivityRotorMyInfo>(msg_body);
	}

	/// <summary>
	/// The reply arrives in OnActivityRotorAwardPool.
	/// </summary>
	private void GetAwardPool()
	{
		C2S_ActivityRotorAwardPool msg_body = new C2S_ActivityRotorAwardPool();
		CydaVik.UnityNetWork.instance.SendRPC<C2S_ActivityRotorAwardPool>(msg_body);
	}

	/// <summary>
	/// Shows the end rewards for a rank raised by a ranking cell. GetAwardKey picks the first
	/// threshold at or above that rank. CloseOtherEndAward clears them again.
	/// </summary>
	private void ShowOtherEndAward(int rank)
	{
		int key = ActivityRotor.GetAwardKey(rank);
		for (int i = 0; i < ActivityRotor.m_EndRewards[ActivityRotor.m_Level][key].Length; i++)
		{
			RewardData endReward = NGUITools.AddChild(this.otherEndRewardRoots[i].gameObject, this.endRewardPrefab).GetComponent<RewardData>();
			endReward.SetData(ActivityRotor.m_EndRewards[ActivityRotor.m_Level][key][i]);
			endReward.gameObject.SetActive(true);
		}
		this.otherEndAward.gameObject.SetActive(true);
	}

	private void CloseOtherEndAward()
	{
		Transform[] roots = this.otherEndRewardRoots;
		for (int i = 0; i < roots.Length; i++)
		{
			Transform trans = roots[i];
			MyTools.ClearItems(trans);
		}
		this.otherEndAward.gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns the first threshold at or above rank, or int.MaxValue if none is. For example, with
	/// keys 0,2,9, rank 5 gives 9 and rank 2 gives 2.
	/// </summary>
	private static int GetAwardKey(int rank)
	{
		int result = int.MaxValue;
		foreach (int current in ActivityRotor.m_EndRewards[ActivityRotor.m_Level].Keys)
		{
			if (current >= rank)
			{
				result = current;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the key at position i in enumeration order, or int.MaxValue when i is out of range.
	/// For example, with keys 0,2,9, K(1) is 2.
	/// </summary>
	private static int K(int i)
	{
		int result = int.MaxValue;
		int index = 0;
		foreach (int current in ActivityRotor.m_EndRewards[ActivityRotor.m_Level].Keys)
		{
			if (index == i)
			{
				result = current;
				break;
			}
			index++;
		}
		return result;
	}

	/// <summary>
	/// Runs on every wheel stop and on a ten-spin reply. The gate keeps fallback stops, no-money
	/// stops and intermediate ten-spin stops from sending requests.
	/// </summary>
	private void OnStop()
	{
		if (!this.m_NeedUpdateInfo)
		{
			return;
		}
		this.GetAwardPool();
		this.GetMyInfo();
		C2S_ActivityRotorRank msg_body = new C2S_ActivityRotorRank();
		// Shows a loading layer while the ranking is requested. The filled list raises filledRank,
		// which continues in OnFilledRank.
		ShieldingPanel.ShowLoadingLayer(true);
		CydaVik.UnityNetWork.instance.SendRPC<C2S_ActivityRotorRank>(msg_body);
		ActivityRotor.m_Stoped = true;
	}

	private void OnFilledRank(List<GameObject> fillObjs)
	{
		// Matches the player's row by comparing displayed rank text, so an unranked "---" only
		// matches a cell showing the same text.
		GameObject go = fillObjs.Find(delegate(GameObject o)
		{
			ActivityRotorRankCell cell = o.GetComponent<ActivityRotorRankCell>();
			return cell.rankTxt.text.Equals(ActivityRotor.m_Instance.myRank.text);
		});
		if (go)
		{
			go.GetComponent<ActivityRotorRankCell>().mySelf.SetActive(true);
		}
		// A one-spin result takes precedence. Otherwise the ten-spin award at the current index is
		// shown, starting with index 0.
		if (this.m_RaffleOne != null)
		{
			this.ShowReward(this.m_RaffleOne.award);
			return;
		}
		if (this.m_RaffleTen != null)
		{
			S2C_ActivityRotorRaffleOne raffle = this.m_RaffleTen.awards[this.m_CurrRaffleTimes];
			this.ShowReward(raffle.award);
		}
	}

	/// <summary>
	/// For ten spins, OnFilledRank showed index 0 and each close here shows the next one. Closing
	/// index 9 raises the count to 10 and ends the sequence, giving ten pop-ups in all.
	/// </summary>
	private void OnRewardClose()
	{
		if (this.m_RaffleTen != null)
		{
			this.m_NeedUpdateInfo = false;
			this.m_CurrRaffleTimes++;
			if (this.m_CurrRaffleTimes >= 10)
			{
				this.SetEffectsActive(true);
				this.m_RaffleTen = null;
				this.forbid.SetActive(false);
				return;
			}
			S2C_ActivityRotorRaffleOne raffle = this.m_RaffleTen.awards[this.m_CurrRaffleTimes];
			// The next pop-up opens one frame later, after the closing panel has finished its own
			// close.
			UnityEngineExtension.StartWaitForEndOfFrame(this, delegate
			{
				this.ShowReward(raffle.award);
			});
			if (this.m_CurrRaffleTimes == 9)
			{
				// While the last pop-up opens, the wheel is snapped to the tenth award's slot.
				this.turntableAim.StopImmediately(this.m_RaffleTen.awards[9].award);
				return;
			}
		}
		else if (this.m_RaffleOne != null)
		{
			this.m_RaffleOne = null;
			this.forbid.SetActive(false);
			this.SetEffectsActive(true);
		}
	}

	/// <summary>
	/// Pops the reward for slot i of the current level. A queued own barrage is shown and consumed
	/// only when that slot's barrage flag is set.
	/// </summary>
	private void ShowReward(int i)
	{
		List<string> barrageMsgs = null;
		if (ActivityRotor.m_Barrages.Count != 0 && ActivityRotor.m_ShowBarrage[ActivityRotor.m_Level][i])
		{
			ActivityRotor.ShowBarrage(ActivityRotor.m_Barrages[0]);
			barrageMsgs = ActivityRotor.m_Barrages[0].msgs;
			ActivityRotor.m_Barrages.RemoveAt(0);
		}
		if (ActivityRotor.m_Rewards[ActivityRotor.m_Level][i].Equals("A"))
		{
			// Pool rewards take the gem amount from the barrage's first message; without a queued
			// barrage, the slot's share of the pool is shown.
			RewardPopManager.Instance.AddPopReward(2, 2, barrageMsgs != null ? int.Parse(barrageMsgs[0]) : (int)(this.m_AwardPool * ActivityRotor.m_King1Ratio[ActivityRotor.m_Level]));
		}
		else if (ActivityRotor.m_Rewards[ActivityRotor.m_Level][i].Equals("B"))
		{
			RewardPopManager.Instance.AddPopReward(2, 2, barrageMsgs != null ? int.Parse(barrageMsgs[0]) : (int)(this.m_AwardPool * ActivityRotor.m_King2Ratio[ActivityRotor.m_Level]));
		}
		else
		{
			string[] parts = ActivityRotor.m_Rewards[ActivityRotor.m_Level][i].Split(new char[]
			{
				','
			});
			int type = int.Parse(parts[0]);
			int id = int.Parse(parts[1]);
			int count = int.Parse(parts[2]);
			RewardPopManager.Instance.AddPopReward(type, id, count);
		}
		RewardPopManager.Instance.ShowPopReward();
	}

	private void TurntableAimStopImmediately()
	{
		this.turntableAim.StopImmediately();
	}

	/// <summary>
	/// Clears earlier spin state and checks the price. A zero task value 7 makes the spin free. It
	/// then sends the request, blocks input and schedules a 50-second fallback stop.
	/// </summary>
	private void OnRaffleOne()
	{
		this.ResetData();
		int price = ActivityRotor.m_RaffleOneGem[ActivityRotor.m_Level];
		if (AccountTaskValue.GetInstance().GetTaskValue(7, 0) == 0)
		{
			price = 0;
		}
		if (Account.instance.getCurrency(CurrencyType.CT_Gem) < price)
		{
			OneParamCallback<string> gotoCB = new OneParamCallback<string>(MsgBox.Null);
			OneParamCallback<string> yesCB = (string p) => (UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel).ShowSub(Goods.SubShopType.Gem, 1);
			MsgBox.Show(Language.Lang(1570925, new object[0]), gotoCB, yesCB);
			return;
		}
		C2S_ActivityRotorRaffleOne request = new C2S_ActivityRotorRaffleOne();
		request.awardPool = this.m_AwardPool;
		CydaVik.UnityNetWork.instance.SendRPC<C2S_ActivityRotorRaffleOne>(request);
		this.forbid.SetActive(true);
		this.turntableAim.Turn();
		base.Invoke("TurntableAimStopImmediately", 50f);
	}

	/// <summary>
	/// Unlike one spin, there is no free case, and the request is sent one second after the wheel
	/// starts turning.
	/// </summary>
	private void OnRaffleTen()
	{
		this.ResetData();
		int price = ActivityRotor.m_RaffleTenGem[ActivityRotor.m_Level];
		if (Account.instance.getCurrency(CurrencyType.CT_Gem) < price)
		{
			OneParamCallback<string> gotoCB = new OneParamCallback<string>(MsgBox.Null);
			OneParamCallback<string> yesCB = (string p) => (UIManager.Instance.ShowPanel(ePanelType.ShopPanel, 0f) as ShopPanel).ShowSub(Goods.SubShopType.Gem, 1);
			MsgBox.Show(Language.Lang(1570925, new object[0]), gotoCB, yesCB);
			return;
		}
		UnityEngineExtension.StartWaitForSeconds(this, 1f, delegate
		{
			C2S_ActivityRotorRaffleTen request = new C2S_ActivityRotorRaffleTen();
			request.awardPool = this.m_AwardPool;
			CydaVik.UnityNetWork.instance.SendRPC<C2S_ActivityRotorRaffleTen>(request);
		});
		this.forbid.SetActive(true);
		this.turntableAim.Turn();
		base.Invoke("TurntableAimStopImmediately", 50f);
	}

	private void OnOpenCore()
	{
		this.m_Core.SetActive(true);
	}

	private void OnCloseCore()
	{
		this.m_Core.SetActive(false);
	}

	private void SetEffectsActive(bool active)
	{
		List<GameObject>.Enumerator enumerator = this.m_Effects.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				GameObject current = enumerator.Current;
				current.SetActive(active);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
	}

	/// <summary>
	/// Drops queued barrages and both spin results, so a new spin never pops up rewards from an
	/// earlier one.
	/// </summary>
	private void ResetData()
	{
		ActivityRotor.m_Barrages.Clear();
		this.m_RaffleOne = null;
		this.m_RaffleTen = null;
	}

	private static void ShowBarrage(S2C_SendText msg)
	{
		string message = OnS2C_SendText.ToString(msg);
		BarrageManager.Instance.AddBarrageText(message, 1);
	}

	/// <summary>
	/// Parses a ';'-separated list of "typeId,id,num" entries into one array under rank. For
	/// example, "1,2,100;3,5,1" gives two rewards. An existing rank is left unchanged.
	/// </summary>
	private static void AddEndRewards(Dictionary<int, RewardData.Reward[]> endRewards, int rank, string raw)
	{
		if (endRewards.ContainsKey(rank))
		{
			return;
		}
		string[] entries = raw.Split(new char[]
		{
			';'
		});
		RewardData.Reward[] rewards = new RewardData.Reward[entries.Length];
		int count = 0;
		for (int i = 0; i < entries.Length; i++)
		{
			string entry = entries[i];
			string[] parts = entry.Split(new char[]
			{
				','
			});
			RewardData.Reward reward = default(RewardData.Reward);
			reward.typeId = int.Parse(parts[0]);
			reward.id = int.Parse(parts[1]);
			reward.num = int.Parse(parts[2]);
			rewards[count++] = reward;
		}
		endRewards.Add(rank, rewards);
	}
}
