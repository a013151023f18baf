/*
 * Shows the outcome of a dungeon battle or sweep. init casts the reward message, puts the main
 * role's rewards first, then fills up to five character slots with animated experience and
 * intimacy strips, and builds currency cells and item icons. The strip animations call
 * updateExpText and updateIntimacyText as they run, using ExpObject or IntimacyObject to carry the
 * label and values. Currency totals count up through MyTimer.Run and updateCurrencyCount. Open and
 * Close show or hide the object, switch the music, and set the scene controller's IsActorc flag.
 */
using UnityEngine;
using System.Collections.Generic;
using rpc;

public class BattleResultPanel : ViewPanel {
	public const string NAME = "BattleResultPanel";

	/// <summary>
	/// Battle shows the title 1570309 and only the Confirm button; Sweep shows the title 1571079
	/// with the Again, Next and Close buttons.
	/// </summary>
	public enum Type : int {
		Battle = 0,
		Sweep = 1
	}

	/// <summary>
	/// Sizes every per-slot array below; role rewards past the fifth kept entry are not shown.
	/// </summary>
	private const int CHARACTER_NUMBER = 5;
	/// <summary>
	/// Full pixel width of the experience and intimacy strips; each fill ratio is multiplied by it,
	/// e.g. half of the experience gives 73.
	/// </summary>
	private const int STRIP_WIDTH = 146;
	private const int STRIP_HEIGHT = 12;
	/// <summary>
	/// Horizontal spacing between currency cells (CURRENCY_SPACE) and between item icons
	/// (PROP_SPACE).
	/// </summary>
	private const int CURRENCY_SPACE = 180;
	private const int PROP_SPACE = 95;

	public GameObject currencyCell;
	public GameObject currencyArea;
	public BoxCollider currencyCollider;

	public UILabel propValue;
	public UILabel Title;

	public GameObject propArea;

	public GameObject BtnConfirm;
	public GameObject BtnAgain;
	public GameObject BtnNext;
	public GameObject BtnClose;

	/// <summary>
	/// These arrays are indexed by display slot, not by role index; slot 0 holds the main role when
	/// init found one.
	/// </summary>
	public GameObject[] characters = new GameObject[CHARACTER_NUMBER];
	public UITexture[] characterAvatars = new UITexture[CHARACTER_NUMBER];
	public UISprite[] characterQuality = new UISprite[CHARACTER_NUMBER];
	public UILabel[] characterNames = new UILabel[CHARACTER_NUMBER];
	public UILabel[] characterLevels = new UILabel[CHARACTER_NUMBER];
	public UILabel[] characterExpGrowths = new UILabel[CHARACTER_NUMBER];
	public UILabel[] characterExpValues = new UILabel[CHARACTER_NUMBER];
	public UISprite[] characterExpStrips = new UISprite[CHARACTER_NUMBER];
	public UILabel[] characterExpAnimation = new UILabel[CHARACTER_NUMBER];

	public UILabel[] characterFriendAnimation = new UILabel[CHARACTER_NUMBER];
	public UILabel[] characterFriendGrowth = new UILabel[CHARACTER_NUMBER];
	public UILabel[] characterFriendValues = new UILabel[CHARACTER_NUMBER];
	public UISprite[] characterFriendStrips = new UISprite[CHARACTER_NUMBER];
	/// <summary>
	/// When false, slots 1 to 4 hide their intimacy growth text and the parent object of the
	/// intimacy animation label.
	/// </summary>
	public bool ShowIntimacy = true;

	// 防止闭包引发的GC
	static OneParamCallback<object> pe = (object param) => {
		// Plays the level-up sound; it is scheduled 0.5 seconds into a level-up strip, when the
		// first half of the strip has filled.
		UIMusic.Instance.PlayUISound(eMusicType.BattleResultPanelLevelUp);
	};
	/// <summary>
	/// Stops the experience sound that each slot starts; it is scheduled one second later, matching
	/// playTime.
	/// </summary>
	static OneParamCallback<object> pg = (object param) => {
		UIMusic.Instance.StopUISound(eMusicType.ExpAnimationStart);
	};

	#region public interface
	/// <summary>
	/// Used only for Battle results. It calls Leave and then DoDungeonAction on the dungeon manager
	/// before closing this panel.
	/// </summary>
	public void onClickConfirm() {
		DungeonManager.instance.Leave();
		DungeonManager.instance.DoDungeonAction();
		UIManager.Instance.ClosePanel(ePanelType.BattleResultPanel);
	}

