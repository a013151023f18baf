/*
 * Effect that instantiates the loaded prefab as a child, optionally holds it on another layer for
 * a delay, and plays its sound. After the prefab's duration plus the data's interval, it either
 * destroys itself or replays.
 */
using UnityEngine;

namespace Game2D
{
	public class Particle3DEffect : Effect 
	{
		public FightRecord record;
		private int layer;
		GameObject display;
		EffectBehaviour effectBehaviour;
		
		override protected void Play()
		{
			if(data.isFollowCamera)
			{
				// Following the camera reparents the whole effect under the scene camera.
				gameObject.transform.parent = BlockManager.Instance.m_SceneCamera.gameObject.transform;
			}
			// On a replay, the previous instance is destroyed before a new one is created.
			if(display != null)
			{
				GameObject.Destroy(display);
			}
			display = GameObject.Instantiate(prefab) as GameObject;
			//场景中存在的特效(例如“烟_dam”)变形到这里时，缩放会出问题（原因未知）
			Vector3 localPosition = display.transform.localPosition;
			Vector3 localScale = display.transform.localScale;
			display.transform.parent = gameObject.transform;
			display.transform.localPosition = localPosition;
			display.transform.localScale = localScale;
			
			effectBehaviour = display.GetComponent<EffectBehaviour>();
			if(effectBehaviour == null)
			{
				Debug.LogWarning("找不到特效脚本！ 特效名："+data.name);
			}
			layer = gameObject.layer;
			if(data.delayShowTime>0)
			{
				// Layer 19 is applied while waiting; ResetLayer restores the saved layer after
				// delayShowTime seconds.
				SceneController.changeLayerIncludeChildren(gameObject,19);
				Invoke("ResetLayer",data.delayShowTime);
			}
			else
			{
				ResetLayer();
			}
			Invoke("EffectEnd",(effectBehaviour != null ? effectBehaviour.duration : 0f)+data.interval);
		}
		private void ResetLayer()
		{
			if(layer != gameObject.layer)
			{
				SceneController.changeLayerIncludeChildren(gameObject,layer);
			}
			SceneController.changeLayerIncludeChildren(gameObject,gameObject.layer);
			
			MusicManager.Instance.PlaySE(data.seName);
		}
		
		//特效结束,销毁或循环
		private void EffectEnd()
		{
			if(effect == null 
				|| effectBehaviour == null)
			{
				DestroyEffect();
				return;
			}
			
			// 特效不循环则销毁
			if (effect.isLoop == false) {
				DestroyEffect();
				return;
			}
			
			// When the prefab loops by itself, no replay is scheduled and the object stays alive.
			if(effectBehaviour.isLoop == true)
			{
				return;
			}
			
			Play();
		}
		
		/// <summary>
		/// 销毁产生的特效预设体
		/// </summary>
		private void DestroyEffect()
		{
			GameObject.Destroy(gameObject);
		}
	}
}
