// Stand-in for the EasyTouch plug-in: no touch device feeds it; the host hands it the swipes that typed input asks for.
public class EasyTouch
{
	public enum SwipeDirection { None, Left, Right, Up, Down }

	public delegate void SwipeEndHandler(Gesture gesture);

	public static event SwipeEndHandler On_SwipeEnd;

	/// <summary>A finished swipe in one direction, told to the On_SwipeEnd handlers.</summary>
	public static void Swipe(SwipeDirection direction)
	{
		Gesture gesture = new Gesture();
		gesture.swipe = direction;
		if (On_SwipeEnd != null)
			On_SwipeEnd(gesture);
	}
}

public class Gesture
{
	public EasyTouch.SwipeDirection swipe;
}
