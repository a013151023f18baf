/*
 * Keeps a public, initially empty list of child GameObjects; no behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailControl : MonoBehaviour
{
    public List<GameObject> mChildren = new List<GameObject>();
}
