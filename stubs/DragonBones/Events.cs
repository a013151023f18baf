// Stand-in for the DragonBones runtime's events (Com.Norbenia.Events.Event, DragonBones.Events.FrameEvent): what an armature hands its listeners.
namespace Com.Norbenia.Events
{
	public class Event
	{
		public string Type;

		public Event(string type)
		{
			Type = type;
		}
	}
}

namespace DragonBones.Events
{
	/// <summary>Raised when a playing animation passes a frame that carries an event label.</summary>
	public class FrameEvent : Com.Norbenia.Events.Event
	{
		public const string MOVEMENT_FRAME_EVENT = "movementFrameEvent";
		public string AnimationName;
		public string FrameLabel;

		public FrameEvent(string animationName, string frameLabel) : base(MOVEMENT_FRAME_EVENT)
		{
			AnimationName = animationName;
			FrameLabel = frameLabel;
		}
	}
}
