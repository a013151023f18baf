/*
 * Declares an empty panel type with no behavior beyond ViewPanel.
 */
using UnityEngine;

public class LacePanel : ViewPanel
{
}
