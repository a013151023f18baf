/*
 * Forwards press, release and click events from a dungeon button to the chapter panel. The panel
 * gets the chapter id, dungeon id and button object that were stored by init.
 */
using UnityEngine;

public class UIBtnDungeon : MonoBehaviour
{
	private GameObject mGo;
	private int mChapterId;
	private int mDungeonId;
	private ChapterPanel chapterPanel;
	
	/// <summary>
	/// The panel is looked up once, here. If it is not registered at that time, the field stays
	/// null and every later event is silently dropped.
	/// </summary>
	public void init(GameObject go, int chapterId, int dungeonId)
	{
		mGo = go;
		mChapterId = chapterId;
		mDungeonId = dungeonId;
		chapterPanel = UIManager.Instance.GetPanel(ePanelType.ChapterPanel) as ChapterPanel;
	}
	
	public void onClick()
	{
		// A chapter id or dungeon id of zero means no dungeon is assigned. A click then shows a
		// message box instead, while press and release do nothing.
		if (mChapterId != 0 && mDungeonId != 0)
		{
			if (chapterPanel != null)
			{
				chapterPanel.clickDungeon(mChapterId, mDungeonId, mGo);
			}
		}
		else
		{
			MsgBox.Show(1570300);
		}
	}
	
	public void onPress()
	{
		if (mChapterId != 0 && mDungeonId != 0)
		{
			if (chapterPanel != null)
			{
				chapterPanel.showActionLabel (true, mGo, mDungeonId);
			}
		}
	}
	
	public void onRelease()
	{
		if (mChapterId != 0 && mDungeonId != 0)
		{
			if (chapterPanel != null)
			{
				chapterPanel.showActionLabel(false, mGo, mDungeonId);
			}
		}
	}
}
