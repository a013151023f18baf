/*
 * Runs the screen where a main role or a companion is merged with chosen spare companions, a
 * directional item and gold into a higher quality. Show opens the panel and calls Init, which
 * looks up quality, cost and merge rules, then InitMeteralCells builds the item slot and empty
 * companion slots. Picks made in the selection box (ShowMeteralBox, MeteralPetClicked) collect in
 * listRole, and closing the box redraws the slots from it and re-runs CanCombine. OnClick_Combine
 * checks gold and worn equipment before Delegate_ConfirmCombine sends the request, and
 * S2C_CompoundPet shows the result. Open and Close swap in a scene map and put back the previous
 * map's active state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using rpc;
using CydaVik;

public class PetCombinePanel : ViewPanel
{
	/// <summary>
	/// Editor-only context menu action that binds accountRoot to the child named "AccountRoot".
	/// </summary>
	[ContextMenu("MyReset")]
	private void MyReset()
	{
		accountRoot = base.transform.Find("AccountRoot");
	}

	/// <summary>
	/// Init runs straight after ShowPanel, so every Show call resets the panel for the given role.
	/// </summary>
	public static void Show(Role role)
	{
		PetCombinePanel petCombinePanel = UIManager.Instance.ShowPanel(ePanelType.PetCombinePanel, 0f) as PetCombinePanel;
		petCombinePanel.Init(role);
	}

	private void Awake()
	{
		// Restores the id that S2C_CompoundPet saves under the same PlayerPrefs key.
		if (PlayerPrefs.HasKey("GuideChoosePetId"))
		{
			PetCombinePanel.GuideChoosePetId = PlayerPrefs.GetInt("GuideChoosePetId");
		}
		this.goPetMeteral.SetActive(false);
		this.txtNoMeteral.text = string.Empty;
		// The success effect is hidden by moving it far away, not by deactivating it.
		this.SetCombineSuccessEffect(false);
	}

	private void Start()
	{
		UICount.Show(this.accountRoot, new UICountType[]
		{
			UICountType.Friendship,
			UICountType.Gem,
			UICountType.Gold
		});
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Comb, eGuideTriggerType.None);
	}

	public override void Open()
	{
		base.Open();
		// Loads "Partner1" in daytime and "Partner2" otherwise; Close removes whichever map was
		// loaded.
		if (Global.CheckDaytime())
		{
			this.createMap("Partner1");
		}
		else
		{
			this.createMap("Partner2");
		}
	}

	/// <summary>
	/// Fails if the directional item is required and too few are held, if fewer companions are
	/// picked than petCount, or if gold is short. needdirectCount 0 means no item is needed. For a
	/// main role petCount is 0, so the companion test never fails. Example: need 2 items, hold 1
	/// gives false.
	/// </summary>
	private bool CanCombine()
	{
		if ((this.needdirectCount != 0 && this.needdirectCount > this.curdirectCount) || this.listRole.Count < this.petCount || Account.instance.mMoney < this.needMoney)
		{
			this.canCombine = false;
		}
		else
		{
			this.canCombine = true;
		}
		return this.canCombine;
	}

	/// <summary>
	/// When the merge is blocked, the gold label turns red only if gold is the shortfall and black
	/// otherwise, so the player can tell which requirement is missing.
	/// </summary>
	private void DoCanCombine(bool cancombine)
	{
		this.canCombine = cancombine;
		this.btnCombine.isEnabled = cancombine;
		this.btnCombineEffect.SetActive(cancombine);
		if (!cancombine)
		{
			this.txtNeedGold.color = ((Account.instance.mMoney >= this.needMoney) ? Color.black : Color.red);
		}
	}

	private void createMap(string id)
	{
		// Records whether the scene's own map was active before hiding it, so destroyMap can
		// restore that same state.
		this.sceneMapActive = Game2D.SceneController.instance.scene.map.gameObject.activeSelf;
		Game2D.SceneController.instance.scene.map.gameObject.SetActive(false);
		this.mapId = id;
		SceneManager.instance.AddMap(id, false);
	}

	public override void Close()
	{
		base.Close();
		this.destroyMap();
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
		}
	}

	private void destroyMap()
	{
		// Does nothing without a scene, so the map stays hidden and mapId keeps its value.
		if (SceneManager.instance.scene != null)
		{
			SceneManager.instance.RemoveMap(this.mapId);
			this.mapId = string.Empty;
			if (Game2D.SceneController.instance.scene.map != null)
			{
				Game2D.SceneController.instance.scene.map.gameObject.SetActive(this.sceneMapActive);
			}
		}
	}

	/// <summary>
	/// Each early exit follows OnClick_ClosePanel because closing does not stop this method.
	/// </summary>
	private void Init(Role role)
	{
		this.curRole = role;
		if (role == null)
		{
			this.OnClick_ClosePanel();
			return;
		}
		int roleQuality = -1;
		if (role.mRoleTye == ERoleType.ERT_MainRole)
		{
			// For a main role, both the current stats and the merged preview come from quality,
			// level and job; the preview is left as it was when no merged entry exists.
			PlayerData playerData = PlayerDataManager.Instance.GetPlayerData((int)role.getRoleBaseValue(AttrType.AT_Quality), role.mLevel, role.mJob);
			PlayerData mainRoleCombinedInfo = RoleCombineManager.Instance.GetMainRoleCombinedInfo((int)this.curRole.getRoleBaseValue(AttrType.AT_Quality), this.curRole.mLevel, this.curRole.mJob);
			roleQuality = playerData.quality;
			this.quality = (eQuality)playerData.quality;
			this.uipciOrg.SetRoleInfo(role, playerData, true);
			if (mainRoleCombinedInfo != null)
			{
				this.uipciResult.SetRoleInfo(role, mainRoleCombinedInfo, true);
			}
		}
		else
		{
			Colleague colleagueById = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
			Colleague directionalColleagueByPetId = RoleCombineManager.Instance.GetDirectionalColleagueByPetId(role.mRoleID);
			// A companion with no Colleague record cannot be merged, so the panel closes.
			if (colleagueById == null)
			{
				this.OnClick_ClosePanel();
				return;
			}
			roleQuality = (int)colleagueById.Quality;
			this.quality = colleagueById.Quality;
			this.uipciOrg.SetRoleInfo(colleagueById, true, role);
			this.uipciResult.SetRoleInfo(directionalColleagueByPetId, true, role);
		}
		// roleQuality is -1 only if the looked-up quality is itself -1; the panel then closes
		// before cost is read.
		if (roleQuality == -1)
		{
			this.OnClick_ClosePanel();
			return;
		}
		this.needMoney = RoleCombineManager.Instance.GetMoneyByQuality((eQuality)roleQuality);
		this.txtNeedGold.text = this.needMoney.ToString();
		// OnClick_CloseMeteralBox fills the new slots from listRole and runs CanCombine, so the
		// button state is correct on first show.
		this.InitMeteralCells();
		this.OnClick_CloseMeteralBox();
	}

	private void InitMeteralCells()
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			// The main-role rules come from job and quality; a main role takes no companion
			// materials, hence petCount 0.
			this.rci = RoleCombineManager.Instance.GetRoleCombInfo((int)this.curRole.mJob, (eQuality)((int)this.curRole.getRoleBaseValue(AttrType.AT_Quality)));
			if (this.rci == null)
			{
				this.OnClick_ClosePanel();
				return;
			}
			this.petCount = 0;
		}
		else
		{
			this.pci = RoleCombineManager.Instance.GetPetCombInfoByPetId(this.curRole.mRoleID);
			if (this.pci == null)
			{
				this.OnClick_ClosePanel();
				return;
			}
			// For a companion, the rules come from its role id and set how many companions must be
			// consumed.
			this.petCount = this.pci.PetMeteralNum;
		}
		MyTools.ClearItems(this.tsfPet);
		float span = 0f;
		float offset = 0f;
		// hasMeteral is true unless a loaded pci or rci needs zero directional items. With no item
		// slot the companion row gets the full span of -625 and no offset. Example: petCount 3
		// gives a step of -241.33, start -71.17 and slots at -71.17, -312.5 and -553.83.
		if (!this.hasMeteral())
		{
			this.iconPlus.SetActive(false);
			span = -625f;
		}
		else
		{
			// The plus icon between the item slot and companion slots only shows when companion
			// slots exist.
			if (this.petCount > 0)
			{
				this.iconPlus.SetActive(true);
			}
			GameObject itemSlot = UIItemPetCombMet.New();
			itemSlot.transform.parent = this.tsfPet;
			itemSlot.transform.localPosition = Vector3.zero;
			itemSlot.transform.localScale = Vector3.one;
			UIItemPetCombMet itemCell = itemSlot.GetComponent<UIItemPetCombMet>();
			// Required count comes from the main-role or companion rules; held count comes from
			// the bag. A tap calls OnClick_MeteralItem.
			if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
			{
				this.needdirectCount = this.rci.DirectionalMeteralCount;
				this.curdirectCount = BagManager.Instance.GetItemCountByTemplateId(RoleCombineManager.DirectionalMeteralId);
				itemCell.Init(RoleCombineManager.DirectionalMeteralId, this.curdirectCount, this.needdirectCount, true, new ItemPetCombMetHandler(this.OnClick_MeteralItem));
			}
			else
			{
				this.needdirectCount = this.pci.DirectionalMeteralCount;
				this.curdirectCount = BagManager.Instance.GetItemCountByTemplateId(RoleCombineManager.DirectionalMeteralId);
				itemCell.Init(RoleCombineManager.DirectionalMeteralId, this.curdirectCount, this.needdirectCount, true, new ItemPetCombMetHandler(this.OnClick_MeteralItem));
			}
			this.metItem = itemCell;
			span = -405f;
			offset = -220f;
			// Names with the Guide_ prefix let the tutorial system find these slots.
			itemSlot.name = "Guide_Comb_ItemMaterial";
		}
		// Centres the spare-companion slots in the space left by the item slot. Step per slot is
		// span/petCount - 33. Example: with the item slot, span = -405 and petCount = 3 give a step
		// of -168, so start = (-405 + 336) / 2 = -34.5 and slots sit at -254.5, -422.5, -590.5
		// after the -220 offset. When petCount is 0 the loop does not run, so the division by zero
		// result is never used for a slot.
		float start = (span - (float)(this.petCount - 1) * (span / (float)this.petCount - 33f)) / 2f;
		// Slots are created from the highest index down, so listMetPet[0] is the slot at index
		// petCount-1, the one furthest to the left. OnClick_CloseMeteralBox puts the first picked
		// role there.
		for (int i = this.petCount - 1; i >= 0; i--)
		{
			GameObject petSlot = UIItemPetCombMet.New();
			petSlot.transform.parent = this.tsfPet;
			petSlot.transform.localPosition = new Vector3((float)i * (span / (float)this.petCount - 33f) + offset + start, 0f, 0f);
			petSlot.transform.localScale = Vector3.one;
			UIItemPetCombMet petCell = petSlot.GetComponent<UIItemPetCombMet>();
			// Each slot starts empty; tapping any one opens the selection box.
			petCell.Init(new ItemPetCombMetHandler(this.OnClick_MeteralPet), null, string.Empty);
			petCell.labelTip.text = Language.Lang(1570822, new object[0]);
			this.listMetPet.Add(petCell);
			petSlot.name = string.Concat(new object[]
			{
				"Guide_Comb_PetMaterial",
				i
			});
		}
		this.DoCanCombine(this.CanCombine());
	}

	private void FlashMeteralItem()
	{
		// Without an item slot, only the other requirements need rechecking.
		if (this.metItem == null)
		{
			this.DoCanCombine(this.CanCombine());
			return;
		}
		// Called after the shop closes; rereads the bag count so items bought there count toward
		// the requirement.
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			this.needdirectCount = this.rci.DirectionalMeteralCount;
			this.curdirectCount = BagManager.Instance.GetItemCountByTemplateId(RoleCombineManager.DirectionalMeteralId);
			this.metItem.Init(RoleCombineManager.DirectionalMeteralId, this.curdirectCount, this.needdirectCount, true, new ItemPetCombMetHandler(this.OnClick_MeteralItem));
		}
		else
		{
			this.needdirectCount = this.pci.DirectionalMeteralCount;
			this.curdirectCount = BagManager.Instance.GetItemCountByTemplateId(RoleCombineManager.DirectionalMeteralId);
			this.metItem.Init(RoleCombineManager.DirectionalMeteralId, this.curdirectCount, this.needdirectCount, true, new ItemPetCombMetHandler(this.OnClick_MeteralItem));
		}
		this.DoCanCombine(this.CanCombine());
	}

	private void OnClick_MeteralItem(object o)
	{
		// Does nothing when enough items are held; otherwise offers the Honor shop on page 1,
		// which reopens this panel and calls FlashMeteralItem.
		if (this.curdirectCount >= this.needdirectCount)
		{
			return;
		}
		MsgBox.Show(Language.Lang(1000000967, new object[0]), new OneParamCallback<string>(MsgBox.Null), delegate(string x)
		{
			this.ShowHonorShop(Goods.SubShopType.Honor, 1);
		});
	}

	private void OnClick_MeteralPet(object o)
	{
		this.ShowMeteralBox();
	}

	public void ShowMeteralBox()
	{
		this.goPetMeteral.SetActive(true);
		MyTools.ClearItems(this.tsfGrid);
		this.SetMetRolesData();
		int count = 0;
		// Cells go in a two-column grid 176 units apart. Example: the fourth candidate (count 3)
		// sits at (176, -176).
		foreach (Role current in this.listMetRoles)
		{
			GameObject cell = UIItemPetCombMet.New();
			cell.name = "Guide_Comb_ChoosePetMaterial_" + current.mRoleID;
			cell.transform.parent = this.tsfGrid;
			cell.transform.localPosition = new Vector3((float)(count % 2) * 176f, (float)(count / 2) * -176f, 0f);
			cell.transform.localScale = Vector3.one;
			UIItemPetCombMet item = cell.GetComponent<UIItemPetCombMet>();
			item.Init(current, false, current.mInFormation, new ItemPetCombMetHandler(this.MeteralPetClicked));
			// Roles already picked show as checked; matching is by mIndex, not by object.
			foreach (Role current2 in this.listRole)
			{
				if (current2.mIndex == current.mIndex)
				{
					item.IsChecked = true;
				}
			}
			count++;
		}
		this.txtNoMeteral.text = string.Empty;
		// An empty candidate list shows a message instead of a blank grid.
		if (count == 0)
		{
			this.txtNoMeteral.text = Language.Lang(1000000944, new object[0]);
		}
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_Comb_PetMaterial, eGuideTriggerType.None);
	}

	private void SetMetRolesData()
	{
		// Returns without clearing when there is no player, so the previous candidate list stays.
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		this.listMetRoles.Clear();
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			// A main role takes no companion materials, so the list stays empty.
			return;
		}
		List<Role> spare = new List<Role>();
		List<Role> inFormation = new List<Role>();
		int mReinforcementPetDisplayPos = Account.instance.mPlayer.mReinforcementPetDisplayPos;
		foreach (Role current in Account.instance.mPlayer.mRolesByIdx.Values)
		{
			PetData petData = PetCache.instance.GetPetData(current.mRoleID, current.mLevel);
			Colleague colleagueById = ColleagueManager.Instance.GetColleagueById(current.mRoleID);
			// A candidate needs colleague and pet data, must not sit in the reinforcement display
			// slot, and must not be the target itself.
			if (colleagueById != null && petData != null && mReinforcementPetDisplayPos != current.mIndex && this.curRole.mGUID != current.mGUID)
			{
				// A positive PetMeteralId requires that exact companion id; otherwise any
				// companion of the target's quality qualifies.
				if (this.pci.PetMeteralId > 0)
				{
					if (current.mRoleID != this.pci.PetMeteralId)
					{
						continue;
					}
				}
				else if (current.getRoleBaseValue(AttrType.AT_Quality) != this.curRole.getRoleBaseValue(AttrType.AT_Quality))
				{
					continue;
				}
				if (current.mInFormation)
				{
					inFormation.Add(current);
				}
				else
				{
					spare.Add(current);
				}
			}
		}
		this.Sort(spare);
		this.Sort(inFormation);
		// Spare companions come first and those in formation after, each group from lowest level
		// up.
		this.listMetRoles.AddRange(spare);
		this.listMetRoles.AddRange(inFormation);
	}

	/// <summary>
	/// Bubble sort by ascending level. It swaps only when strictly greater, so equal levels keep
	/// their order. Example: levels 5, 2, 3 become 2, 3, 5.
	/// </summary>
	private void Sort(List<Role> list)
	{
		for (int i = list.Count; i > 0; i--)
		{
			for (int j = 0; j < i - 1; j++)
			{
				if (list[j].mLevel > list[j + 1].mLevel)
				{
					Role value = list[j];
					list[j] = list[j + 1];
					list[j + 1] = value;
				}
			}
		}
	}

	private void MeteralPetClicked(UIItemPetCombMet pcm)
	{
		if (!pcm.IsChecked)
		{
			// Once petCount roles are picked, a new pick is refused with a pop message, but picked
			// roles can still be removed below.
			if (this.listRole.Count >= this.petCount)
			{
				MsgManager.Instance.ShowPopMsg(1570748, new object[0]);
				return;
			}
		}
		// Tapping a role that is already picked removes it; matching is by mIndex.
		foreach (Role current in this.listRole)
		{
			if (current.mIndex == pcm._role.mIndex)
			{
				pcm.IsChecked = false;
				this.listRole.Remove(current);
				return;
			}
		}
		// Roles flagged as in battle are refused.
		if (pcm.IsBattle)
		{
			MsgManager.Instance.ShowPopMsg(1570758, new object[0]);
			return;
		}
		// Roles above level 1 need a confirm box; confirmPcm holds the cell until ConfirmPcm adds
		// it. Level 1 roles are added at once.
		if (!pcm.IsChecked && pcm._role.mLevel > 1)
		{
			this.confirmPcm = pcm;
			MsgBox.Show(Language.Lang(1571073, new object[0]), new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(this.ConfirmPcm));
		}
		else
		{
			pcm.IsChecked = true;
			this.listRole.Add(pcm._role);
		}
	}

	private void ConfirmPcm(string result)
	{
		// Clearing confirmPcm after the add means a repeated callback does nothing.
		if (this.confirmPcm == null)
		{
			return;
		}
		this.confirmPcm.IsChecked = true;
		this.listRole.Add(this.confirmPcm._role);
		this.confirmPcm = null;
	}

	private void ShowHonorShop(Goods.SubShopType gds, int page)
	{
		// Passes this panel as the return target and FlashMeteralItem as the callback, so held
		// counts refresh after buying.
		ShopPanel.OpenPanel(gds, page, ePanelType.PetCombinePanel, new NoParamCallback(this.FlashMeteralItem));
	}

	private bool hasMeteral()
	{
		return (this.pci == null || this.pci.DirectionalMeteralCount > 0) && (this.rci == null || this.rci.DirectionalMeteralCount > 0);
	}

	public void OnClick_CloseMeteralBox()
	{
		this.goPetMeteral.SetActive(false);
		// Every slot is reset first, so removed picks leave no stale picture. Then the first
		// listRole.Count slots are filled in pick order. This relies on MeteralPetClicked keeping
		// listRole at most petCount, which is the slot count.
		foreach (UIItemPetCombMet current in this.listMetPet)
		{
			current.Init(new ItemPetCombMetHandler(this.OnClick_MeteralPet), null, string.Empty);
		}
		for (int i = 0; i < this.listRole.Count; i++)
		{
			this.listMetPet[i].Init(this.listRole[i], true, false, new ItemPetCombMetHandler(this.OnClick_MeteralPet));
		}
		this.DoCanCombine(this.CanCombine());
	}

	public void OnClick_Combine()
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		if (Account.instance.mMoney < this.needMoney)
		{
			// With too little gold, the prompt leads to the Gem shop on page 2.
			MsgBox.Show(Language.Lang(1570753, new object[0]), new OneParamCallback<string>(MsgBox.Null), delegate(string o)
			{
				this.ShowHonorShop(Goods.SubShopType.Gem, 2);
			});
			return;
		}
		bool hasEquip = false;
		bool targetHasEquip = false;
		// A main role's own gear is not counted; only a companion target is, and targetHasEquip
		// then picks the prompt that mentions the target.
		int equipCount = this.curRole.GetEquipCount();
		if (this.curRole.mRoleTye != ERoleType.ERT_MainRole && equipCount > 0)
		{
			hasEquip = true;
			targetHasEquip = true;
		}
		// Only one equipped companion is enough; the loop stops at the first.
		foreach (Role current in this.listRole)
		{
			equipCount = current.GetEquipCount();
			if (equipCount > 0)
			{
				hasEquip = true;
				break;
			}
		}
		if (hasEquip)
		{
			// Within 3 seconds of the last take-off, equipment may not yet be updated, so a pop
			// message replaces the prompt. Example: take-off at 10.0 and a press at 11.5 gives
			// 1.5, so only the message shows.
			if (Time.time - this.timeRemoveEquip > 3f)
			{
				if (targetHasEquip)
				{
					MsgBox.Show(1570754, new OneParamCallback<string>(this.Delegate_OneKeyTakeOffAll), Language.Lang(1570755, new object[0]), new object[0]);
				}
				else
				{
					MsgBox.Show(1571027, new OneParamCallback<string>(this.Delegate_OneKeyTakeOffAll), Language.Lang(1570755, new object[0]), new object[0]);
				}
			}
			else
			{
				MsgPopPanel.PopMsg(Language.Lang(1571046, new object[0]), 1f, true);
			}
		}
		else
		{
			this.Delegate_ConfirmCombine(string.Empty);
		}
	}

	public void UpdateTakeOff()
	{
		// itemCount stays -1 until Delegate_OneKeyTakeOffAll runs, so take-off replies before that
		// are ignored.
		if (this.itemCount == -1)
		{
			return;
		}
		this.countTakeOff++;
		// The message shows on the reply that brings countTakeOff up to itemCount and on any later
		// reply.
		if (this.countTakeOff >= this.itemCount)
		{
			MsgBox.Show(1570756, new OneParamCallback<string>(MsgBox.Null), new object[0]);
		}
	}

	private void Delegate_OneKeyTakeOffAll(string result)
	{
		// itemCount adds up the pieces each take-off call reports through takenOff, and
		// UpdateTakeOff counts replies against it.
		this.itemCount = 0;
		int takenOff = 0;
		// A companion target's gear is taken off first, and a failure stops everything. A main
		// role keeps its gear, but its star stones come off.
		if (this.curRole.mRoleTye != ERoleType.ERT_MainRole && !this.curRole.OneKeyTakeOffEquip(ref takenOff))
		{
			return;
		}
		this.curRole.OneKeyTakeOffStarStone();
		this.itemCount += takenOff;
		foreach (Role current in this.listRole)
		{
			// The first selected role that fails either take-off ends the loop; earlier roles keep
			// their changes.
			if (!current.OneKeyTakeOffEquip(ref takenOff))
			{
				break;
			}
			if (!current.OneKeyTakeOffStarStone())
			{
				break;
			}
			this.itemCount += takenOff;
		}
		MsgPopPanel.PopMsg(Language.Lang(1571046, new object[0]), 1f, true);
		// Starts the 3-second window that OnClick_Combine checks.
		this.timeRemoveEquip = Time.time;
	}

	private void Delegate_Confirm(string result)
	{
		string message = string.Empty;
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			message = Language.Lang(1570780, new object[0]);
		}
		else if (this.metItem != null && this.metItem._ib.m_Id == RoleCombineManager.DirectionalMeteralId)
		{
			Colleague colleagueById = ColleagueManager.Instance.GetColleagueById(this.curRole.mRoleID);
			eQuality nextQuality = colleagueById.Quality + 1;
			if (this.metItem.CurCount >= this.metItem.NeedCount)
			{
				Colleague directionalColleagueByPetId = RoleCombineManager.Instance.GetDirectionalColleagueByPetId(this.pci.Id);
				message = string.Format(Language.Lang(1571045, new object[]
				{
					null,
					Role.GetColourfulNameByQuality(nextQuality.ToString(), nextQuality),
					Role.GetColourfulNameByQuality(Language.Lang(directionalColleagueByPetId.Name, new object[0]), nextQuality)
				}), new object[0]);
			}
		}
		else
		{
			message = Language.Lang(1570757, new object[0]);
		}
		// The message box's confirm action sends the merge.
		MsgBox.Show(message, new OneParamCallback<string>(MsgBox.Null), new OneParamCallback<string>(this.Delegate_ConfirmCombine));
	}

	private void Delegate_ConfirmCombine(string result)
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			// A main-role merge sends only the material GUIDs; the target is not named in the
			// request.
			C2S_CompoundPlayer request = new C2S_CompoundPlayer();
			foreach (Role current in this.listRole)
			{
				request.meterialPet.Add(current.mGUID);
			}
			// The item id goes into the request only when the merge needs the directional item.
			if (this.hasMeteral())
			{
				request.memterialId = RoleCombineManager.DirectionalMeteralId;
			}
			UnityNetWork.instance.SendRPC<C2S_CompoundPlayer>(request);
		}
		else
		{
			// A companion merge also names the source companion by GUID.
			C2S_CompoundPet request = new C2S_CompoundPet();
			request.sourceGuid = this.curRole.mGUID;
			foreach (Role current2 in this.listRole)
			{
				request.meterialPet.Add(current2.mGUID);
			}
			if (this.hasMeteral())
			{
				request.memterialId = RoleCombineManager.DirectionalMeteralId;
			}
			UnityNetWork.instance.SendRPC<C2S_CompoundPet>(request);
		}
		// The sound plays when the request is sent, before any server reply.
		MusicManager.Instance.PlaySE("SDE_UI_Item_Enhance_Success", 0f, false, 0f);
	}

	private void SetCombineSuccessEffect(bool show)
	{
		if (show)
		{
			// Moving it back and toggling active off then on restarts the effect.
			this.CombineSuccess.transform.localPosition = Vector3.zero;
			this.CombineSuccess.SetActive(false);
			this.CombineSuccess.SetActive(true);
		}
		else
		{
			// Parked 1000 units away and left active, so it is out of view without being disabled.
			this.CombineSuccess.transform.localPosition = Vector3.one * 1000f;
			this.CombineSuccess.SetActive(true);
		}
	}

	public void S2C_CompoundPet(long newRoleId = 0L)
	{
		if (Account.instance.mPlayer == null)
		{
			return;
		}
		// Clears picks and resets slots before the result is shown.
		this.listRole.Clear();
		this.curIb = null;
		this.OnClick_CloseMeteralBox();
		using (Dictionary<int, Role>.ValueCollection.Enumerator enumerator = Account.instance.mPlayer.mRolesByIdx.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Role current = enumerator.Current;
				// newRoleId 0 marks a main-role merge. The first main role found is used, and the
				// preview is rebuilt from curRole's quality minus one.
				if (newRoleId == 0L && current.mRoleTye == ERoleType.ERT_MainRole)
				{
					GameClient.instance.combineindex = current.mIndex;
					PlayerData mainRoleCombinedInfo = RoleCombineManager.Instance.GetMainRoleCombinedInfo((int)this.curRole.getRoleBaseValue(AttrType.AT_Quality) - 1, this.curRole.mLevel, this.curRole.mJob);
					this.uipciResult.SetRoleInfo(Account.instance.mPlayer.getMainRole(), mainRoleCombinedInfo, false);
					break;
				}
				// For a companion merge, the new role is found by GUID. A gained active or passive
				// skill, when its type is not Normal, is shown with icon, name, type and
				// description.
				if (current.mGUID == newRoleId)
				{
					Skill skill = new Skill();
					skill.Copy(this.NewSkill(current));
					if (skill.type != SkillType.Normal)
					{
						this.newSkill.SetActive(true);
						this.iconskill.mainTexture = (ResourceManager.Instance.LoadSync("Texture/" + skill.iconNormal) as Texture);
						this.txtSkillName.text = Language.Lang(skill.nameId, new object[0]) + "（" + Language.Lang((skill.type != SkillType.Active) ? 1700002 : 1700001, new object[0]) + "）";
						this.txtSkillExplain.text = Language.Lang(skill.detailId, new object[0]);
					}
					PetCombinePanel.GuideChoosePetId = current.mRoleID;
					GameClient.instance.combineindex = current.mIndex;
					// Saved so Awake restores this id on the next panel load.
					PlayerPrefs.SetInt("GuideChoosePetId", PetCombinePanel.GuideChoosePetId);
					this.uipciResult.SetRoleInfo(current, true);
					break;
				}
			}
		}
		// Hides the input side and button, then moves the result card to (0, 72) for the success
		// view.
		this.uipciOrg.gameObject.SetActive(false);
		this.Sprite_Arrow.gameObject.SetActive(false);
		this.TsfMeteral.SetActive(false);
		this.btnCombine.gameObject.SetActive(false);
		this.TsfGold.gameObject.SetActive(false);
		this.uipciResult.gameObject.transform.localPosition = new Vector3(0f, 72f, 0f);
		this.SetCombineSuccessEffect(true);
	}

	private Skill NewSkill(Role newrole)
	{
		// Compares skill counts with curRole, active skills first, and returns the last skill of
		// the first type that grew. Example: 1 active skill before and 2 after returns index 1. It
		// returns null when neither count grew.
		if (newrole.GetSkillCount(SkillType.Active) > this.curRole.GetSkillCount(SkillType.Active))
		{
			return newrole.GetSkill(SkillType.Active, newrole.GetSkillCount(SkillType.Active) - 1);
		}
		if (newrole.GetSkillCount(SkillType.Passive) > this.curRole.GetSkillCount(SkillType.Passive))
		{
			return newrole.GetSkill(SkillType.Passive, newrole.GetSkillCount(SkillType.Passive) - 1);
		}
		return null;
	}

	public void OnClick_CombineSuccess()
	{
		this.SetCombineSuccessEffect(false);
		// The owner sets this callback; it runs only after the success screen is dismissed.
		if (this.petCombinelSucceedCallBack != null)
		{
			this.petCombinelSucceedCallBack();
		}
	}

	public void OnClick_CombineRule()
	{
		if (this.curRole.mRoleTye == ERoleType.ERT_MainRole)
		{
			RulePanel.ShowPlayerCombRule();
		}
		else
		{
			RulePanel.ShowPartnerCombRule();
		}
	}

	public void OnClick_ClosePanel()
	{
		UIManager.Instance.ClosePanel(ePanelType.PetCombinePanel, 0f);
		// Goes back to the partner panel, reactivating an existing one or creating it.
		if (UIManager.Instance.hasPanel(ePanelType.PartnerPanel))
		{
			UIManager.Instance.GetPanel(ePanelType.PartnerPanel).gameObject.SetActive(true);
		}
		else
		{
			UIManager.Instance.ShowPanel(ePanelType.PartnerPanel, 0f);
		}
	}

	public UIItemPetCombInfo uipciOrg;

	public UIItemPetCombInfo uipciResult;

	public GameObject uipciOrgEffect;

	public GameObject uipciOrgEffectSlater;

	public GameObject uipciResultEffect;

	public GameObject uipciResultEffectSlater;

	public GameObject CombineSuccess;

	public UIButton btnCombine;

	public GameObject btnCombineEffect;

	public UISprite iconMetBg;

	public UISprite iconMetBox;

	public GameObject iconPlus;

	public GameObject TsfGold;

	public GameObject TsfMeteral;

	public Transform tsfPet;

	public UILabel txtNeedGold;

	public GameObject goPetMeteral;

	public Transform tsfGrid;

	public UILabel txtNoMeteral;

	public UISprite Sprite_Arrow;

	public GameObject newSkill;

	public UITexture iconskill;

	public UILabel txtSkillName;

	public UILabel txtSkillExplain;

	/// <summary>
	/// Gold cost for the merge, looked up from the target's quality in Init.
	/// </summary>
	private int needMoney;

	private Role curRole;

	private eQuality quality;

	/// <summary>
	/// Number of companions that must be picked; 0 for a main role.
	/// </summary>
	private int petCount;

	private PetCombInfo pci;

	private RoleCombInfo rci;

	private int curdirectCount;

	/// <summary>
	/// Directional items required; 0 means none are needed, and CanCombine skips the item test.
	/// </summary>
	private int needdirectCount;

	private ItemBase curIb;

	/// <summary>
	/// Picked material roles in pick order; the slots and request follow this order, and roles are
	/// matched by mIndex.
	/// </summary>
	private List<Role> listRole = new List<Role>();

	/// <summary>
	/// Candidates shown in the selection box, spare ones before those in formation.
	/// </summary>
	private List<Role> listMetRoles = new List<Role>();

	/// <summary>
	/// Companion slot cells, leftmost first, filled from listRole by index.
	/// </summary>
	private List<UIItemPetCombMet> listMetPet = new List<UIItemPetCombMet>();

	/// <summary>
	/// Directional item cell; null when the merge needs no item.
	/// </summary>
	private UIItemPetCombMet metItem;

	private bool canCombine;

	/// <summary>
	/// Time.time of the last one-key take-off, used for the 3-second check.
	/// </summary>
	private float timeRemoveEquip;

	/// <summary>
	/// Last merged companion's role id, saved and restored through PlayerPrefs.
	/// </summary>
	public static int GuideChoosePetId;

	public NoParamCallback petCombinelSucceedCallBack;

	public Transform accountRoot;

	/// <summary>
	/// Active state of the scene map before createMap hid it.
	/// </summary>
	private bool sceneMapActive;

	private string mapId = string.Empty;

	/// <summary>
	/// Cell waiting for confirmation of a picked role above level 1.
	/// </summary>
	private UIItemPetCombMet confirmPcm;

	/// <summary>
	/// Pieces expected to come off; -1 until a take-off starts.
	/// </summary>
	private int itemCount = -1;

	/// <summary>
	/// Take-off replies counted so far by UpdateTakeOff.
	/// </summary>
	private int countTakeOff;
}
