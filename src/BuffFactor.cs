/*
 * One buff factor row: id, state id and state value.
 */
using UnityEngine;
using Game2D;
using QtUtilities;

public class BuffFactor
{
	public int id;
	public int stateId;
	public int stateValue;
}
