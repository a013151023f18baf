/*
 * Defines activity 14, which only supplies its id to the base Activity.
 */
using CydaVik;
using rpc;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ActivityFesterval : Activity
{
    protected override int GetActivityId()
    {
        return 14;
    }
}
