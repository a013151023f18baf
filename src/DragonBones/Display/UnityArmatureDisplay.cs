/*
 * Renders an armature's slots as child GameObjects, with one UnityArmatureDrawCall per run of
 * adjacent slots that share a material. UpdateDisplay rebuilds those draw calls only when
 * NeedBuildDrawCall is set, then refreshes every draw call on each call. It also copies dummy
 * points for slots with a known bone type into DisplayBehaviour. On request, it computes a
 * bounding box once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DragonBones.Display
{
	public class UnityArmatureDisplay
	{
		public bool NeedBuildDrawCall;

		private List<UnityArmatureDrawCall> _drawcalls;
		private DisplayBehaviour displayBehaviour;
		private GameObject _display;
		private UnityBoneDisplay boneDisplay;
		private float minX;
		private float minY;
		private float maxX;
		private float maxY;
		private float tx;
		private float ty;
		private float[] slotVertices;

		public UnityArmatureDisplay()
		{
			NeedBuildDrawCall = true;
			_drawcalls = new List<UnityArmatureDrawCall>();
			_display = new GameObject();
			displayBehaviour = _display.AddComponent<DisplayBehaviour>();
		}

		public GameObject Display
		{
			get
			{
				return _display;
			}
			set
			{
				_display = value;
			}
		}

		private void BuildDrawCalls(List<Slot> slotList)
		{
			// The flag is cleared here, so set NeedBuildDrawCall to true again to force another
			// rebuild.
			NeedBuildDrawCall = false;
			int i;
			for (i = 0; i < _drawcalls.Count; i++)
			{
				UnityEngine.Object.Destroy(_drawcalls[i].gameObject);
			}
			_drawcalls.Clear();
			Material lastMaterial = null;
			UnityArmatureDrawCall drawcall = null;

			// Sorts the caller's list in place. Only adjacent slots share a batch, so materials A,
			// A, B, A give three draw calls.
			slotList.Sort(Slot.SlotCompareFunc);
			for (i = 0; i < slotList.Count; i++)
			{
				Material currentMaterial = slotList[i].Display.baseMaterial;
				if (lastMaterial != currentMaterial)
				{
					lastMaterial = currentMaterial;

					if (drawcall != null)
					{
						// A change of material ends the previous batch, so its geometry is
						// finalized before a new one starts.
						drawcall.UpdateGeometry();
					}

					GameObject gameObject = new GameObject();
					gameObject.transform.parent = _display.transform;
					// Each draw call sits 0.01 further along local Z, so the third is at 0.02.
					gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, _drawcalls.Count * 0.01f);
					gameObject.transform.localScale = Vector3.one;
					gameObject.layer = _display.layer;

					drawcall = gameObject.AddComponent<UnityArmatureDrawCall>();
					drawcall.Initial(lastMaterial);

					_drawcalls.Add(drawcall);
				}

				drawcall.AddBoneDisplay(slotList[i]);
			}

			if (drawcall != null)
			{
				drawcall.UpdateGeometry();
			}
		}


		public void UpdateDisplay(List<Slot> slotList)
		{
			if (NeedBuildDrawCall)
			{
				BuildDrawCalls(slotList);
			}
			for (int i = 0; i != _drawcalls.Count; i++)
			{
				_drawcalls[i].UpdateDisplay();
			}

			if (displayBehaviour.isCalculateCollider)
			{
				// Extremes are reset so the first vertex sets them.
				minX = minY = float.MaxValue;
				maxX = maxY = float.MinValue;
			}
			for (int i = 0; i != slotList.Count; i++)
			{
				boneDisplay = slotList[i].Display;
				if (boneDisplay.eBoneType != BoneNameType.BNT_Unknown)
				{
					// Dummys is indexed by the BoneNameType value.
					displayBehaviour.Dummys[(int)boneDisplay.eBoneType].Set(boneDisplay.Dummy[0], boneDisplay.Dummy[1]);
				}
				//计算显示对象包围核盒
				if (displayBehaviour.isCalculateCollider)
				{
					slotVertices = boneDisplay.Vetices;
					// Each slot gives four corners stored as x,y pairs, eight floats in all.
					for (int j = 0; j != 4; j++)
					{
						tx = slotVertices[j * 2];
						ty = slotVertices[1 + j * 2];
						if (minX > tx)
						{
							minX = tx;
						}
						if (minY > ty)
						{
							minY = ty;
						}
						if (maxX < tx)
						{
							maxX = tx;
						}
						if (maxY < ty)
						{
							maxY = ty;
						}
					}
				}
			}
			if (displayBehaviour.isCalculateCollider)
			{
				// Cleared so the bounds are computed once per request. For example, minX -1 and
				// maxX 3 give a center x of 1 and a width of 4.
				displayBehaviour.isCalculateCollider = false;
				displayBehaviour.Center.Set((maxX + minX) * 0.5f, (maxY + minY) * 0.5f);
				displayBehaviour.Size.Set(maxX - minX, maxY - minY);
			}
		}

		public bool SetColors(Color32 color)
		{
			// Returns false before any draw calls exist, for example before the first
			// UpdateDisplay.
			if (_drawcalls.Count == 0)
			{
				return false;
			}
			for (int i = 0; i < _drawcalls.Count; i++)
			{
				_drawcalls[i].SetColors(color);
			}
			return true;
		}
	}
}
