using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用小工具：按多个分隔符拆表格格子，取移动方向。
/// </summary>
public class Helper
{
	/// <summary>
	/// Splits on any of the separator characters and adds the numbers; empty pieces are skipped.
	/// </summary>
	public static void SplitString(string str, ref List<int> list, string separators)
	{
		List<string> pieces = new List<string>();
		SplitString(str, ref pieces, separators, true);
		for (int i = 0; i < pieces.Count; i++)
			list.Add(int.Parse(pieces[i]));
	}

	/// <summary>
	/// Splits on any of the separator characters and adds the pieces, trimmed; with removeEmpty
	/// empty pieces are left out.
	/// </summary>
	public static void SplitString(string str, ref List<string> list, string separators, bool removeEmpty)
	{
		if (string.IsNullOrEmpty(str))
			return;
		string[] pieces = str.Split(separators.ToCharArray(), removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
		for (int i = 0; i < pieces.Length; i++)
		{
			string piece = pieces[i].Trim();
			if (removeEmpty && piece.Length == 0)
				continue;
			list.Add(piece);
		}
	}

	/// <summary>
	/// Right when the target lies to the right, else Left.
	/// </summary>
	public static Game2D.Direction CheckDirection(Vector2 from, Vector2 to)
	{
		return to.x > from.x ? Game2D.Direction.Right : Game2D.Direction.Left;
	}
}
