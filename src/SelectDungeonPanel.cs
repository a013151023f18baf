/*
 * A panel that attaches handlers to its back and fight buttons in Start. After the base Open or
 * Close runs, it makes sure its GameObject is active when opened and inactive when closed.
 */
using UnityEngine;

public class SelectDungeonPanel :ViewPanel {	
	public const string NAME = "SelectDungeonPanel";

	public UIEventListener backBtn;
	public UIEventListener fightBtn;

    void Start()
	{
		backBtn.onClick += BackBtnHandler;
		fightBtn.onClick += FightBtnHandler;
	}
	
	void BackBtnHandler(GameObject go) {
	}
	
	void FightBtnHandler(GameObject go) {
	}

	public override string panelName 
	{
		get
		{
			return NAME;
		}
	}
	
	public override void Open ()
	{
		base.Open();
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
	}
	
	public override void Close ()
	{
		base.Close();
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
	}
}
