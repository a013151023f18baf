/*
 * Describes one visual effect attached to a buff and plays it on a scene actor. Start shows the
 * effect for each Loop or Start use type, and End shows End-type effects and then destroys what is
 * tracked. Only looping effects are stored in effectGoArr, so they are the ones CloseEffect
 * removes. Copy duplicates a table entry so each buff instance has its own tracking list.
 */
using System.Collections.Generic;
using UnityEngine;
using Game2D;
using QtUtilities;

public class BuffEffect
{
	public string id;
	public string effectId;
	public List<BuffEffectUseType> useTypeArr = new List<BuffEffectUseType> ();//1=加载时执行一次，2=结束时执行一次
	public float useInterval;
	public int seId;
	public float seValue;
	public float fadeoutTime;
	public int targetActorIndex;//目标acotr的index
	public List<GameObject> effectGoArr = new List<GameObject> ();

	public BuffEffect ()
	{
	}

	/// <summary>
	/// The use types go into a fresh list, and effectGoArr is rebuilt holding the same GameObject
	/// references as the source.
	/// </summary>
	public BuffEffect Copy (BuffEffect buffEffect)
	{
		this.id = buffEffect.id;	
		this.effectId = buffEffect.effectId;
		this.useTypeArr.Clear ();
		for (int i = 0; i != buffEffect.useTypeArr.Count; i++) {
			this.useTypeArr.Add (buffEffect.useTypeArr [i]);
		}
		this.useInterval = buffEffect.useInterval;
		this.seId = buffEffect.seId;
		this.seValue = buffEffect.seValue;
		this.fadeoutTime = buffEffect.fadeoutTime;
		this.targetActorIndex = buffEffect.targetActorIndex;
		this.effectGoArr.Clear ();
		for (int i = 0; i != buffEffect.effectGoArr.Count; i++) {
			this.effectGoArr.Add (buffEffect.effectGoArr [i]);
		}
		return this;
	}

	//显示单个特效物体
	public void ShowEffect (EffectData effectData)
	{
		// The target actor is looked up on every call, so null data or an actor missing from the
		// scene makes this do nothing.
		Actor toActor = SceneController.instance.GetActor (targetActorIndex);
		if (effectData == null || toActor == null) {
			return;
		}
		if (effectData.isLoop) {//循环播放
			effectGoArr.Add (toActor.__addEffect (effectData, toActor, 0.0f, null, true));//外放的特效都加到挂点上
		} else {//一次性的，唱完就消失
			toActor.__addEffect (effectData, toActor, 0.0f, null, true);
		}
	}

	//关闭单个特效物体
	public void CloseEffect ()
	{
		for (int i = 0; i != effectGoArr.Count; i++) {
			// Entries already destroyed compare equal to null in Unity and are skipped.
			if (effectGoArr [i] == null) {
				continue;
			}
			GameObject.Destroy (effectGoArr [i]);
		}
	}

	//开始播放
	public void Start ()
	{
		for (int j = 0; j != useTypeArr.Count; j++) {
			switch (useTypeArr [j]) {
			case BuffEffectUseType.Loop:
				EffectData effectData = SkillCache.instance.GetEffectData (effectId);
				// The loop flag and interval are set on the data before showing it, so ShowEffect
				// keeps the spawned object for later removal.
				effectData.isLoop = true;
				effectData.interval = useInterval;
				ShowEffect (effectData);
				break;
			case BuffEffectUseType.Start:
				{
					EffectData effectData2 = SkillCache.instance.GetEffectData (effectId);
					ShowEffect (effectData2);
				}
				break;
			}
		}
	}

	//结束播放
	public void End ()
	{
		for (int j = 0; j != useTypeArr.Count; j++) {
			BuffEffectUseType buffEffectUseType = useTypeArr [j];
			switch (buffEffectUseType) {
			case BuffEffectUseType.End:
				{
					//如果类型为buff消失时调用一次
					EffectData effectData = SkillCache.instance.GetEffectData (effectId);//生成单个特效数据
					ShowEffect (effectData);
				}
				break;
			}
		}
		CloseEffect ();//结束时让这个特效消失
	}
}
