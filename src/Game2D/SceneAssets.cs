/*
 * Lazily created singleton that loads shared UI prefabs synchronously by element type.
 */
using UnityEngine;
namespace Game2D
{
    public class SceneAssets
    {
		private static SceneAssets mInstance;

        
		public static SceneAssets instance
		{
			get
			{
				if (mInstance == null)
					mInstance = new SceneAssets();
				return mInstance;
			}
		}
		
		public enum eType
		{
			Fight,
			TalkBubble,
			BuffIcon,
		}
		/// <summary>
		/// Each call does a fresh synchronous load through UIManager; an unlisted type returns
		/// null.
		/// </summary>
		public GameObject GetSprite(eType type)
		{
			switch (type)	
			{				
				case eType.Fight:
					return UIManager.Instance.LoadSync(ePanelAttribution.BattleUI, "NewUI/BattleUI/ElementsForUI/", "FightSprite");
				case eType.TalkBubble:
					return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "TalkBubblePanel");
				case eType.BuffIcon:
					return UIManager.Instance.LoadSync(ePanelAttribution.GameUI, "NewUI/GameUI/ElementsForUI/", "BuffIcon");
				default:
					return null;
			}
		}
	}
}
