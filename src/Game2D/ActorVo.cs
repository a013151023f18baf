/*
 * Holds the display and combat state of one actor, and turns equipment item ids into the texture
 * and bone names used to draw its weapons, clothing and cloak. The id field is also the key into
 * RoleCache, so every id-based setter does nothing until role data for that id is cached. Copy and
 * SetClothing move values between instances, and RemoveClothing blanks the four appearance names.
 */
using rpc;
using System;

namespace Game2D {
		
		public class ActorVo {
		public int id;
		public string name = string.Empty;
		public int level;
		public ERoleJob job;
		public ERoleType roleType;
		public int index;
		public ActorType type;
		public int position = -1;
		public bool isLeft = true;
		public float hp;
		public float maxHp;
		public float mp;
		public int maxMp;
		public bool dead;
		public bool bDropPet;
		public bool bInUI;
		public bool canChangeCloth;
		public string initAction="-1";
		public bool bAddBoxCollider=true;
		public bool bOpenBoxCollider=true;
		public string mainWeaponTextureName=string.Empty;
		public string deputyWeaponTextureName=string.Empty;
		public string clothBoneName=string.Empty;
		public string cloakName=string.Empty;
		
		/// <summary>
		/// Copies every field except initAction and bAddBoxCollider, which keep this instance's
		/// values.
		/// </summary>
		public void Copy(ActorVo that)
		{
			this.id=that.id;
			this.name=that.name;
			this.level=that.level;
			this.job=that.job;
			this.roleType=that.roleType;
			this.index=that.index;
			this.type=that.type;
			this.position=that.position;
			this.isLeft=that.isLeft;
			this.hp=that.hp;
			this.maxHp=that.maxHp;
			this.mp=that.mp;
			this.maxMp=that.maxMp;
			this.dead=that.dead;
			this.bDropPet=that.bDropPet;
			this.bInUI=that.bInUI;
			this.bOpenBoxCollider = that.bOpenBoxCollider;
			this.canChangeCloth=that.canChangeCloth;
			this.mainWeaponTextureName = that.mainWeaponTextureName;
			this.deputyWeaponTextureName = that.deputyWeaponTextureName;
			this.clothBoneName = that.clothBoneName;
			this.cloakName = that.cloakName;
		}
		
		/// <summary>
		/// Takes only the four appearance names and leaves identity and combat stats untouched.
		/// </summary>
		public void SetClothing(ActorVo that)
		{
			this.mainWeaponTextureName = that.mainWeaponTextureName;
			this.deputyWeaponTextureName = that.deputyWeaponTextureName;
			this.clothBoneName = that.clothBoneName;
			this.cloakName = that.cloakName;
		}
		
		public void RemoveClothing()
		{
			this.mainWeaponTextureName = string.Empty;
			this.deputyWeaponTextureName = string.Empty;
			this.clothBoneName = string.Empty;
			this.cloakName = string.Empty;
		}
		
		/// <summary>
		/// Resolves names in a fixed order: main and deputy weapons first, then the clothing-weapon
		/// item, then the cloth. The clothing-weapon item overwrites both weapon names when it
		/// resolves to an Equip. Returns with nothing changed if info is null or the role is not
		/// cached.
		/// </summary>
		public void SetClothingInfo( ClothingInfo info )
		{
			if( info == null ) return;
			RoleData roleData = RoleCache.instance.GetRoleData(this.id);
			if(roleData==null) return;
			Equip item;
			item = ItemFactory.Instance.GetItemData(info.weapon_id) as Equip;
			mainWeaponTextureName = Role.GetClothName(eEquipWearPos.Weapon_Main, item, roleData)[0];
			
			item = ItemFactory.Instance.GetItemData(info.deputy_id) as Equip;
			deputyWeaponTextureName = Role.GetClothName(eEquipWearPos.Weapon_Deputy, item, roleData)[0];
			
			// Clothing items are built with CreateItem rather than fetched, so the time limit from
			// info can be set on that instance before its names are resolved.
			item = ItemFactory.Instance.CreateItem(info.clothing_w_id) as Equip;
			if( item != null ) item.OnTimeLimit = info.clothing_w_t;
			// The names are looked up even when item is null but are only applied for a real item;
			// GetClothName must return at least two names here.
			string[] names = Role.GetClothName(eEquipWearPos.Clothing_Weapons, item, roleData);
			if( item != null )
			{
				mainWeaponTextureName = names[0];
				deputyWeaponTextureName = names[1];
			}
			
			item = ItemFactory.Instance.CreateItem(info.clothing_c_id) as Equip;
			if( item != null ) item.OnTimeLimit = info.clothing_c_t;
			string name = Role.GetClothName(eEquipWearPos.Clothing_Cloth, item, roleData)[0];
			// The cloth name replaces clothBoneName only when it is not already a substring of it.
			// An empty name always counts as found, since IndexOf of an empty string returns 0, so
			// it never clears the current cloth.
			if( clothBoneName.IndexOf(name) == -1)
				clothBoneName = name;
		}
		
		public void SetMainWeaponId(int id)
		{
			RoleData roleData = RoleCache.instance.GetRoleData(this.id);
			if(roleData==null) return;
			Equip item = ItemFactory.Instance.GetItemData(id) as Equip;
			mainWeaponTextureName = Role.GetClothName(eEquipWearPos.Weapon_Main, item, roleData)[0];
		}
		
		public void SetDeputyWeaponId(int id)
		{
			RoleData roleData = RoleCache.instance.GetRoleData(this.id);
			if(roleData==null) return;
			Equip item = ItemFactory.Instance.GetItemData(id) as Equip;
			deputyWeaponTextureName = Role.GetClothName(eEquipWearPos.Weapon_Deputy, item, roleData)[0];
		}
		
		/// <summary>
		/// Unlike SetClothingInfo, this overwrites both weapon names even when the id does not
		/// resolve to an Equip.
		/// </summary>
		public void SetClothingWeaponId(int id)
		{
			RoleData roleData = RoleCache.instance.GetRoleData(this.id);
			if(roleData==null) return;
			Equip item = ItemFactory.Instance.GetItemData(id) as Equip;
			string[] names = Role.GetClothName(eEquipWearPos.Clothing_Weapons, item, roleData);
			mainWeaponTextureName = names[0];
			deputyWeaponTextureName = names[1];
		}
		
		public void SetClothingId(int id)
		{
			RoleData roleData = RoleCache.instance.GetRoleData(this.id);
			if(roleData==null) return;
			Equip item = ItemFactory.Instance.GetItemData(id) as Equip;
			clothBoneName = Role.GetClothName(eEquipWearPos.Clothing_Cloth, item, roleData)[0];
		}
	}
}
