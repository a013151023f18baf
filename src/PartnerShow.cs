/*
 * Shows the result card for one queued partner event. PartnerShowManager's current info supplies
 * the Role. show() fills in the quality visuals, the name and a message chosen by
 * GameClient.instance.mPartnerType, then spawns the character model. CloseShow restores the
 * partner panel's selection, removes the finished head of the manager's queue, and then either
 * ends the chain by calling the stored callback or loads the next queued info and reopens with the
 * same callback. The _action string chosen in show() sets the model's initial animation.
 */
using System;
using SyviZo;
using UnityEngine;

public class PartnerShow : ViewPanel
{
	private Game2D.Actor _Actor;

	public UISprite m_quailty;

	public UISprite m_qualityBg;

	public UISprite m_characterCard;

	public UILabel m_description;

	public UILabel m_btnlabel;

	/// <summary>
	/// Animation for the next model. It is kept between shows, and the default message case leaves
	/// it as it was.
	/// </summary>
	private string _action = "Idle";

	private string nameStr = string.Empty;

	private string qualityName = "C";

	public GameObject m_patant;

	public Transform m_bgTran;

	public NoParamCallback callback;

	public GameObject effect_full;

	public GameObject effect_success;

	public GameObject buyAgainBtn;

	public GameObject okBtn;

	public UIEventListener BGEventListener;

	public static void OpenPanel(NoParamCallback callback = null)
	{
		PartnerShow partnerShow = UIManager.Instance.ShowPanel(ePanelType.PartnerShow) as PartnerShow;
		partnerShow.callback = callback;
	}

	public void Start()
	{
		GuidManager.Instance.CheckGuide(GuideStepData.eTrigger.UI_PartnerResult);
	}

