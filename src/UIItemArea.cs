/*
 * Fills an area row from the area record that matches the inspector-set area_id. It shows either
 * the difficulty with a level range or only a red name.
 */
using UnityEngine;

public class UIItemArea : MonoBehaviour
{
	public UILabel name;
	public UILabel difficulty;
	public int area_id;
	
	public void Init(bool showDifficulty)
	{
		Area area = LevelManager.Instance.GetAreaById(area_id);
		
		// When no area matches, both labels keep whatever text they had before.
		if (area == null)
		{
			return;
		}
		
		if (showDifficulty)
		{
			difficulty.text = Chapter.DifficultyColorFormat(Chapter.GetDifficultyText(area.difficulty), area.difficulty);
			
			difficulty.gameObject.SetActive(true);
			// The level range is appended in full-width brackets. For example, min 10 and max 20
			// gives "Name（10~20Lv）".
			name.text = Language.Lang(area.name_id) + "（"+area.minLevel+"~"+area.maxLevel+"Lv）";
		}
		else
		{
			difficulty.gameObject.SetActive(false);
			name.text = "[FF0000]" + Language.Lang(area.name_id) + "[-]";
		}
	}
}
