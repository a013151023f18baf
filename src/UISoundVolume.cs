using UnityEngine;

/// <summary>
/// Settings slider is used to modify the volume of sounds played.
/// </summary>

[RequireComponent(typeof(UISlider))]
[AddComponentMenu("NGUI/Interaction/Sound Volume")]
public class UISoundVolume : MonoBehaviour
{
	UISlider mSlider;

	void Awake ()
	{
		mSlider = GetComponent<UISlider>();
		// Start from the stored volume so the slider shows the current setting.
		mSlider.value = NGUITools.soundVolume;
		EventDelegate.Add(mSlider.onChange, OnChange);
	}

	/// <summary>
	/// UIProgressBar.current is the slider whose change fired this call.
	/// </summary>
	void OnChange () { NGUITools.soundVolume = UIProgressBar.current.value; }
}