	public void show(Role data)
	{
		m_quailty.spriteName = ConstantManager.Instance.mQulityIcon[(int)data.attr_base[rpc.AttrType.AT_Quality]];
		m_qualityBg.color = ConstantManager.Instance.mColorsDict[(int)data.attr_base[rpc.AttrType.AT_Quality]];
		qualityName = ConstantManager.Instance.mQulityName[(int)data.attr_base[rpc.AttrType.AT_Quality]];
		m_characterCard.spriteName = ConstantManager.Instance.mCharacterCard[data.mJob];
		PetData petData = PetCache.instance.GetPetData(data.mRoleID, data.mLevel);
		nameStr = data.mName;
		// The display name starts as the role's own name and is overridden by a colleague name or,
		// if there is none, by a monster config name.
		Colleague colleagueById = ColleagueManager.Instance.GetColleagueById(data.mRoleID);
		if (colleagueById != null)
		{
			nameStr = Language.Lang(colleagueById.Name);
		}
		else
		{
			MonsterManager.MonsterConfig monsterConfigById = MonsterManager.Instance.getMonsterConfigById(data.mRoleID);
			if (monsterConfigById != null)
			{
				nameStr = Language.Lang(monsterConfigById.nameId);
			}
		}
		switch (GameClient.instance.mPartnerType)
		{
		case PartnerType.Combine:
			m_description.text = Language.Lang(1510041, nameStr);
			_action = "Idle";
			showeffect(sucess: true);
			break;
		case PartnerType.NewPet:
			m_description.text = Language.Lang(1510086, qualityName, nameStr);
			_action = "Idle";
			showeffect(sucess: true);
			break;
		case PartnerType.DungeonPet:
			m_description.text = Language.Lang(1510086, qualityName, nameStr);
			_action = "Idle";
			showeffect(sucess: true);
			break;
		// On success, the message shows the new strengthen count (or MAX at the pet's limit) and
		// m_StrengthenAdd in hundredths, so 250 shows 2.5. On failure, it shows m_AccumulateRate
		// the same way, uses the Dead animation and hides both effects.
		case PartnerType.Strengthen:
			if (GameClient.instance.strengthsucss)
			{
				if (data.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) < petData.strengthenLimit)
				{
					m_description.text = Language.Lang(1510042, nameStr, data.attr_base[rpc.AttrType.AT_StrengthenTime], (float)GameClient.instance.m_StrengthenAdd / 100f);
				}
				else
				{
					m_description.text = Language.Lang(1510042, nameStr, "MAX", (float)GameClient.instance.m_StrengthenAdd / 100f);
				}
				_action = "Idle";
				showeffect(sucess: true);
			}
			else
			{
				m_description.text = Language.Lang(1510043, (float)GameClient.instance.m_AccumulateRate / 100f);
				_action = "Dead";
				showeffect(sucess: false);
			}
			break;
		// Unknown types get a generic message and leave the effects and _action untouched.
		default:
			m_description.text = Language.Lang(1570781);
			break;
		}
		DisplayCharacter(data.mRoleID);
	}

	public override void Open()
	{
		base.Open();
		if (SyviZo.PartnerShowManager.Instance.mInfo != null)
		{
			show(SyviZo.PartnerShowManager.Instance.mInfo.role);
			// Only a purchase result opened over the shop offers buying again. The two buttons are
			// then spread to x -200 and x 200.
			if (SyviZo.PartnerShowManager.Instance.mInfo.goodsId > 0 && UIManager.Instance.GetPanelActive(ePanelType.ShopPanel))
			{
				Vector3 localPosition = buyAgainBtn.transform.localPosition;
				localPosition.x = -200f;
				buyAgainBtn.transform.localPosition = localPosition;
				buyAgainBtn.SetActive(value: true);
				localPosition = okBtn.transform.localPosition;
				localPosition.x = 200f;
				okBtn.transform.localPosition = localPosition;
			}
		}
	}

	public void CloseShow()
	{
		PartnerComb panel = UIManager.Instance.GetPanel(ePanelType.Panel_PartnerComb) as PartnerComb;
		PartnerPanel partnerPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
		if (partnerPanel != null)
		{
			if (GameClient.instance.mPartnerType == PartnerType.Combine)
			{
				partnerPanel.CenterObj(GameClient.instance.m_selectRoleIdx);
				partnerPanel.setTP(show: true);
			}
			if (GameClient.instance.mPartnerType == PartnerType.Strengthen)
			{
				// Keeps the strengthened slot in range. With 5 roles, index 3 stays 3, index 5
				// falls back to 4, and any other index keeps the current selection.
				if (GameClient.instance.strengthindex < GameClient.instance.m_RoleIdx.Count)
				{
					partnerPanel.CenterObj(GameClient.instance.strengthindex);
					partnerPanel.setPartnerColor(GameClient.instance.strengthindex);
					GameClient.instance.m_selectRoleIdx = GameClient.instance.strengthindex;
				}
				else if (GameClient.instance.strengthindex == GameClient.instance.m_RoleIdx.Count && GameClient.instance.m_RoleIdx.Count > 0)
				{
					partnerPanel.CenterObj(GameClient.instance.strengthindex - 1);
					partnerPanel.setPartnerColor(GameClient.instance.strengthindex - 1);
					GameClient.instance.m_selectRoleIdx = GameClient.instance.strengthindex - 1;
				}
				else
				{
					partnerPanel.CenterObj(GameClient.instance.m_selectRoleIdx);
				}
				panel.Tweens(show: true);
				panel.Partnerhead1.NewDate(PartnerHeadType.PHT_NoBlood);
				panel.initLabel();
				PartnerComb.canBtn = true;
			}
		}
		if (_Actor != null)
		{
			_Actor.Release();
			UnityEngine.Object.Destroy(_Actor.gameObject);
			_Actor = null;
		}
		// Drops the finished entry. The close argument then depends on whether more entries
		// remain.
		if (SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList.Count > 0)
		{
			SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList.RemoveAt(0);
		}
		UIManager.Instance.ClosePanel(ePanelType.PartnerShow, (SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList.Count <= 0) ? 0 : (-1));
		// An empty queue ends the chain and resets forceShow. Otherwise the next entry becomes
		// current and the panel reopens with the same callback.
		if (SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList.Count <= 0)
		{
			SyviZo.PartnerShowManager.Instance.forceShow = -1;
			if (callback != null)
			{
				callback();
			}
		}
		else if (SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList.Count > 0)
		{
			SyviZo.PartnerShowManager.Instance.mInfo = SyviZo.PartnerShowManager.Instance.msPartnerShowInfoList[0];
			OpenPanel(callback);
		}
	}

	/// <summary>
	/// The argument is the role id passed by show(). If that id is already on screen, it returns
	/// false and keeps the existing model, so a changed _action does not apply. Otherwise it
	/// releases the old model and creates a new one, setting initAction only for non-Idle actions.
	/// </summary>
	public bool DisplayCharacter(int job)
	{
		if (_Actor != null && _Actor.actor.id == job)
		{
			return false;
		}
		if (_Actor != null)
		{
			_Actor.Release();
			UnityEngine.Object.Destroy(_Actor.gameObject);
		}
		Game2D.ActorVo actorVo = new Game2D.ActorVo();
		actorVo.id = job;
		actorVo.level = 2;
		actorVo.position = 2;
		if (_action != "Idle")
		{
			actorVo.initAction = _action;
		}
		Vector3 realPos = new Vector3(0f, -135f, 0f);
		_Actor = Game2D.SceneController.instance.CreateActorUI(actorVo, m_patant, realPos);
		return true;
	}

	public void showeffect(bool sucess)
	{
		if (sucess)
		{
			effect_full.SetActive(value: false);
			effect_success.SetActive(value: true);
		}
		else
		{
			effect_full.SetActive(value: false);
			effect_success.SetActive(value: false);
		}
	}

	/// <summary>
	/// Does nothing if the goods id no longer resolves. A purchase closes this card and moves on
	/// through the queue.
	/// </summary>
	public void OnClick_BuyAgain()
	{
		Goods goods = ShopManager.Instance.GetGoods(PartnerShowManager.Instance.mInfo.goodsId);
		if (goods != null)
		{
			ShopManager.Instance.BuyGoods(goods);
			CloseShow();
		}
	}
}
