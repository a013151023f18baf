/*
 * Delayed UI animations driven by MyTimer entries placed on a host object, which defaults to the
 * target's own GameObject. BeginAlpha, BeginPosition and BeginScale wait out the delay with a
 * timeout and then call the tween type's Begin. MoveTo, BeginNumber, BeginScroll and
 * BeginCameraScale instead run a timer whose update callback interpolates by elapsed time over
 * duration. With a zero duration, those four jump straight to the end value.
 */
using UnityEngine;

public class MyTween : MonoBehaviour
{
	delegate UITweener TweenCallback<T>(GameObject go, float duration, T param);

	private static void BeginPlay<T>(TweenCallback<T> callback, GameObject go, float duration, T param, float delay = 0f, GameObject parent = null)
	{
		parent = parent != null ? parent : go;
		// The timeout lives on parent, so clearing parent's timers cancels a tween that has not
		// started yet.
		MyTimer.SetTimeout (parent, delay, (object o)=> {
			callback(go, duration, param);
		});
	}

	public static void BeginAlpha(GameObject go, float duration, float alpha, float delay = 0f, GameObject parent = null)
	{
		BeginPlay (TweenAlpha.Begin, go, duration, alpha, delay, parent);
	}

	public static void BeginPosition(GameObject go, float duration, Vector3 position, float delay = 0f, GameObject parent = null)
	{
		BeginPlay (TweenPosition.Begin, go, duration, position, delay, parent);
	}
		
	public static void BeginScale(GameObject go, float duration, Vector3 scale, float delay = 0f, GameObject parent = null)
	{
		BeginPlay (TweenScale.Begin, go, duration, scale, delay, parent);
	}

	public static void MoveTo(GameObject go, float duration, Vector3 position, float delay = 0f, GameObject parent = null)
	{
		parent = parent != null ? parent : go;
		Vector3 originalPos = Vector3.zero;
		// The timeout sits ahead of the run in the list, so the start position is read in the same
		// Update where interpolation begins; with no delay it is read immediately.
		MyTimer.SetTimeout (parent, delay, (object param)=>{originalPos=go.transform.localPosition;});
		MyTimer.Run (parent, duration, (delta, duration1, param)=>{ 
			// t goes from 0 to 1; for example, duration 2 at delta 0.5 moves a quarter of the way.
			float t = duration > 0 ? delta / duration : 1f;
			go.transform.localPosition = originalPos+ t*(position-originalPos);
		}, null, null, delay);
	}

	public static void BeginNumber(UILabel label, float duration, int number, float delay = 0f, GameObject parent = null)
	{
		parent = parent != null ? parent : label.gameObject;
		int lastNumber = 0;
		MyTimer.Run(parent, duration, (float delta, float d, object param) => {
			// number × delta/duration is truncated to an int; for example, 100 over 2 s at delta
			// 0.5 gives 25, which is passed to Util.AdjustShowNumber along with the last shown
			// value.
			lastNumber = Util.AdjustShowNumber ((int)(number * (duration == 0f ? 1f : delta/duration)), lastNumber, number);
			label.text = lastNumber + string.Empty;
		}, null, null, delay);
	}

	public static void BeginScroll(UIScrollView scrollView, float duration, Vector3 position, float delay = 0f, GameObject parent = null)
	{
		parent = parent != null ? parent : scrollView.gameObject;
		float lastDelta = 0;
		MyTimer.Run(parent, duration, (float delta, float d, object param) => {
			// Each step moves by the share of position for the time since the last step, so the
			// steps add up to position. The panel's clip offset moves the opposite way.
			Vector3 offset = (duration == 0f ? 1:(delta - lastDelta)/duration) * position;
			scrollView.transform.localPosition += offset;
			scrollView.GetComponent<UIPanel>().clipOffset -= new Vector2(offset.x, offset.y);
			lastDelta = delta;
		}, null, null, delay);
	}
	public static void BeginCameraScale(Camera camera, float duration, float orthographicSize, float delay = 0f)
	{
		float originalSize = 0f;
		// The start size is captured the same way as MoveTo's start position.
		MyTimer.SetTimeout (camera.gameObject, delay, (object param)=>{originalSize=camera.orthographicSize;});
		MyTimer.Run (camera.gameObject, duration, (delta, duration1, param)=>{ 
			float t = duration > 0 ? delta / duration : 1f;
			camera.orthographicSize = originalSize + t*(orthographicSize-originalSize);
		}, null, null, delay);
	}
}
