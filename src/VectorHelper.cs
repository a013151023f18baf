using UnityEngine;

/// <summary>
/// Position comparisons that allow for float error left by tweens and scaling.
/// </summary>
public static class VectorHelper
{
	private const float EPSILON = 0.001f;

	public static bool Equals(Vector2 a, Vector2 b)
	{
		return Mathf.Abs(a.x - b.x) < EPSILON && Mathf.Abs(a.y - b.y) < EPSILON;
	}

	public static bool Equals(Vector3 a, Vector3 b)
	{
		return Mathf.Abs(a.x - b.x) < EPSILON && Mathf.Abs(a.y - b.y) < EPSILON && Mathf.Abs(a.z - b.z) < EPSILON;
	}
}