	public void onClick_Close() {
		UIManager.Instance.ClosePanel(ePanelType.BattleResultPanel);
	}

	/// <summary>
	/// The as-cast gives null when ChapterPanel is not available, and then only the close happens.
	/// The -1 arguments are passed unchanged.
	/// </summary>
	public void onClick_Again() {
		UIManager.Instance.ClosePanel(ePanelType.BattleResultPanel);
		ChapterPanel cp = (UIManager.Instance.GetPanel(ePanelType.ChapterPanel) as ChapterPanel);
		if (cp != null) {
			cp.SweepDungeon (-1, -1);
		}
	}

	public void onClick_Next() {
		UIManager.Instance.ClosePanel(ePanelType.BattleResultPanel);
		ChapterPanel cp = (UIManager.Instance.GetPanel(ePanelType.ChapterPanel) as ChapterPanel);
		if (cp != null) {
			cp.SweepNextDungeon();
		}
	}
		
	/// <summary>
	/// Stops both the win and the loss music before starting chapter_result. IsActorc stays false
	/// until Close sets it back to true.
	/// </summary>
	public override void Open() {
		base.Open ();
		if (!this.gameObject.activeSelf)
			this.gameObject.SetActive(true);

		MusicManager.Instance.StopBGM("win");
		MusicManager.Instance.StopBGM("loss");
		MusicManager.Instance.PlayBGM("chapter_result", false);

		Game2D.SceneController.instance.IsActorc = false;
	}

	public override void Close() {
		base.Close ();
		if (this.gameObject.activeSelf)
			this.gameObject.SetActive(false);

		Game2D.SceneController.instance.IsActorc = true;
	}
	#endregion

	/// <summary>
	/// info must be an s2c_player_dungeon_rewards_info; the direct cast throws for any other type.
	/// </summary>
	public void init(object info, BattleResultPanel.Type resultType = BattleResultPanel.Type.Battle)
	{
		bool isBattle = (resultType == BattleResultPanel.Type.Battle);
		Title.text = (isBattle) ? Language.Lang(1570309) : Language.Lang(1571079);

		BtnConfirm.SetActive(isBattle);
		BtnAgain.SetActive(!isBattle);
		BtnNext.SetActive(!isBattle);
		BtnClose.SetActive(!isBattle);

		rpc.s2c_player_dungeon_rewards_info msg = (rpc.s2c_player_dungeon_rewards_info)info;

		// Two passes put the main role first. For role indexes [3, 0, 5] with main index 0, the
		// list becomes [0, 3, 5]. containsMainRole tells updateRoleRewards that slot 0 is the main
		// role.
		List<rpc.RoleRewards> roleRewards = new List<rpc.RoleRewards>();
		bool containsMainRole = false;
		for (int i = 0; i < msg.role_rewards.Count; ++i) {
			if (msg.role_rewards[i].roleIdx == Account.instance.mPlayer.mMainRoleIndex) {
				roleRewards.Add(msg.role_rewards[i]);
				containsMainRole = true;
			}
		}

		for (int i = 0; i < msg.role_rewards.Count; ++i) {
			if (msg.role_rewards[i].roleIdx != Account.instance.mPlayer.mMainRoleIndex) {
				roleRewards.Add(msg.role_rewards[i]);
			}
		}
		updateRoleRewards(roleRewards, containsMainRole);

		updateObjectRewards(msg.player_rewards);

		// Item icons were just parented under propArea. It is hidden and then shown again 0.1
		// seconds later by the timer.
		propArea.SetActive(false);
		MyTimer.SetTimeout(base.gameObject, 0.1f, new OneParamCallback<object>(Util.ShowGameObject), propArea);
	}

