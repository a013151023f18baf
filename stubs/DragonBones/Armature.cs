// Stand-in for the DragonBones runtime's armature, bones, slots, animation and world clock: plays the named animation for its duration as the clock advances and raises its frame and complete events; the bones carry plain 2D transforms.
using System;
using System.Collections.Generic;
using Com.Norbenia.Events;
using DragonBones.Animation;
using DragonBones.Core;
using DragonBones.Display;
using DragonBones.Events;
using DragonBones.Objects;

namespace DragonBones
{
	public class Bone : DBObject
	{
		/// <summary>A child takes its parent's scale while this is at least the child's scale type.</summary>
		public int ScaleMode = 1;
	}

	public class Slot : DBObject
	{
		public int ZOrder;
		public List<object> DisplayList = new List<object>();

		public static readonly Comparison<Slot> SlotCompareFunc = (a, b) => a.ZOrder.CompareTo(b.ZOrder);

		public UnityBoneDisplay Display
		{
			get { return DisplayList[0] as UnityBoneDisplay; }
		}

		public override void update()
		{
			base.update();
			UnityBoneDisplay display = Display;
			display.Dummy[0] = _global.X;
			display.Dummy[1] = _global.Y;
			float w = display.Width * 0.5f, h = display.Height * 0.5f;
			float[] corners = { -w, -h, w, -h, w, h, -w, h };
			for (int i = 0; i < 8; i += 2)
			{
				display.Vetices[i] = _globalTransformMatrix.A * corners[i] + _globalTransformMatrix.C * corners[i + 1] + _globalTransformMatrix.Tx;
				display.Vetices[i + 1] = _globalTransformMatrix.B * corners[i] + _globalTransformMatrix.D * corners[i + 1] + _globalTransformMatrix.Ty;
			}
		}
	}

	public class Armature : IAnimatable
	{
		public ArmatureData Data;
		public object Display;
		public global::DragonBones.Animation.Animation Animation;
		List<Bone> bones = new List<Bone>();
		List<Slot> slots = new List<Slot>();
		List<KeyValuePair<string, Action<Event>>> listeners = new List<KeyValuePair<string, Action<Event>>>();

		public Armature(ArmatureData data)
		{
			Data = data;
			Animation = new global::DragonBones.Animation.Animation(this);
		}

		public void addDBObject(DBObject o)
		{
			if (o is Bone)
				bones.Add((Bone)o);
			else if (o is Slot)
				slots.Add((Slot)o);
		}

		public void removeDBObject(DBObject o)
		{
			if (o is Bone)
				bones.Remove((Bone)o);
			else if (o is Slot)
				slots.Remove((Slot)o);
		}

		public Slot GetSlot(string name)
		{
			return slots.Find(s => s.Name == name);
		}

		public void AddEventListener(string type, Action<Event> listener)
		{
			listeners.Add(new KeyValuePair<string, Action<Event>>(type, listener));
		}

		public void RemoveEventListener(string type, Action<Event> listener)
		{
			listeners.RemoveAll(l => l.Key == type && l.Value == listener);
		}

		public void DispatchEvent(Event e)
		{
			foreach (KeyValuePair<string, Action<Event>> l in listeners.ToArray())
			{
				if (l.Key == e.Type)
					l.Value(e);
			}
		}

		public void AdvanceTime(float passedTime)
		{
			Animation.AdvanceTime(passedTime);
			foreach (Bone bone in bones)
				bone.update();
			foreach (Slot slot in slots)
				slot.update();
			if (Display is UnityArmatureDisplay)
				((UnityArmatureDisplay)Display).UpdateDisplay(slots);
		}
	}
}

namespace DragonBones.Animation
{
	public class Animation
	{
		public float TimeScale = 1f;
		Armature armature;
		AnimationData current;
		float time;
		float duration;
		float playTimes;
		int loops;

		public Animation(Armature armature)
		{
			this.armature = armature;
		}

		public bool IsPlaying { get; private set; }

		/// <summary>Plays the animation for duration seconds (its own length when not positive), playTimes times (0: for ever).</summary>
		public void GotoAndPlay(string animationName, float fadeInTime, float duration, float playTimes, int layer, string group, string fadeOutMode, bool pauseFadeOut, bool pauseFadeIn, bool displayControl)
		{
			// In this stub only the name, duration and playTimes are used, and fadeInTime, layer,
			// group, fadeOutMode, the pause flags and displayControl are ignored, unlike
			// DragonBones, which fades the new animation in over fadeInTime.
			current = armature.Data.Animations.Find(a => a.Name == animationName);
			IsPlaying = current != null;
			this.duration = current == null ? 0f : duration > 0f ? duration : current.Duration;
			this.playTimes = playTimes;
			time = 0f;
			loops = 0;
		}

		public void AdvanceTime(float passedTime)
		{
			if (!IsPlaying)
				return;
			AnimationData animation = current;
			float last = time;
			time += passedTime * TimeScale;
			float scale = animation.Duration > 0f ? duration / animation.Duration : 0f;
			List<Event> events = new List<Event>();
			foreach (FrameData frame in animation.Frames)
			{
				float position = frame.Position * scale;
				if (frame.Event != null && position >= last && position < time)
					events.Add(new FrameEvent(animation.Name, frame.Event));
			}
			if (time >= duration)
			{
				loops++;
				if (playTimes > 0f && loops >= playTimes)
				{
					IsPlaying = false;
					time = duration;
					events.Add(new Event("complete"));
				}
				else
				{
					time = duration > 0f ? time % duration : 0f;
				}
			}
			foreach (Event e in events)
				armature.DispatchEvent(e);
		}
	}

	public class WorldClock
	{
		public static WorldClock Clock = new WorldClock();
		List<IAnimatable> animatables = new List<IAnimatable>();

		public void Add(IAnimatable animatable)
		{
			if (!animatables.Contains(animatable))
				animatables.Add(animatable);
		}

		public void Remove(IAnimatable animatable)
		{
			animatables.Remove(animatable);
		}

		public void AdvanceTime(float passedTime)
		{
			foreach (IAnimatable animatable in animatables.ToArray())
				animatable.AdvanceTime(passedTime);
		}
	}
}
