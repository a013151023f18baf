/*
 * Base effect component that holds an effect's data, facing, position and bullet settings, and
 * defers visual work until Unity's Start. The setters for data, direction and position store their
 * values but only act once isStart is true. Start then runs Init, which reapplies direction and
 * position and loads the prefab named in the data. Subclasses override Play to spawn and drive the
 * loaded prefab.
 */
using UnityEngine;

namespace Game2D
{
	public class Effect : MonoBehaviour 
	{
		protected Direction mDirection;
		protected bool isStart = false;
		protected EffectData effect;
		protected Vector3 mPosition = Vector3.zero;
		protected float mSpeed = 4f;
		protected Vector3 mMovePosition = Vector3.zero;
		protected EffectBulletType mBulletType;
		protected Actor mTargetActor;
		
		public Actor actor;
		protected Object prefab;
		
		void Awake()
		{
		}
		
		void Start()
		{
			// Set before Init so that the setters Init calls actually apply instead of returning
			// early.
			isStart = true;
			Init();
			gameObject.tag = "Effects";
		}
		
		protected virtual void OnDestroy()
		{
		}
		
		/// <summary>
		/// 设置实体类数据
		/// </summary>
		public EffectData data
		{
			set
			{
				effect = value;
				UpdateEffectData();
			}
			get { return effect; }
		}
		
		/// <summary>
		/// 朝向
		/// </summary>
		public Direction direction
		{
			get { return mDirection; }
			set
			{
				mDirection = value;
				UpdateDirection();
			}
		}
		
		/// <summary>
		/// 速度
		/// </summary>
		public float speed
		{
			get { return mSpeed; }
			set 
			{
				mSpeed = value;
			}
		}
		
		/// <summary>
		/// 移动位置
		/// </summary>
		public virtual Vector3 MovePosition
		{
			get
			{
				// The getter reports the current transform position, not the stored move target.
				return transform.localPosition;
			}
			set
			{
				mMovePosition = value;
			}
		}
		/// <summary>
		/// 子弹类型
		/// </summary>
		public virtual EffectBulletType BulletType
		{
			get { return mBulletType; }
			set {
				mBulletType = value;
			}
		}
		
		/// <summary>
		/// 目标角色
		/// </summary>
		public virtual Actor TargetActor
		{
			get { return mTargetActor; }
			set {
				mTargetActor = value;
			}
		}
		
		/// <summary>
		/// 设置特效位置
		/// </summary>
		public virtual Vector3 position
		{
			set
			{
				mPosition = value;
				// Before Start the value is only cached, and Init applies it later.
				if(isStart)
				{
					transform.localPosition = mPosition;
				}
			}
			get { 
				return transform.localPosition; 
			}
		}
		
		/// <summary>
		/// 初始化
		/// </summary>
		public virtual void Init()
		{
			direction = mDirection;
			position = mPosition;
			
			UpdateEffectData();
		}
		
		/// <summary>
		/// 更新特效数据
		/// </summary>
		protected virtual void UpdateEffectData()
		{
			if (isStart == false) {
				return;
			}
			
			if (effect == null) {
				return;
			}
			
			if (string.IsNullOrEmpty(effect.name)) {
				Global.LogError(">> EffectData name is null. id = " + effect.id);
				return;
			}
			
			ResourceLoad(effect.name);
		}
		
		/// <summary>
		/// 加载预设
		/// </summary>
		/// <param name="effectName">特效名称</param>
		private void ResourceLoad(string effectName)
		{
			string ss = "Effects/" + effectName;
			// Actors whose isLeft is false first try the Effect2 variant and fall back to the
			// Effect variant if it does not load.
			if(actor.actor.isLeft == false)
			{
				prefab = ResourceManager.Instance.LoadSync(ss, "Effect2");
			}
			if(prefab == null)
			{
				prefab = ResourceManager.Instance.LoadSync(ss, "Effect");
			}
			// Play runs only when a prefab is available.
			if(prefab != null) Play();
		}

		virtual protected void Play()
		{
		}
		
		/// <summary>
		/// 更新朝向
		/// </summary>
		virtual protected void UpdateDirection()
		{
			if (isStart == false) {
				return;
			}
			
			Vector3 localScale = transform.localScale;
			float scale = 1f;
			if (mDirection == Direction.Left) {
				scale = -1f;
			}
			// Only the sign of x changes and its magnitude is kept: a Left facing makes x negative
			// and any other facing makes it positive, so x=2 becomes -2 for Left.
			transform.localScale = new Vector3(Mathf.Abs(localScale.x) * scale, localScale.y, localScale.z);
		}
	}
}
