/*
 * Pairs an eFunctionType with an int function value.
 */
using UnityEngine;

public struct sFunction
{
    public eFunctionType functionType;
    public int functionValue;
}
