/*
 * Shows a difficulty button whose label color and button sprites depend on whether it is enabled.
 * Awake copies the starting sprite names and label text from the button, and the Enabled setter
 * rebuilds the look from those cached values.
 */
using UnityEngine;

public class UIBtnDifficulty : MonoBehaviour
{
	public UILabel text;
	public UIBtnPressed btnPressed;
	
	public bool isUnlock;
	public eDifficulty difficulty;
	
	private string iconNormal;
	private string iconPressed;
	private string name;
	
	private bool _enabled = true;
	
	/// <summary>
	/// Awake has to run before Enabled is first set, because the setter builds everything from
	/// these cached values.
	/// </summary>
	void Awake()
	{
		iconNormal = btnPressed.background.spriteName;
		iconPressed = btnPressed.pressName;
		name = text.text;
	}
	
	public bool Enabled
	{
		get { return _enabled; }
		set 
		{ 
			_enabled = value;
			// When enabled, the resting sprite and OldName both use the pressed icon, so the
			// button looks pressed. When disabled they go back to the normal icon, while pressName
			// stays the pressed icon in both cases.
			if (_enabled)
			{
				text.text = "[FDFFD4]"+name+"[-]";
				btnPressed.OldName = iconPressed;
				btnPressed.pressName = iconPressed;
				btnPressed.background.spriteName = iconPressed;
			}
			else
			{
				text.text = "[978F8C]"+name+"[-]";
				btnPressed.OldName = iconNormal;
				btnPressed.pressName = iconPressed;
				btnPressed.background.spriteName = iconNormal;
			}
		}
	}
}
