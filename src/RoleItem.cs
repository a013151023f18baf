/*
 * Fills a role card's labels and sprites. setInit shows a generic placeholder. The three Init
 * overloads run the same steps for publish, receive and society partner records. They build the
 * name from colleague data, falling back to monster config, and the strengthen text, both wrapped
 * in the quality color prefix and NGUI's "[-]" closing tag. They then set the job title, avatar
 * texture, quality tint and job icon.
 */
using UnityEngine;
using System;
using rpc;
using Object = UnityEngine.Object;

public class RoleItem : MonoBehaviour
{
	public UISprite box;
	public UITexture avatar;
	public UISprite quality;
	public UISprite function;
	public UILabel strengthen;
	public UILabel name;
	public UILabel title;

	public void setInit()
	{
		// Resets the card: clears the labels, sets the default border and quality sprites, loads
		// the random avatar texture synchronously when found, and hides the job icon.
		strengthen.text = string.Empty;
		name.text = string.Empty;
		title.text = string.Empty;
		box.spriteName = "UI_role_border";
		var obj = ResourceManager.Instance.LoadSync("Texture/Common/UI_Common_avatar_random");
            if (obj != null)
            {
                var t = obj as Texture;
                avatar.mainTexture = t;
            }
		quality.spriteName = "UI_Common_Role_Bg_Super_Legend";
		function.enabled = false;
	}

	public void Init(rpc.Society_PartnerPublish o)
	{
		// Colleague data is tried first; monster config is used only when no colleague matches
		// RoleID.
		var coll = ColleagueManager.Instance.GetColleagueById(o.RoleID);
		if (coll != null)
		{
			// Example: Level 30 gives the color prefix, then "30." and the localized name, then
			// "[-]".
			name.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("{0}.{1}", o.Level, Language.Lang(coll.Name)) +"[-]";
			// Uses >=, so any value at or above MaxUpgrade shows as +MAX.
			if (o.StrengthenTime >= coll.MaxUpgrade)
			{
				strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + " +MAX[-]";
			}
			else
			{
				strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("+{0}", o.StrengthenTime) +"[-]";
			}
		}
		else
		{
			var monsterconfig = MonsterManager.Instance.getMonsterConfigById(o.RoleID);
			if (monsterconfig != null)
			{
				name.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("{0}.{1}", o.Level, Language.Lang(monsterconfig.nameId)) +"[-]";
				// In this branch coll is null, so the text always takes the +n form.
				if (coll != null && o.StrengthenTime >= coll.MaxUpgrade)
				{
					strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + " +MAX[-]";
				}
				else
				{
					strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("+{0}", o.StrengthenTime) +"[-]";
				}
			}
			else
			{
				// With neither config found, only the strengthen text is cleared and the name
				// label keeps its previous text.
				strengthen.text = string.Empty;
			}
		}	
		
		title.text = Role.GetRoleJob((rpc.ERoleJob)o.PartnerJob);
		

			int colorModel = o.Quality;
			// The avatar path is "Texture/" plus the role's avatorName; the texture changes only
			// when the synchronous load returns an object.
			string avatarName = RoleCache.instance.GetRoleData(o.RoleID).avatorName;
			var obj = ResourceManager.Instance.LoadSync("Texture/" + avatarName);
			if (obj != null)
			{
				var t = obj as Texture;
				avatar.mainTexture = t;
			}
			// Quality is cast to eQuality to pick the tint for the quality sprite.
			quality.color = Role.GetRoleQuality((eQuality)colorModel);
			function.enabled = true;
			function.spriteName = UIRole.GetFunctionAsset((rpc.ERoleJob)o.PartnerJob);
	}
	
	
	/// <summary>
	/// Same steps as the publish overload, applied to a receive record.
	/// </summary>
	public void Init(rpc.Society_PartnerReceive o)
	{
		var coll = ColleagueManager.Instance.GetColleagueById(o.RoleID);
		if (coll != null)
		{
			name.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("{0}.{1}", o.Level, Language.Lang(coll.Name)) +"[-]";
			if (o.StrengthenTime >= coll.MaxUpgrade)
			{
				strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + " +MAX[-]";
			}
			else
			{
				strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("+{0}", o.StrengthenTime) +"[-]";
			}
		}
		else
		{
			var monsterconfig = MonsterManager.Instance.getMonsterConfigById(o.RoleID);
			if (monsterconfig != null)
			{
				name.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("{0}.{1}", o.Level, Language.Lang(monsterconfig.nameId)) +"[-]";
				if (coll != null && o.StrengthenTime >= coll.MaxUpgrade)
				{
					strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + " +MAX[-]";
				}
				else
				{
					strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("+{0}", o.StrengthenTime) +"[-]";
				}
			}
			else
			{
				strengthen.text = string.Empty;
			}
		}	
		
		title.text = Role.GetRoleJob((rpc.ERoleJob)o.PartnerJob);

			int colorModel = o.Quality;
			string avatarName = RoleCache.instance.GetRoleData(o.RoleID).avatorName;
			var obj = ResourceManager.Instance.LoadSync("Texture/" + avatarName);
			if (obj != null)
			{
				var t = obj as Texture;
				avatar.mainTexture = t;
			}
			quality.color = Role.GetRoleQuality((eQuality)colorModel);
			function.enabled = true;
			function.spriteName = UIRole.GetFunctionAsset((rpc.ERoleJob)o.PartnerJob);
	}
	/// <summary>
	/// Same steps again, applied to a society partner record.
	/// </summary>
	public void Init(rpc.Society_Partner o)
	{
		var coll = ColleagueManager.Instance.GetColleagueById(o.RoleID);
		if (coll != null)
		{
			name.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("{0}.{1}", o.Level, Language.Lang(coll.Name)) +"[-]";
			if (o.StrengthenTime >= coll.MaxUpgrade)
			{
				strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + " +MAX[-]";
			}
			else
			{
				strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("+{0}", o.StrengthenTime) +"[-]";
			}
		}
		else
		{
			var monsterconfig = MonsterManager.Instance.getMonsterConfigById(o.RoleID);
			if (monsterconfig != null)
			{
				name.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("{0}.{1}", o.Level, Language.Lang(monsterconfig.nameId)) +"[-]";
				if (coll != null && o.StrengthenTime >= coll.MaxUpgrade)
				{
					strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + " +MAX[-]";
				}
				else
				{
					strengthen.text = ConstantManager.Instance.mColorDict[o.Quality] + string.Format("+{0}", o.StrengthenTime) +"[-]";
				}
			}
			else
			{
				strengthen.text = string.Empty;
			}
		}	
		
		title.text = Role.GetRoleJob((rpc.ERoleJob)o.PartnerJob);
		

			int colorModel = o.Quality;
			string avatarName = RoleCache.instance.GetRoleData(o.RoleID).avatorName;
			var obj = ResourceManager.Instance.LoadSync("Texture/" + avatarName);
			if (obj != null)
			{
				var t = obj as Texture;
				avatar.mainTexture = t;
			}
			quality.color = Role.GetRoleQuality((eQuality)colorModel);
			function.enabled = true;
			function.spriteName = UIRole.GetFunctionAsset((rpc.ERoleJob)o.PartnerJob);
	}	
	/// <summary>
	/// Signature of a load callback; a null object leaves the avatar unchanged, otherwise it is
	/// assigned as a Texture.
	/// </summary>
	void LoadAvatarComplite(string pkg, string name, Object obj, object arg)
	{
		if (obj == null)
		{
			return;
		}
		var t = obj as Texture;
		avatar.mainTexture = t;
	}
}