	/// <summary>
	/// index is the strip segment being played. On a level-up (updateFlag true), segment 0 counts
	/// from lastExp to lastMaxExp and segment 1 counts from 0 to curExp. For example, lastExp 80
	/// with lastMaxExp 100 at 0.5 shows 90/100. Otherwise the label goes from lastExp to curExp
	/// over curMaxExp.
	/// </summary>
	private void updateExpText(int index, float timePercent, UnityEngine.Object param) {
		ExpObject obj = param as ExpObject;
		int exp = 0;
		int maxExp = 0;
		if (obj.updateFlag) {
			if (index == 0) {
				exp = (int)(obj.lastExp + (obj.lastMaxExp - obj.lastExp) * timePercent);
				maxExp = obj.lastMaxExp;
			}
			else {
				exp = (int)(obj.curExp * timePercent);
				maxExp = obj.curMaxExp;
			}
		}
		else {
			exp = (int)(obj.lastExp + (obj.curExp - obj.lastExp) * timePercent);
			maxExp = obj.curMaxExp;
		}
		obj.uilabel.text = exp + "/" + maxExp;
	}

	private void updateIntimacyText(int index, float timePercent, UnityEngine.Object param) {
		IntimacyObject obj = param as IntimacyObject;
		// The label goes from the old to the new intimacy, always over maxPetIntimacy.
		int Intimacy = (int)(obj.lastIntimacy + (obj.curIntimacy - obj.lastIntimacy) * timePercent);
		obj.uilabel.text = Intimacy + "/" + GlobalConfig.Instance.maxPetIntimacy;
	}

