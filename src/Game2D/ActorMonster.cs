/*
 * Monster actor that takes its skeleton and scale from the cached role data for its id, loads that
 * skeleton, and refreshes the born effects listed in the role data. UpdateBones feeds ChangeBone,
 * which removes the born effects and re-adds them only when the loaded skeleton is the role's own.
 * ChangeCloth swaps weapon textures on the main or sub weapon slot. Teardown releases the skeleton
 * resource and detaches the armature from the world clock.
 */
using UnityEngine;
using rpc;

namespace Game2D
{
	/// <summary>
	/// 怪物类
	/// </summary>
	public class ActorMonster : Actor 
	{
		/// <summary>
		/// 更新骨骼
		/// </summary>
		protected override void UpdateBones(string boneName = "")
		{
			if (actor == null) {
				return;
			}
			
			RoleData role = RoleCache.instance.GetRoleData(actor.id);
			if (role == null) {
				Global.LogError(">> RoleData not exist id = " + actor.id);
				return;
			}
			
			// The boneName argument is not used here; the role's own skeleton name is always
			// loaded.
			if (string.IsNullOrEmpty(role.bonesName)) {
				Global.LogError(">> RoleData bonesName is null.");
				return;
			}
			
			// Actors shown in UI use the role's uiScale, and scene actors use its scale.
			ChangeBone(role.bonesName, actor.bInUI? role.uiScale : role.scale);
		}
		
		/// <summary>
		/// 更换骨骼
		/// </summary>
		/// <param name="boneName">骨骼名称</param>
		/// <param name="scale">缩放值</param>
		public override void ChangeBone(string boneName, float scale)
		{
			// A scale of zero or below falls back to 1, so 0 or -2 both become 1.
			delayScale = (scale > 0f)? scale : 1f;
			UpdateDirection();
			ResourceLoad(boneName);
			// Born effects are removed before the re-add check. Switching to a different skeleton
			// leaves none attached, and reloading the role's own skeleton does not stack them.
			RemoveBornEffect();
			RoleData role = RoleCache.instance.GetRoleData(actor.id);
			if(role.bonesName == boneName)
			{
				AddBornEffect();
			}
		}
		
		/// <summary>
		/// 添加出生特效
		/// </summary>
		public override void AddBornEffect()
		{
			RoleData role = RoleCache.instance.GetRoleData(actor.id);
			if(role.bornEffect.Count>0)
			{
				for(int i = 0;i != role.bornEffect.Count;++i)
				{
					EffectData effect = SkillCache.instance.GetEffectData(role.bornEffect[i]);
					if(effect == null) continue;
					__addEffect(effect,this,0,null);
				}
			}
		}
		
		/// <summary>
		/// 删除出生特效
		/// </summary>
		public override void RemoveBornEffect()
		{
			RoleData role = RoleCache.instance.GetRoleData(actor.id);
			if(role.bornEffect.Count>0)
			{
				for(int i = 0;i != role.bornEffect.Count;++i)
				{
					EffectData effect = SkillCache.instance.GetEffectData(role.bornEffect[i]);
					if(effect == null) continue;
					RemoveEffect(effect.id);
				}
			}
		}
		
		/// <summary>
		/// 更换装备
		/// </summary>
		/// <param name="equipWearPos">装备类型</param>
		/// <param name="clothName">服装名称</param>
		/// <param name="eJob">人物职业</param>
		public override void ChangeCloth(eEquipWearPos equipWearPos, string clothName, ERoleJob eJob)
		{
			if (armature == null || armature.Display == null) {
				return;
			}
			
			// An empty name or "-1" means there is nothing to wear.
			if (clothName == string.Empty || clothName == "-1") {
				return;
			}

			if(actor.canChangeCloth == false)
			{
				return;
			}
			
			DragonBones.Slot slot = null;
			switch (equipWearPos) {
			case eEquipWearPos.Weapon_Main:
				slot = armature.GetSlot("MainWeapon");
				break;
			case eEquipWearPos.Weapon_Deputy:
				slot = armature.GetSlot("SubWeapon");
				break;
			}
			if (slot == null) {
				return;
			}
			for(int i = 0; i < slot.DisplayList.Count; ++i)
			{
				// The first display uses the bare name, and later ones append index+1: for
				// clothName Axe the names are Weapon/Axe, Weapon/Axe2, Weapon/Axe3.
				string resName = i == 0 ? "Weapon/" + clothName : "Weapon/" + clothName + (i + 1);
				Texture texture = ResourceManager.Instance.LoadSync(resName) as Texture;
				// A texture that does not load leaves that display unchanged.
				if (texture == null) {
					continue;
				}
				(slot.DisplayList[i] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
			}
		}

		protected override void OnDestroy()
		{
			SkeletonManager.instance.Release(mainResName);
			base.OnDestroy();
		}

		public override void Release()
		{
			if (armature != null) {
				// Removes the armature from the shared world clock before the base cleanup runs.
				DragonBones.Animation.WorldClock.Clock.Remove(armature);
			}		
			
			base.Release();
		}
	}
}
