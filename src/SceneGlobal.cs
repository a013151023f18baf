using UnityEngine;
using Game2D;

/// <summary>
/// 场景全局：当前场景类型和状态、视野大小、移动速度，以及两边阵型的九个站位（按场景 x 计算）。
/// Slot p stands in column p / 3 (0 the front) and row p % 3 (0 the top).
/// </summary>
public static class SceneGlobal
{
	public static MapScaleType scaleType = MapScaleType.City;
	public static SceneStatus stats = SceneStatus.Normal;
	public static SceneAction action = SceneAction.Normal;
	/// <summary>
	/// The view in design units; Scene sets it from the screen.
	/// </summary>
	public static Vector2 size = new Vector2(1136f, 640f);
	public static float speed = 300f;
	public static float formationSpeed = 200f;
	/// <summary>
	/// How far the right side walks in from, and how long it takes.
	/// </summary>
	public static float arrivalDistance = 600f;
	public static float arrivalTime = 1f;

	public static Vector3[] leftFormation = new Vector3[9];
	public static Vector3[] rightFormation = new Vector3[9];
	public static Vector3[] leftFormation_Home = new Vector3[9];
	public static Vector3[] rightFormation_Home = new Vector3[9];

	private static float s_PositionX;

	static SceneGlobal()
	{
		CalculateFormation(0f);
	}

	/// <summary>
	/// Places the slots for a view whose left edge is at x.
	/// </summary>
	public static void CalculateFormation(float x)
	{
		s_PositionX = x;
		Fill(leftFormation, rightFormation, x);
		Fill(leftFormation_Home, rightFormation_Home, 0f);
	}

	/// <summary>
	/// Places the slots again after the view size changed.
	/// </summary>
	public static void UpdateFormation()
	{
		CalculateFormation(s_PositionX);
	}

	private static void Fill(Vector3[] left, Vector3[] right, float x)
	{
		for (int p = 0; p < left.Length; p++)
		{
			int col = p / 3;
			int row = p % 3;
			float y = size.y * (0.35f - 0.1f * row);
			// Lower slots stand nearer, so they are drawn over the upper ones.
			left[p] = new Vector3(x + size.x * (0.35f - 0.1f * col), y, -y);
			right[p] = new Vector3(x + size.x * (0.65f + 0.1f * col), y, -y);
		}
	}
}
