// Stand-in for the DragonBones Unity layer (UnityFactory, TextureAtlas, DisplayBehaviour, UnityArmatureDrawCall, UnityBoneDisplay): builds armatures from the parsed data; drawing is a plain record of what would be drawn.
using System;
using System.Collections.Generic;
using DragonBones.Display;
using DragonBones.Objects;
using DragonBones.Textures;
using UnityEngine;

namespace DragonBones
{
	/// <summary>On the armature's display object: the marker points by BoneNameType and the display's bounds.</summary>
	public class DisplayBehaviour : MonoBehaviour
	{
		public Vector2[] Dummys = new Vector2[7];
		public bool isCalculateCollider;
		public Vector2 Center;
		public Vector2 Size;
	}
}

namespace DragonBones.Display
{
	/// <summary>One image of a slot: its size in the atlas, its corners and marker point after the last update.</summary>
	public class UnityBoneDisplay
	{
		public string Name;
		public float Width;
		public float Height;
		public Material baseMaterial;
		public Texture texture;
		public BoneNameType eBoneType = BoneNameType.BNT_Unknown;
		public float[] Dummy = new float[2];
		public float[] Vetices = new float[8];

		public void ChangeTexture(Texture texture)
		{
			this.texture = texture;
		}
	}

	/// <summary>A batch of slots sharing one material.</summary>
	public class UnityArmatureDrawCall : MonoBehaviour
	{
		public Material material;
		public List<Slot> slots = new List<Slot>();
		public Color32 color = new Color32(255, 255, 255, 255);

		public void Initial(Material material)
		{
			this.material = material;
		}

		public void AddBoneDisplay(Slot slot)
		{
			slots.Add(slot);
		}

		public void UpdateGeometry()
		{
		}

		public void UpdateDisplay()
		{
		}

		public void SetColors(Color32 color)
		{
			this.color = color;
		}
	}
}

namespace DragonBones.Textures
{
	public class TextureAtlas
	{
		public AtlasData Data;
		public Texture Texture;
		public Material Material;

		public TextureAtlas(Texture texture, AtlasData data)
		{
			Texture = texture;
			Data = data;
			Material = new Material(Shader.Find("Unlit/Transparent"));
			FlashMaterial();
		}

		/// <summary>Hands the (re)loaded texture to the material.</summary>
		public void FlashMaterial()
		{
			Material.mainTexture = Texture;
		}
	}
}

namespace DragonBones.Factorys
{
	public class UnityFactory
	{
		Dictionary<string, SkeletonData> skeletons = new Dictionary<string, SkeletonData>();
		Dictionary<string, TextureAtlas> atlases = new Dictionary<string, TextureAtlas>();

		public void AddSkeletonData(SkeletonData data, string name)
		{
			skeletons[name ?? data.Name] = data;
		}

		public void AddTextureAtlas(TextureAtlas atlas, string name)
		{
			atlases[name ?? atlas.Data.Name] = atlas;
		}

		public SkeletonData GetSkeletonData(string name)
		{
			SkeletonData data;
			skeletons.TryGetValue(name, out data);
			return data;
		}

		public TextureAtlas GetTextureAtlas(string name)
		{
			TextureAtlas atlas;
			atlases.TryGetValue(name, out atlas);
			return atlas;
		}

		public bool ContainsSkeleton(string name)
		{
			return skeletons.ContainsKey(name);
		}

		/// <summary>An armature with the bones and slots of the named armature data, its display a new UnityArmatureDisplay.</summary>
		public Armature BuildArmature(string armatureName, string animationName, string skeletonName, string textureAtlasName, string skinName)
		{
			// The skinName argument is ignored here and the slots of every skin in the data are
			// added; DragonBones' buildArmature builds only the named skin, or the default one
			// when none is named.
			ArmatureData data = GetSkeletonData(skeletonName).GetArmatureData(armatureName);
			TextureAtlas atlas = GetTextureAtlas(textureAtlasName ?? skeletonName);
			Armature armature = new Armature(data);
			armature.Display = new UnityArmatureDisplay();
			Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
			foreach (BoneData boneData in data.Bones)
			{
				Bone bone = new Bone();
				bone.Name = boneData.Name;
				Copy(boneData.Transform, bone.Origin);
				Bone parent;
				if (boneData.Parent != null && bones.TryGetValue(boneData.Parent, out parent))
					bone.setParent(parent);
				bone.setArmature(armature);
				bones[bone.Name] = bone;
			}
			foreach (SlotData slotData in data.Slots)
			{
				Slot slot = new Slot();
				slot.Name = slotData.Name;
				slot.ZOrder = slotData.Z;
				BoneNameType boneType;
				if (!Enum.TryParse("BNT_" + slotData.Name, out boneType))
					boneType = BoneNameType.BNT_Unknown;
				foreach (DisplayData displayData in slotData.Displays)
				{
					UnityBoneDisplay display = new UnityBoneDisplay { Name = displayData.Name, eBoneType = boneType };
					float[] size;
					if (atlas != null && displayData.Name != null && atlas.Data.Sizes.TryGetValue(displayData.Name, out size))
					{
						display.Width = size[0];
						display.Height = size[1];
					}
					display.baseMaterial = atlas == null ? null : atlas.Material;
					slot.DisplayList.Add(display);
				}
				if (slot.DisplayList.Count == 0)
					slot.DisplayList.Add(new UnityBoneDisplay { eBoneType = boneType });
				else
					Copy(slotData.Displays[0].Transform, slot.Origin);
				Bone parent;
				if (slotData.Parent != null && bones.TryGetValue(slotData.Parent, out parent))
					slot.setParent(parent);
				slot.setArmature(armature);
			}
			return armature;
		}

		static void Copy(DBTransform from, DBTransform to)
		{
			to.X = from.X;
			to.Y = from.Y;
			to.SkewX = from.SkewX;
			to.SkewY = from.SkewY;
			to.ScaleX = from.ScaleX;
			to.ScaleY = from.ScaleY;
		}
	}
}
