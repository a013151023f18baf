/*
 * Projectile effect that spawns its prefab as a child and moves toward a target with iTween at the
 * data's bullet speed. Normal bullets keep the target set through MovePosition but at the
 * launcher's height, while chest bullets aim at the target's chest anchor. On arrival, ReachTarget
 * plays the hit for the fight record. It then destroys the effect, or for ChestCross first carries
 * it 1000 units past the target.
 */
using UnityEngine;

namespace Game2D
{
	public class PhyEffect : Effect 
	{
		public FightRecord record;
		float duration = 1;
		private int layer;
		float time = 0;
		float m_speed = 0;
		
		/// <summary>
		/// 播放特效
		/// </summary>
		override protected void Play()
		{
			// Without both a launcher and a target, the effect is destroyed at once.
			if(TargetActor == null || actor == null)
			{
				DestroyEffect();
				return;
			}
			
			GameObject display = GameObject.Instantiate(prefab) as GameObject;
			
			display.transform.parent = gameObject.transform;
			display.transform.localPosition = Vector3.zero;
			display.transform.localScale = new Vector3(1,1,0);
			
			EffectBehaviour obj = display.GetComponent<EffectBehaviour>();
			if(obj != null)
			{
				duration = obj.duration;
			}
			else
			{
				Debug.LogWarning("找不到特效脚本！ 特效名："+data.name);
			}
			m_speed = data.bulletSpeed;
			switch(BulletType)
			{
			case EffectBulletType.Normal:
				// Normal keeps the x and z set through MovePosition and takes only the current
				// world y.
				mMovePosition.y = gameObject.transform.position.y;
				break;
			case EffectBulletType.ChestCross:
				mMovePosition = TargetActor.GetActorBehaviour().Effect_Chest.transform.position;
				break;
			case EffectBulletType.Chest:
				mMovePosition = TargetActor.GetActorBehaviour().Effect_Chest.transform.position;
				break;
			default:
				DestroyEffect();
				return;
			}
			mMovePosition.z = mMovePosition.z-43f;
			iTween.Stop(gameObject);
			iTween.MoveTo(gameObject,iTween.Hash("position",mMovePosition,"speed",m_speed,"easeType","linear","looptyp","none","oncomplete","ReachTarget","oncompletetarget",gameObject));
			// The tilt is the asin of the unit direction's y, negated unless the first child's
			// name starts with Effect2; a direction of (0.6,0.8,0) gives about 53 degrees.
			Vector3 relativePos = (transform.position - mMovePosition).normalized; 
			if(transform.GetChild(0).name.StartsWith("Effect2"))
			{
				transform.rotation = Quaternion.Euler(new Vector3(0f,0f,Mathf.Asin(relativePos.y)*Mathf.Rad2Deg)); 
			}
			else
			{
				transform.rotation = Quaternion.Euler(new Vector3(0f,0f,-Mathf.Asin(relativePos.y)*Mathf.Rad2Deg)); 
			}
			
			
			layer = gameObject.layer;
			if(data.delayShowTime>0)
			{
				SceneController.changeLayerIncludeChildren(gameObject,19);
				Invoke("ResetLayer",data.delayShowTime);
			}
			else
			{
				ResetLayer();
			}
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
		
		private void ReachTarget()
		{
			if(record != null && actor != null)
			{
				actor.PlaySkillHit(record);
			}
			if(BulletType == EffectBulletType.ChestCross && actor != null)
			{
				// Launchers with isLeft continue 1000 units toward +x, and others toward -x.
				mMovePosition.x = mMovePosition.x+(actor.actor.isLeft?1000:-1000);
				iTween.MoveTo(gameObject,iTween.Hash("position",mMovePosition,"speed",m_speed,"easeType","linear","looptyp","none","oncomplete","DestroyEffect","oncompletetarget",gameObject));
			}
			else
			{
				DestroyEffect();
			}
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
