/*
 * Builds a name plate under a parent. Create loads the prefab synchronously, makes a copy, sets it
 * to the parent's layer and places it at local origin with unit scale. init then sets the quality
 * icon, a "level.name" line, and the society name in brackets followed by a localized string.
 */
using UnityEngine;

public class TopInfo1 : MonoBehaviour {

    private const string RESOURCE_PATH = "NewUI/GameUI/ElementsForUI/TopInfo1";

    public UISprite QualityIcon;
    public UILabel Info;
    public UILabel SocietyInfo;
	
	public static TopInfo1 Create(GameObject parent, string name,int level,eQuality quality,string societyName)
	{
		GameObject objTop1 = ResourceManager.Instance.LoadSync(RESOURCE_PATH) as GameObject;
		objTop1 = Instantiate(objTop1) as GameObject;
		MyTools.ChangeLayer(objTop1,parent.layer,false);
		objTop1.transform.parent = parent.transform;
		objTop1.transform.localScale = Vector3.one;
		objTop1.transform.localPosition = Vector3.zero;
		TopInfo1 top1 = objTop1.GetComponent<TopInfo1>();
		top1.init(name,level,quality,societyName);
		return top1;
	}

	private void init(string name, int level, eQuality quality, string societyName)
    {
        QualityIcon.spriteName = ItemBase.GetQualityAsset(quality);
        // Level 12 and name "Rook" show as "12.Rook".
        Info.text = level + "." + name;    
        // The society name goes in square brackets, then two spaces and the localized text.
        SocietyInfo.text = "[" + societyName + "]  " + Language.Lang(1000000398);
    }
}
