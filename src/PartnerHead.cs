/*
 * Drives one partner head card in a lineup. setVelue, or NewDate (which looks the role up by mId),
 * fills in the name, strengthen tag, job, icons and avatar from a Role and records the role's
 * index in mId. mId is the shared key: the clothes-change event handler compares it with the
 * event's actor index, so only the matching card reloads its avatar. SetHp scales the health
 * sprite against the width that setVelue captured, so setVelue has to run first. setPosition snaps
 * the card to one of ten slots, and the playpos, playleft and playaid methods tween between those
 * same slots.
 */
using System;
using UnityEngine;

public class PartnerHead : MonoBehaviour
{
	public UISprite m_qualityBg;

	public UISprite m_quilty;

	public UITexture m_headicon;

	public UISprite m_zhinengicon;

	public UISprite m_boxicon;

	public UISprite m_TypePic;

	public UILabel m_job;

	public UILabel m_name;

	public UILabel m_strengthen;

	public GameObject m_effect;

	public GameObject page;

	public GameObject m_blood;

	public GameObject m_Icon;

	/// <summary>
	/// Index of the shown role in the player's role table. setVelue writes it, and NewDate and the
	/// clothes-change handler read it.
	/// </summary>
	public int mId;

	public int mIndex;

	public bool hasData;

	public GameObject goEffectComb;

	private GameObject curEffect;

	public GameObject mEffectFather;

	public UISprite health;

	public TweenPosition tp;

	/// <summary>
	/// Full bar width in pixels, captured from the health sprite in setVelue. It stays zero until
	/// then, and with zero SetHp computes width 0 and hides the bar.
	/// </summary>
	private float healthMax;

	public int groPartner = -1;

	private void Awake()
	{
		// Event 104 is paired with the unregister in OnDestroy, so the handler is dropped together
		// with the card.
		OZEventManager.Instance.register(104, OZEventNotify_ChangeClothes, new object[0]);
	}

	private void OnDestroy()
	{
		OZEventManager.Instance.unregister(104, OZEventNotify_ChangeClothes);
	}

	public void initWidow()
	{
		hasData = false;
		page.SetActive(false);
	}

	/// <summary>
	/// Looks the role up by mId, so callers must set mId first. If no role is found, the card stays
	/// unchanged.
	/// </summary>
	public void NewDate(PartnerHeadType mType)
	{
		Role roleByIdx = Account.instance.mPlayer.getRoleByIdx(mId);
		if (roleByIdx != null)
		{
			setVelue(roleByIdx, mType);
		}
	}