	/// <summary>
	/// Roles that getRoleByIdx cannot find are removed from the caller's list. i is then
	/// decremented, so the next entry moves into the same slot. Slots past the list's end are
	/// deactivated.
	/// </summary>
	public void updateRoleRewards(List<RoleRewards> role_rewards, bool containsMainRole) {
		// Total strip duration in seconds; a level-up splits it into two halves.
		float playTime = 1f;
		for (int i = 0; i < CHARACTER_NUMBER; ++i) {
			if (i < role_rewards.Count) {
				Role role = Account.instance.mPlayer.getRoleByIdx(role_rewards[i].roleIdx);
				if (role == null) {
					role_rewards.RemoveAt(i);
					--i;
					continue;
				}

				// Slot 0 with the main role looks up role data by job; every other slot looks it
				// up by role id.
				int roleId = containsMainRole && i == 0 ? (int)role.mJob : role.mRoleID;
				RoleData roleData = RoleCache.instance.GetRoleData(roleId);

				Equip clothEquip = role.GetEquip(eEquipWearPos.Clothing_Cloth);
				string ClothId;
				if (roleData != null) {
					// The avatar is loaded synchronously from "Texture/" plus the cloth id. When
					// roleData is null the slot keeps its current texture.
					ClothId = BossResultPanel.getClothingId(clothEquip, roleData.avatorName);
					characterAvatars[i].mainTexture = ResourceManager.Instance.LoadSync("Texture/" + ClothId) as Texture;
				}

				eQuality roleQuality = eQuality.C;
				bool isMainRole = (role.mRoleTye == ERoleType.ERT_MainRole);
				if (isMainRole) {
					characterNames[i].text = role.mLevel + "." + role.mName;
					if (clothEquip != null) {
						roleQuality = clothEquip.m_Quality;
					}
					else {
						roleQuality = eQuality.B;
					}											
				}
				else {
					Colleague colleague = ColleagueManager.Instance.GetColleagueById(role.mRoleID);

					if (colleague != null) {
						characterNames[i].text = role.mLevel + "." + Language.Lang(colleague.Name);
						roleQuality = colleague.Quality;
					}
				}

				// The frame sprite, border colour and name colour come from the role's AT_Quality
				// attribute. The sprite suffix is 7 minus that value, e.g. 3 gives "_4".
				int serverRoleId = (int)role.getRoleBaseValue(AttrType.AT_Quality);
				characterQuality[i].spriteName ="UI_colleague_potrait_class_bg_" + (7 - serverRoleId);

				UIColleagueItem.ItemAsset asset = UIColleagueItem.GetItemAsset((eQuality)serverRoleId);
				if(asset != null)
				{
					Util.getChildren(characters[i],"Border", 0).GetComponent<UISprite>().color = asset.Border;
				}

				characterNames[i].color = BossResultPanel.getColorByQuality((eQuality)serverRoleId);
				characterLevels[i].text = role.mLevel + "Lv";
				
				// Taking the larger of experience and its cap keeps each ratio at most 1. For
				// example, lastExp 120 with cap 100 gives oldMaxExp 120 and a full strip.
				int oldMaxExp = System.Math.Max(role.mLastExperience, role.mLastMaxExperience);
				int newMaxExp = System.Math.Max(role.mCurExperience, role.mMaxExperience);
				Strip slideStrip = characterExpStrips[i].gameObject.AddComponent<Strip>();
				List<Strip.Config> configs = new List<Strip.Config>();
				ExpObject obj = new ExpObject(characterExpValues[i], role.mLastExperience, oldMaxExp, role.mCurExperience, newMaxExp, true);

				// Three cases. At or over the cap, one empty zero-length config. On a level-up,
				// the strip fills from the old ratio to full in 0.5 seconds, then from 0 to the
				// new ratio in 0.5 seconds, with the level-up sound at 0.5 seconds. Otherwise one
				// segment over the new cap, with updateFlag false so updateExpText interpolates
				// directly.
				if (role.mCurExperience >= role.mMaxExperience) {
					configs.Add(new Strip.Config(0, 0, 0));
				}
				else if (role.mLastLevel != -1 && role.mLevel > role.mLastLevel) {
					configs.Add(new Strip.Config(Mathf.Round(STRIP_WIDTH * ((float)role.mLastExperience / oldMaxExp)), STRIP_WIDTH, playTime * 0.5f));
					configs.Add(new Strip.Config(0, Mathf.Round(STRIP_WIDTH * ((float)role.mCurExperience / newMaxExp)), playTime * 0.5f));
					MyTimer.SetTimeout(base.gameObject, 0.5f, pe);
				}
				else if (role.mLastExperience != -1) {
					configs.Add(new Strip.Config(Mathf.Round(STRIP_WIDTH * ((float)role.mLastExperience / newMaxExp)), Mathf.Round(STRIP_WIDTH * ((float)role.mCurExperience / newMaxExp)), playTime));
					obj.updateFlag = false;
				}
				UIMusic.Instance.PlayUISound(eMusicType.ExpAnimationStart);
				MyTimer.SetTimeout(base.gameObject, 1, pg);

				// An mLastExperience of -1 skips the animation and sets the final width at once.
				if (role.mLastExperience != -1) {
					slideStrip.move(configs, false, this.updateExpText, obj);
				}
				else {
					slideStrip.setWidth((int)Mathf.Round(STRIP_WIDTH * ((float)role.mCurExperience / newMaxExp)));
				}
				
				// At the cap, the text 1570223 replaces the value label. On a level-up, the label
				// rises 10 units over 1.5 seconds, then fades to 0 over 0.5 seconds after a 1.5
				// second delay.
				if (role.mCurExperience >= role.mMaxExperience) {
					characterExpAnimation[i].gameObject.SetActive(true);
					characterExpAnimation[i].text = Language.Lang(1570223);
					characterExpValues[i].gameObject.SetActive(false);
				}
				else if (role.mLastLevel != -1 && role.mLevel > role.mLastLevel) {
					characterExpAnimation[i].gameObject.SetActive(true);
					characterExpAnimation[i].transform.localPosition = new Vector3(75, -5, 0);
					TweenPosition.Begin(characterExpAnimation[i].gameObject, 1.5f, new Vector3(75, 5, 0));
					TweenAlpha.Begin(characterExpAnimation[i].gameObject, 0.5f, 0).delay = 1.5f;
				}
				else {
					characterExpAnimation[i].gameObject.SetActive(false);
				}
				characterExpGrowths[i].text = Language.Lang(1570222, role_rewards[i].experience);

				// Slot 0 never gets intimacy, even when containsMainRole is false.
				if (i == 0) {
					// 主将不应该有好友度
				}
				else {
				   if (ShowIntimacy) {
						characterFriendGrowth[i].text = Language.Lang(1570225, role_rewards[i].intimacy);

						// The previous intimacy is the current value minus this reward, and both
						// are capped. For example, with a max of 100, a current value of 100 and a
						// gain of 10, the strip goes from 90 to 100.
						int lastIntimacy = System.Math.Min((int)role.getRoleBaseValue(AttrType.AT_Intimacy) - role_rewards[i].intimacy, GlobalConfig.Instance.maxPetIntimacy);
						int curIntimacy = System.Math.Min((int)role.getRoleBaseValue(AttrType.AT_Intimacy), GlobalConfig.Instance.maxPetIntimacy);

						Strip slideStrip_intimacy = characterFriendStrips[i].gameObject.AddComponent<Strip>();
						List<Strip.Config> configs_intimacy = new List<Strip.Config>();
						configs_intimacy.Add(new Strip.Config(STRIP_WIDTH * lastIntimacy / (float)GlobalConfig.Instance.maxPetIntimacy, STRIP_WIDTH * curIntimacy / (float)GlobalConfig.Instance.maxPetIntimacy, playTime));
						slideStrip_intimacy.move(configs_intimacy, false, this.updateIntimacyText, new IntimacyObject(characterFriendValues[i], lastIntimacy, curIntimacy));

						// At the cap, the value label is replaced by text 1570226 with "max/max".
						// The animation label only moves up when intimacy was gained this time.
						if (curIntimacy == GlobalConfig.Instance.maxPetIntimacy) {
							characterFriendAnimation[i].gameObject.SetActive(true);
							characterFriendValues[i].gameObject.SetActive(false);
							characterFriendGrowth[i].text = Language.Lang(1570226) + GlobalConfig.Instance.maxPetIntimacy + "/" + GlobalConfig.Instance.maxPetIntimacy;
							if (role_rewards[i].intimacy != 0) {
								characterFriendAnimation[i].transform.localPosition = new Vector3(75, -4, 0);
								TweenPosition.Begin(characterFriendAnimation[i].gameObject, 1, new Vector3(75, 0, 0));
							}
						}
						else {
							characterFriendAnimation[i].gameObject.SetActive(false);
						}
					}
					else {
					 characterFriendGrowth[i].gameObject.SetActive(false);
					 characterFriendAnimation[i].parent.gameObject.SetActive(false);
					}
				}

				characters[i].SetActive(true);
			}
			else {
				characters[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Nothing is created when there is no player or the item id is unknown. Icons step by
	/// PROP_SPACE from 15, so index 2 sits at 205. The collider is disabled so icons take no
	/// clicks, and name, count and level are hidden.
	/// </summary>
	private void createPropIcon(int id, int index) {
		Player player = Account.instance.mPlayer;
		if (player == null)
		{
			return;
		}
		ItemBase item = ItemFactory.Instance.GetItemData(id);
		if (item != null) {
			GameObject obj = BagPanel.GetItemAssets(eUIItemType.Item);
			obj.name = "item";
			UIItem cs_Item = obj.GetComponent<UIItem>();
			cs_Item.Init(item, player.getMainRole(), false);
			cs_Item.textCount.gameObject.SetActive(false);
			cs_Item.textLevel.gameObject.SetActive(false);
			cs_Item.textName.gameObject.SetActive(false);
			obj.GetComponent<BoxCollider>().enabled = false;
			obj.transform.parent = this.propArea.transform;
			obj.transform.localPosition = new Vector3(PROP_SPACE * index + 15, 0, 0);
			obj.transform.localScale = new Vector3(0.6967213f, 0.6967213f, 1);
		}	
	}

	/// <summary>
	/// Linear search that returns the first config with this type, or null.
	/// </summary>
	private CurrencyConfig getCurrencyConfigByType(List<CurrencyConfig> list, CurrencyType type) {
		CurrencyConfig cc = null;
		for (int i = 0; i < list.Count; ++i) {
			if (list[i].type == type) {
				cc = list[i];
				break;
			}
		}

		return cc;
	}

	/// <summary>
	/// Sorts configs by ascending currency enum value.
	/// </summary>
	private int compare(CurrencyConfig a, CurrencyConfig b) {
		return (int)a.type - (int)b.type;
	}

	/// <summary>
	/// Money rewards are merged per currency type: two gold rewards of 100 and 50 become one cell
	/// of 150. Item rewards add one icon per unit of Num, so Num 3 gives three icons. Other reward
	/// types are ignored.
	/// </summary>
	public void updateObjectRewards(List<RewardObject> objectRewards) {
		int numberProp = 0;
		List<CurrencyConfig> list_cc = new List<CurrencyConfig>();

		for (int i = 0; i < objectRewards.Count; ++i) {
			switch (objectRewards[i].RewardType) {
                case ERewardType.ERewardType_Money:
                CurrencyType type = (CurrencyType)objectRewards[i].Id;
					CurrencyConfig cc  = getCurrencyConfigByType(list_cc, type);
					if (cc == null) {
                        cc = new CurrencyConfig()
                        {
                            type = type
                        };
						list_cc.Add(cc);
					}
					cc.totality += objectRewards[i].Num;
					break;
                case ERewardType.ERewardType_Item:
					for (int j = 0; j < objectRewards[i].Num; ++j) {
						createPropIcon(objectRewards[i].Id, numberProp);
						++numberProp;
					}
					break;
			}
		}

		// With no money rewards, one default config (CT_Gold, total 0) is added, so one cell still
		// shows.
		if (list_cc.Count == 0) {
			list_cc.Add(new CurrencyConfig());
		}
		
		list_cc.Sort(compare);

		// The currency collider is enabled only when there are more than four cells.
		currencyCollider.enabled = (list_cc.Count > 4);

		for (int i = 0; i < list_cc.Count; ++i) {
			GameObject obj = GameObject.Instantiate(currencyCell) as GameObject;
			obj.SetActive(true);
			obj.transform.parent = this.currencyArea.transform;
			obj.transform.localScale = Vector3.one;
			// Cells are placed at CURRENCY_SPACE steps, e.g. the third cell at 360.
			obj.transform.localPosition = new Vector3(CURRENCY_SPACE * i, 0, 0);

			Util.getChildren(obj, "Icon", 0).GetComponent<UISprite>().spriteName = ConstantManager.Instance.mCurrencyIcon[list_cc[i].type];

			list_cc[i].textLabel = Util.getChildren(obj, "Value", 0).GetComponent<UILabel>();
			// Each cell counts up over one second, with its config passed as the timer parameter.
			MyTimer.Run(this.gameObject, 1, updateCurrencyCount, null, list_cc[i]);
		}

		propValue.text = Language.Lang(1570227, numberProp);
		// With more than eight icons, the clip collider is widened to cover them all and centred
		// at half its size. For example, 10 icons give width 950 and centre 475.
		if (numberProp > 8) {
			GameObject clip = this.propArea.transform.parent.gameObject;
			BoxCollider boxColiider = clip.GetComponent<BoxCollider>();
			if (boxColiider != null) {
				boxColiider.size = new Vector3(PROP_SPACE * numberProp, 100, 0);
				boxColiider.center = boxColiider.size / 2;
			}
		}
	}

	/// <summary>
	/// Derives from UnityEngine.Object so it matches the parameter type of updateExpText.
	/// </summary>
	private class ExpObject : Object {
		public UILabel uilabel;
		public int lastExp;
		public int lastMaxExp;
		public int curExp;
		public int curMaxExp;
		/// <summary>
		/// True selects the two-segment level-up counting in updateExpText.
		/// </summary>
		public bool updateFlag;

		public ExpObject(UILabel uilabel, int lastExp, int lastMaxExp, int curExp, int curMaxExp, bool updateFlag) {
			this.uilabel = uilabel;
			this.lastExp = lastExp;
			this.lastMaxExp = lastMaxExp;
			this.curExp = curExp;
			this.curMaxExp = curMaxExp;
			this.updateFlag = updateFlag;
		}
	}

	private class IntimacyObject : Object {
		public UILabel uilabel;
		public int lastIntimacy;
		public int curIntimacy;

		public IntimacyObject(UILabel uilabel, int lastIntimacy, int curIntimacy) {
			this.uilabel = uilabel;
			this.lastIntimacy = lastIntimacy;
			this.curIntimacy = curIntimacy;
		}
	}

	/// <summary>
	/// totality is the merged reward amount, and lastNumber is the last value shown on textLabel.
	/// type defaults to CT_Gold.
	/// </summary>
	private class CurrencyConfig {
		public UILabel textLabel;
		public int totality;
        public int lastNumber;
        public rpc.CurrencyType type = CurrencyType.CT_Gold;
	}

	/// <summary>
	/// The target grows in proportion to elapsed time: total 200 at 0.25 of a one-second run gives
	/// 50. AdjustShowNumber then receives that target, the last shown number and the total.
	/// </summary>
	private void updateCurrencyCount(float delay, float duration, object param) {
		CurrencyConfig cc = (CurrencyConfig)param;
		cc.lastNumber = Util.AdjustShowNumber((int)(cc.totality * delay / duration), cc.lastNumber, cc.totality);
		cc.textLabel.text = "X " + cc.lastNumber;
	}
}
