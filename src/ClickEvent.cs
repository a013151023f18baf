/*
 * Delegate signature for click handlers, each receiving one UIEvent.
 */
using UnityEngine;

public delegate void ClickEvent(UIEvent uiEvent);
