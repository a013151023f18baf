// Stand-in for the EasyTouch plug-in: its gesture events exist, but no touch device feeds them, so none ever arrives.
public class EasyTouch
{
	public enum SwipeDirection { None, Left, Right, Up, Down }

	public delegate void SwipeEndHandler(Gesture gesture);

	public static event SwipeEndHandler On_SwipeEnd;
}

public class Gesture
{
	public EasyTouch.SwipeDirection swipe;
}
