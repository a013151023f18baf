/*
 * Delegate signature for finish handlers, each receiving one UIEvent.
 */
using UnityEngine;

public delegate void FinishedEvent(UIEvent uiEvent);
