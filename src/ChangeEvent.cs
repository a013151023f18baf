/*
 * Delegate signature for change handlers; each receives a single UIEvent.
 */
using UnityEngine;

public delegate void ChangeEvent(UIEvent uiEvent);
