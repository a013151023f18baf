/*
 * Holds the queue of partner results waiting to be shown, plus the current entry.
 * showPartnerShowInfo opens PartnerShow for the queue head only when no such panel exists and
 * either forceShow is 1 or the entry's isShow is set. PartnerShow.CloseShow removes the head and
 * advances the queue.
 */
using System.Collections.Generic;

namespace SyviZo
{
	public class sPartnerShowInfo
	{
		public bool isShow;

		public Role role;

		public int goodsId;
	}

	public class PartnerShowManager
	{
		private static PartnerShowManager m_PartnerShow;

		public sPartnerShowInfo mInfo;

		public List<sPartnerShowInfo> msPartnerShowInfoList = new List<sPartnerShowInfo>();

		public int forceShow = -1;

		public static PartnerShowManager Instance
		{
			get
			{
				if (m_PartnerShow == null)
				{
					m_PartnerShow = new PartnerShowManager();
				}
				return m_PartnerShow;
			}
		}

		public void addPartnerShowInfo(sPartnerShowInfo info)
		{
			msPartnerShowInfoList.Add(info);
		}

		public void showPartnerShowInfo(NoParamCallback callback = null, bool strengthsucss = true)
		{
			if (!UIManager.Instance.hasPanel(ePanelType.PartnerShow) && msPartnerShowInfoList.Count >= 1)
			{
				mInfo = msPartnerShowInfoList[0];
				if (forceShow == 1)
				{
					PartnerShow.OpenPanel(callback);
				}
				else if (mInfo.isShow)
				{
					PartnerShow.OpenPanel(callback);
				}
				// The sound plays whenever strengthsucss is set, even if no panel was opened.
				if (strengthsucss)
				{
					UIMusic.Instance.PlayUISound(eMusicType.PartnerStrengthenCompose);
				}
			}
		}
	}
}