	public void setVelue(Role role, PartnerHeadType mType)
	{
		if (role != null)
		{
			m_qualityBg.color = Role.GetRoleQuality((eQuality)role.getRoleBaseValue(rpc.AttrType.AT_Quality));
			hasData = true;
			page.SetActive(true);
			mId = role.mIndex;
			if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
			{
				// The colour prefix comes from mColorDict, indexed by quality, and the trailing
				// [-] closes that NGUI colour tag, so the label reads as a coloured "level.name".
				m_name.text = ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue(rpc.AttrType.AT_Quality)] + $"{role.mLevel}.{role.mName}" + "[-]";
				int qualityType = (int)role.getRoleBaseValue(rpc.AttrType.AT_Quality);
				PlayerData playerData = PlayerDataManager.Instance.GetPlayerData(qualityType, role.mLevel, role.mJob);
				// The tag is empty when the strengthen count is zero or less. It reads "+MAX" once
				// the count reaches the PlayerData limit for this quality, level and job, and
				// otherwise "+" and the count. For example, with limit 10, count 3 gives "+3" and
				// count 10 gives "+MAX".
				m_strengthen.text = ((!(role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) <= 0f)) ? (ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue(rpc.AttrType.AT_Quality)] + "+" + ((!(role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= playerData.strengthenLimit)) ? role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime).ToString() : "MAX") + "[-]") : string.Empty);
			}
			else
			{
				Colleague colleagueById = ColleagueManager.Instance.GetColleagueById(role.mRoleID);
				if (colleagueById != null)
				{
					m_name.text = ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue(rpc.AttrType.AT_Quality)] + $"{role.mLevel}.{Language.Lang(colleagueById.Name)}" + "[-]";
				}
				// Non-main roles take their strengthen limit from PetCache, looked up by role id
				// and level, instead of from PlayerData.
				PetData petData = (!role.mRoleTye.Equals(rpc.ERoleType.ERT_MainRole)) ? PetCache.instance.GetPetData(role.mRoleID, role.mLevel) : null;
				m_strengthen.text = ((!(role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) <= 0f)) ? (ConstantManager.Instance.mColorDict[(int)role.getRoleBaseValue(rpc.AttrType.AT_Quality)] + "+" + ((!(role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime) >= petData.strengthenLimit)) ? role.getRoleBaseValue(rpc.AttrType.AT_StrengthenTime).ToString() : "MAX") + "[-]") : string.Empty);
			}
			m_job.text = Role.GetRoleJob(role.mJob);
			SetAvatar(role);
			m_zhinengicon.spriteName = ConstantManager.Instance.mFunctionIcon[role.mDuty];
			m_TypePic.spriteName = ConstantManager.Instance.mFunctionPicAsset[role.mJob];
			// Reads the full width before SetHp shrinks it. On a later call it reads whatever
			// width the bar has at that moment.
			healthMax = health.width;
			// 10 of 10 draws the bar at full width.
			SetHp(10f, 10f);
			// PHT_NoBlood hides the blood bar, shows the quality icon and moves m_zhinengicon.
			// PHT_Main moves m_zhinengicon to another spot and hides m_Icon. Other types keep
			// their current layout.
			if (mType == PartnerHeadType.PHT_NoBlood)
			{
				m_blood.SetActive(value: false);
				m_zhinengicon.transform.localPosition = new Vector3(-28f, 60f, 0f);
				m_quilty.spriteName = ConstantManager.Instance.mQulityIcon[(int)role.getRoleBaseValue(rpc.AttrType.AT_Quality)];
			}
			else if (mType == PartnerHeadType.PHT_Main)
			{
				m_zhinengicon.transform.localPosition = new Vector3(-50f, -76f, 0f);
				m_Icon.SetActive(value: false);
			}
		}
	}

	public void SetHp(float hpValue, float hpMax)
	{
		health.gameObject.SetActive(value: true);
		// The width is hpValue's share of healthMax, truncated to int. With healthMax 200: 3 of 10
		// gives 60; 12 of 10 gives 240, which is clamped to 200; 0 gives 0, which hides the
		// sprite.
		int num = (int)(hpValue * healthMax / hpMax);
		if ((float)num > healthMax)
		{
			num = (int)healthMax;
		}
		health.width = num;
		if (num <= 0)
		{
			health.gameObject.SetActive(value: false);
		}
	}

	public void playeffect()
	{
		// Each call spawns a new copy. curEffect keeps only the latest one, and every copy
		// destroys itself after 1.5 seconds.
		curEffect = (UnityEngine.Object.Instantiate(goEffectComb) as GameObject);
		if (curEffect != null)
		{
			curEffect.transform.parent = mEffectFather.transform;
			curEffect.transform.localPosition = new Vector3(-10f, 12f, 0f);
			curEffect.transform.localScale = Vector3.one;
			UnityEngine.Object.Destroy(curEffect, 1.5f);
		}
	}

	/// <summary>
	/// Ten slot positions: four lower-row slots 120 apart starting at x 0, an aid slot at x 420,
	/// and the same five slots raised by 160.
	/// </summary>
	private Vector3 pos1_down = new Vector3(0f, 0f, 0f);

	private Vector3 pos1_up = new Vector3(0f, 160f, 0f);

	private Vector3 pos2_down = new Vector3(120f, 0f, 0f);

	private Vector3 pos2_up = new Vector3(120f, 160f, 0f);

	private Vector3 pos3_down = new Vector3(240f, 0f, 0f);

	private Vector3 pos3_up = new Vector3(240f, 160f, 0f);

	private Vector3 pos4_down = new Vector3(360f, 0f, 0f);

	private Vector3 pos4_up = new Vector3(360f, 160f, 0f);

	private Vector3 aidpos_down = new Vector3(420f, 0f, 0f);

	private Vector3 aidpos_up = new Vector3(420f, 160f, 0f);

	public void setPosition(int pos)
	{
		// 0 to 3 are the lower slots, 4 is the lower aid slot, and 5 to 9 are the raised copies in
		// the same order. Any other value leaves the position unchanged.
		switch (pos)
		{
		case 0:
			base.transform.localPosition = pos1_down;
			break;
		case 1:
			base.transform.localPosition = pos2_down;
			break;
		case 2:
			base.transform.localPosition = pos3_down;
			break;
		case 3:
			base.transform.localPosition = pos4_down;
			break;
		case 4:
			base.transform.localPosition = aidpos_down;
			break;
		case 5:
			base.transform.localPosition = pos1_up;
			break;
		case 6:
			base.transform.localPosition = pos2_up;
			break;
		case 7:
			base.transform.localPosition = pos3_up;
			break;
		case 8:
			base.transform.localPosition = pos4_up;
			break;
		case 9:
			base.transform.localPosition = aidpos_up;
			break;
		}
	}

	public void playpos1up()
	{
		// Resetting before changing from and to makes the tween restart from the new start instead
		// of resuming earlier progress. Every play method below follows the same pattern.
		tp.ResetToBeginning();
		tp.from = pos1_down;
		tp.to = pos1_up;
		tp.PlayForward();
	}

	public void playpos1down()
	{
		tp.ResetToBeginning();
		tp.from = pos1_up;
		tp.to = pos1_down;
		tp.PlayForward();
	}

	public void playpos2up()
	{
		tp.ResetToBeginning();
		tp.from = pos2_down;
		tp.to = pos2_up;
		tp.PlayForward();
	}

	public void playpos2down()
	{
		tp.ResetToBeginning();
		tp.from = pos2_up;
		tp.to = pos2_down;
		tp.PlayForward();
	}

	public void playpos3up()
	{
		tp.ResetToBeginning();
		tp.from = pos3_down;
		tp.to = pos3_up;
		tp.PlayForward();
	}

	public void playpos3down()
	{
		tp.ResetToBeginning();
		tp.from = pos3_up;
		tp.to = pos3_down;
		tp.PlayForward();
	}

	public void playpos4up()
	{
		tp.ResetToBeginning();
		tp.from = pos4_down;
		tp.to = pos4_up;
		tp.PlayForward();
	}

	public void playpos4down()
	{
		tp.ResetToBeginning();
		tp.from = pos4_up;
		tp.to = pos4_down;
		tp.PlayForward();
	}

	public void playleft1()
	{
		tp.ResetToBeginning();
		tp.from = pos2_down;
		tp.to = pos1_down;
		tp.PlayForward();
	}

	public void playleft2()
	{
		tp.ResetToBeginning();
		tp.from = pos3_down;
		tp.to = pos2_down;
		tp.PlayForward();
	}

	public void playaidup()
	{
		tp.ResetToBeginning();
		tp.from = aidpos_down;
		tp.to = aidpos_up;
		tp.PlayForward();
	}

	public void playaiddown()
	{
		tp.ResetToBeginning();
		tp.from = aidpos_up;
		tp.to = aidpos_down;
		tp.PlayForward();
	}

	/// <summary>
	/// Asks the partner panel, if it exists, to refresh its heads.
	/// </summary>
	public void OnFinished()
	{
		PartnerPanel partnerPanel = UIManager.Instance.GetPanel(ePanelType.PartnerPanel) as PartnerPanel;
		if (partnerPanel != null)
		{
			partnerPanel.SetPartnerHead();
		}
	}

	private void OZEventNotify_ChangeClothes(int iEventType, params object[] args)
	{
		// args[0] must be an ActorVo. Only the card whose mId matches the changed actor reloads
		// its avatar, using the role fetched fresh by that index.
		Game2D.ActorVo actorVo = (Game2D.ActorVo)args[0];
		if (actorVo != null && actorVo.index == mId)
		{
			SetAvatar(Account.instance.mPlayer.getRoleByIdx(mId));
		}
	}

	private void SetAvatar(Role role)
	{
		if (role != null)
		{
			// The main role's avatar data is keyed by its job, and any other role's by its role
			// id.
			int roleid = (role.mRoleTye != rpc.ERoleType.ERT_MainRole) ? role.mRoleID : ((int)role.mJob);
			RoleData roleData = RoleCache.instance.GetRoleData(roleid);
			string text = roleData.avatorName;
			if (role.mRoleTye == rpc.ERoleType.ERT_MainRole)
			{
				Equip equip = role.GetEquip(eEquipWearPos.Clothing_Cloth);
				if (equip != null && !equip.IsTimeLimit)
				{
					// If the last character of the cloth's bone texture name is a digit, it
					// selects a costume variant: avatorName "hero" with texture "cloth_3" loads
					// "Texture/hero_3". A non-digit keeps the base name, as does a missing or
					// time-limited cloth.
					string s = equip.m_BoneTextureName.Substring(equip.m_BoneTextureName.Length - 1, 1);
					int result = 0;
					if (int.TryParse(s, out result))
					{
						text = text + "_" + result;
					}
				}
			}
			m_headicon.mainTexture = (ResourceManager.Instance.LoadSync("Texture/" + text) as Texture);
		}
	}
}
