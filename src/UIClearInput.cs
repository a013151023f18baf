/*
 * Empties the given input field and its label whenever it is pressed down.
 */
using UnityEngine;

public class UIClearInput : MonoBehaviour
{
    public UIInput input;

    void Start()
    {
        input.gameObject.AddComponent<UIEventListener>().onPress = OnPress_Input;
    }

    void OnPress_Input(GameObject go, bool state)
    {
        if (state)
        {
            input.value = string.Empty;
            // Both are cleared, so any leftover text in the label also disappears.
            input.label.text = string.Empty;
        }
    }
}
