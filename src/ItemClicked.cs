/*
 * Delegate signature receiving a Colleague and a UIColleagueItem.
 */
using UnityEngine;

public delegate void ItemClicked(Colleague clg, UIColleagueItem ci);
