/*
 * Player actor whose skeleton can be overridden by name and whose weapon textures depend on job.
 * UpdateBones resolves the skeleton from the cached role data, or from the given name when one is
 * passed, and hands it with the UI or scene scale to ChangeBone. ChangeBone only sets scale and
 * direction and loads the skeleton. ChangeCloth loads textures named after the cloth plus a
 * numeric suffix and writes them into weapon slots. The Ghost job fills fixed slots, and other
 * jobs fill every display of the main or sub weapon slots. Teardown releases the skeleton resource
 * and leaves the world clock.
 */
using UnityEngine;
using rpc;

namespace Game2D
{
	/// <summary>
	/// 玩家类
	/// </summary>
	public class ActorPlayer : Actor 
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
			
			if (string.IsNullOrEmpty(role.bonesName)) {
				Global.LogError(">> RoleData bonesName is null.");
				return;
			}
			
			// An empty boneName means the role's default skeleton; any other name overrides it,
			// but only after the role checks above pass.
			string bonesName = boneName == string.Empty ? role.bonesName : boneName;
			ChangeBone(bonesName, actor.bInUI? role.uiScale : role.scale);
		}
		
		public override void ChangeBone(string boneName, float scale)
		{
			// A scale of zero or below falls back to 1; born effects are not touched here.
			delayScale = (scale > 0f)? scale : 1f;
			UpdateDirection();
			ResourceLoad(boneName);
		}
		
		public override void ChangeCloth(eEquipWearPos equipWearPos, string clothName, ERoleJob eJob)
		{
			if (armature == null || armature.Display == null) {
				return;
			}
			
			if (clothName == string.Empty || clothName == "-1") {
				return;
			}

			if(actor.canChangeCloth == false)
			{
				return;
			}
			
			DragonBones.Slot bladeSlot = null;
			DragonBones.Slot scabbardSlotNull = null;
			DragonBones.Slot scabbardSlot1 = null;
			Texture texture = null;
			switch (eJob) 
			{
				// Ghost weapons use one texture per slot, each written into display 0: the
				// suffixes are none, 2 and 3 for the main weapon, and none and 2 for the sub
				// weapon.
				case ERoleJob.ERJ_Ghost:
					switch (equipWearPos) 
					{
						case eEquipWearPos.Weapon_Main:
							bladeSlot = armature.GetSlot("MainWeapon");
							texture = ResourceManager.Instance.LoadSync("Weapon/" + clothName) as Texture;
							// A missing slot or texture skips just that part, and the other parts
							// still change.
							if (bladeSlot != null && texture != null) 
							{
								(bladeSlot.DisplayList[0] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
							}
							scabbardSlotNull = armature.GetSlot("MainWeapon2");
							texture = ResourceManager.Instance.LoadSync("Weapon/" + clothName + "2") as Texture;
							if (scabbardSlotNull != null && texture != null) 
							{
								(scabbardSlotNull.DisplayList[0] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
							}
							scabbardSlot1 = armature.GetSlot("MainWeapon3");
							texture = ResourceManager.Instance.LoadSync("Weapon/" + clothName + "3") as Texture;
							if (scabbardSlot1 != null && texture != null) 
							{
								(scabbardSlot1.DisplayList[0] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
							}
							break;
						case eEquipWearPos.Weapon_Deputy:
							bladeSlot = armature.GetSlot("SubWeapon");
							texture = ResourceManager.Instance.LoadSync("Weapon/" + clothName) as Texture;
							if (bladeSlot != null && texture != null) 
							{
								(bladeSlot.DisplayList[0] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
							}
							scabbardSlotNull = armature.GetSlot("SubWeapon2");
							texture = ResourceManager.Instance.LoadSync("Weapon/" + clothName + "2") as Texture;
							if (scabbardSlotNull != null && texture != null) 
							{
								(scabbardSlotNull.DisplayList[0] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
							}
							break;
					}
				break;
				default:
					DragonBones.Slot slot = null;
					switch (equipWearPos) 
					{
						case eEquipWearPos.Weapon_Main:
							slot = armature.GetSlot("MainWeapon");
						break;
						case eEquipWearPos.Weapon_Deputy:
							slot = armature.GetSlot("SubWeapon");
							// The sub weapon also fills SubWeapon0 and SubWeapon2, which stay null
							// for the main weapon.
							bladeSlot = armature.GetSlot("SubWeapon0");
							scabbardSlotNull = armature.GetSlot("SubWeapon2");
						break;
					}
					if (slot != null) {
						for(int i = 0; i < slot.DisplayList.Count; ++i)
						{
							string resName = i == 0 ? "Weapon/" + clothName : "Weapon/" + clothName + (i + 1);
							texture = ResourceManager.Instance.LoadSync(resName) as Texture;
							if (texture == null) 
							{
								continue;
							}
							(slot.DisplayList[i] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
						}
					}
					if(bladeSlot != null)
					{
						for(int i = 0; i < bladeSlot.DisplayList.Count; ++i)
						{
							texture = null;
							// Display index 4 of SubWeapon0 gets Weapon/empty instead of a cloth
							// texture.
							if(i == 4)
							{
								texture = ResourceManager.Instance.LoadSync("Weapon/empty") as Texture;
							}
							else
							{
								// The naming matches the loop above: index 0 is bare, and index i
								// gets suffix i+1, so index 2 loads clothName3.
								string resName = i == 0 ? "Weapon/" + clothName : "Weapon/" + clothName + (i + 1);
								texture = ResourceManager.Instance.LoadSync(resName) as Texture;
							}						
							(bladeSlot.DisplayList[i] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
						}
					}
					if(scabbardSlotNull != null)
					{
						for(int i = 0; i < scabbardSlotNull.DisplayList.Count; ++i)
						{
							string resName = i == 0 ? "Weapon/" + clothName : "Weapon/" + clothName + (i + 1);
							// Every display of SubWeapon2 is assigned, with textures named as in
							// the loops above.
							texture = ResourceManager.Instance.LoadSync(resName) as Texture;
							(scabbardSlotNull.DisplayList[i] as DragonBones.Display.UnityBoneDisplay).ChangeTexture(texture);
						}
					}
				break;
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
