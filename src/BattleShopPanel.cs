/*
 * Runs a timed purchase screen. OpenPanel shows the panel and calls init, which centres one cell
 * per offered item and starts a countdown of ShopSecond seconds. Clicking a cell toggles its
 * purchase mark in buyList, whose indexes match curMsg.items. When time runs out, doBuy sends the
 * marked item ids, the caller's callback runs, and the panel closes.
 */
using UnityEngine;
using rpc;

public class BattleShopPanel : ViewPanel {
	private const int GOOD_DISTANCE = 140;

	public UILabel Score;
	public UILabel Medal;
	public GameObject GoodCell;
	public UISprite Strip; // 倒计时
	public UILabel Countdown;
	public UILabel GainScore;

	private S2C_SocietyWarBuyInfo curMsg;
	/// <summary>
	/// One entry per offered item, added even for items skipped as unknown, so indexes stay aligned
	/// with curMsg.items.
	/// </summary>
	private System.Collections.Generic.List<bool> buyList = new System.Collections.Generic.List<bool>();

	public static void OpenPanel(S2C_SocietyWarBuyInfo msg, NoParamCallback callback) {
		BattleShopPanel panel = UIManager.Instance.ShowPanel(ePanelType.BattleShopPanel) as BattleShopPanel;
		panel.init(msg, callback);
	}

	private void init(S2C_SocietyWarBuyInfo msg, NoParamCallback callback) {
		this.curMsg = msg;
		this.Score.text = "" + msg.gotScore;
		this.Medal.text = "" + msg.gotMedal;
		this.GoodCell.SetActive(false);
		// Society posts 1, 2 and 0 pick their gain text; any other value leaves GainScore as it
		// was.
		switch(Account.instance.mSocietyPost)
		{
		case 1:
			this.GainScore.text = Language.Lang(1000000369, SocietyBattleManager.Instance.ChairmanGain);
			break;
		case 2:
			this.GainScore.text = Language.Lang(1000000370, SocietyBattleManager.Instance.ElderGain);
			break;
		case 0:
			this.GainScore.text = Language.Lang(1000000371, SocietyBattleManager.Instance.MemberGain);
			break;
		}


		// Centres the row. For 3 items, basePos is -140, giving positions -140, 0 and 140.
		Vector3 basePos = new Vector3(-(msg.items.Count - 1) * 0.5f * GOOD_DISTANCE, 0, 0);
		for (int i = 0; i < msg.items.Count; ++i) {
			this.buyList.Add(false);

			SocietyWarBuyInfo info = msg.items[i];
			ItemBase itemBase = ItemFactory.Instance.GetItemData(info.itemID);
			if (itemBase == null)
			{
				continue;
			}
			GameObject clone = GameObject.Instantiate(this.GoodCell) as GameObject;
			clone.SetActive(true);
			clone.transform.parent = this.GoodCell.transform.parent;
			clone.transform.localScale = Vector3.one;
			clone.transform.localPosition = new Vector3(i * GOOD_DISTANCE, 0, 0) + basePos;

			RewardData data = clone.GetComponent<RewardData>();
			data.SetData(1, info.itemID, 1);

			Util.getChildren(clone, "Label").GetComponent<UILabel>().text = Language.Lang(itemBase.m_NameId);
			Util.getChildren(clone, "CurrencyIcon").GetComponent<UISprite>().spriteName = ConstantManager.Instance.mCurrencyIcon[(CurrencyType)info.currencyType];
			Util.getChildren(clone, "CurrencyNumber").GetComponent<UILabel>().text = "" + info.price;

			Util.getChildren(clone, "Flag").transform.localScale = Vector3.zero;
			UIEventListener uiEventListener = clone.GetComponent<UIEventListener>();
			// Binds each cell's click to onClick_Item with that cell's item index.
			uiEventListener.onClick = new UIEventListener.VoidDelegate(Util.ConstructOneParamCallback<int, GameObject>(this.onClick_Item, i).Invoke);
		}

		// At the end of the countdown the purchase request is sent first, then callback, then the
		// close.
		MyTimer.Run(base.gameObject, (float)SocietyBattleManager.Instance.ShopSecond, new ThreeParamCallback<float, float, object>(updateCallback), (param) => {
			doBuy();
			callback();
			UIManager.Instance.ClosePanel(ePanelType.BattleShopPanel, 0);
		});
	}
	
	private void updateCallback(float delta, float duration, object param) {
		// The strip shrinks as time passes. Adding 0.95 before flooring rounds the seconds left
		// upward, except within 0.05 of a whole number: 2.1 seconds left shows 3, and 2.0 shows 2.
		float t = delta / duration;
		this.Strip.transform.localScale = new Vector3(1 - t, 1, 1);
		this.Countdown.text = Language.Lang(1000000368, Mathf.FloorToInt(duration - delta + 0.95f));
	}

	/// <summary>
	/// A marked item can always be unmarked. Marking checks only this item's price against the
	/// current balance and shows a message either way.
	/// </summary>
	private void onClick_Item(int index, GameObject go) {
		GameObject flag_go = Util.getChildren(go, "Flag");
		if (this.buyList[index]) {
			this.buyList[index] = false;
			flag_go.transform.localScale = Vector3.zero;
		}
		else {
			SocietyWarBuyInfo info = this.curMsg.items[index];
			CurrencyType ct = (CurrencyType)info.currencyType;
			ItemBase itemBase = ItemFactory.Instance.GetItemData(info.itemID);
			if (Account.instance.getCurrency(ct) >= info.price) {
				this.buyList[index] = true;
				flag_go.transform.localScale = Vector3.one;
                MsgPopPanel.PopMsg(Language.Lang(1000000373, Language.Lang(itemBase.m_NameId)), 1, true);
			} else {
                MsgPopPanel.PopMsg(Language.Lang(1000000372, ConstantManager.Instance.mCurrencyName[ct]), 1, true);
			}
		}
	}

	// 退出的时候, 发出购买请求.
	private void doBuy() {
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		for (int i = 0; i < this.buyList.Count; ++i) {
			if (this.buyList[i]) {
				list.Add(this.curMsg.items[i].itemID);
			}
		}
		// No request is sent when nothing is marked.
		if (list.Count > 0) {
			SocietyBattleManager.Instance.OnProtocol_C2S_SocietyWarBuy(list);
		}
	}

}
