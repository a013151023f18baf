// Stand-in for the DragonBones runtime's data objects and parsers: skeleton data (armatures, bones, slots, animations) and atlas data read from the parsed skeleton.json / texture.json.
using System;
using System.Collections.Generic;

namespace DragonBones.Objects
{
	public class DBTransform
	{
		public float X;
		public float Y;
		public float SkewX;
		public float SkewY;
		public float ScaleX = 1f;
		public float ScaleY = 1f;
	}

	public class BoneData
	{
		public string Name;
		public string Parent;
		public DBTransform Transform;
	}

	public class DisplayData
	{
		public string Name;
		public DBTransform Transform;
	}

	public class SlotData
	{
		public string Name;
		public string Parent;
		public int Z;
		public List<DisplayData> Displays = new List<DisplayData>();
	}

	public class FrameData
	{
		public float Position;
		public string Event;
	}

	public class AnimationData
	{
		public string Name;
		/// <summary>In seconds.</summary>
		public float Duration;
		public List<FrameData> Frames = new List<FrameData>();
	}

	public class ArmatureData
	{
		public string Name;
		public List<BoneData> Bones = new List<BoneData>();
		public List<SlotData> Slots = new List<SlotData>();
		public List<AnimationData> Animations = new List<AnimationData>();
	}

	public class SkeletonData
	{
		public string Name;
		public List<ArmatureData> armatureDataList = new List<ArmatureData>();

		public ArmatureData GetArmatureData(string name)
		{
			return armatureDataList.Find(a => a.Name == name);
		}
	}

	public class AtlasData
	{
		public string Name;
		/// <summary>Width and height of each sub-texture, by name.</summary>
		public Dictionary<string, float[]> Sizes = new Dictionary<string, float[]>();
	}

	static class Data
	{
		public static List<Dictionary<string, object>> List(Dictionary<string, object> o, string key)
		{
			List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
			object value;
			if (o != null && o.TryGetValue(key, out value) && value is List<object>)
			{
				foreach (object item in (List<object>)value)
				{
					result.Add(item as Dictionary<string, object>);
				}
			}
			return result;
		}

		public static float Number(Dictionary<string, object> o, string key, float def)
		{
			object value;
			return o != null && o.TryGetValue(key, out value) && value != null ? Convert.ToSingle(value) : def;
		}

		public static string Text(Dictionary<string, object> o, string key)
		{
			object value;
			return o != null && o.TryGetValue(key, out value) ? value as string : null;
		}

		/// <summary>A "transform" entry: x, y, skX, skY in degrees, scX, scY.</summary>
		public static DBTransform Transform(Dictionary<string, object> o)
		{
			object value;
			Dictionary<string, object> t = o != null && o.TryGetValue("transform", out value) ? value as Dictionary<string, object> : null;
			DBTransform transform = new DBTransform();
			transform.X = Number(t, "x", 0f);
			transform.Y = Number(t, "y", 0f);
			transform.SkewX = Number(t, "skX", 0f) * (float)Math.PI / 180f;
			transform.SkewY = Number(t, "skY", 0f) * (float)Math.PI / 180f;
			transform.ScaleX = Number(t, "scX", 1f);
			transform.ScaleY = Number(t, "scY", 1f);
			return transform;
		}
	}

	public static class ObjectDataParser
	{
		public static SkeletonData ParseSkeletonData(Dictionary<string, object> raw)
		{
			SkeletonData data = new SkeletonData();
			data.Name = Data.Text(raw, "name");
			float frameRate = Data.Number(raw, "frameRate", 24f);
			foreach (Dictionary<string, object> a in Data.List(raw, "armature"))
			{
				ArmatureData armature = new ArmatureData();
				armature.Name = Data.Text(a, "name");
				foreach (Dictionary<string, object> b in Data.List(a, "bone"))
				{
					armature.Bones.Add(new BoneData { Name = Data.Text(b, "name"), Parent = Data.Text(b, "parent"), Transform = Data.Transform(b) });
				}
				// This stub puts the slots of every skin into one flat list, so skin names are
				// lost and a slot named in two skins appears twice; the DragonBones runtime keeps
				// each skin as its own data.
				foreach (Dictionary<string, object> skin in Data.List(a, "skin"))
				{
					foreach (Dictionary<string, object> s in Data.List(skin, "slot"))
					{
						SlotData slot = new SlotData { Name = Data.Text(s, "name"), Parent = Data.Text(s, "parent"), Z = (int)Data.Number(s, "z", 0f) };
						foreach (Dictionary<string, object> d in Data.List(s, "display"))
						{
							slot.Displays.Add(new DisplayData { Name = Data.Text(d, "name"), Transform = Data.Transform(d) });
						}
						armature.Slots.Add(slot);
					}
				}
				foreach (Dictionary<string, object> m in Data.List(a, "animation"))
				{
					AnimationData animation = new AnimationData { Name = Data.Text(m, "name"), Duration = Data.Number(m, "duration", 0f) / frameRate };
					float position = 0f;
					foreach (Dictionary<string, object> f in Data.List(m, "frame"))
					{
						animation.Frames.Add(new FrameData { Position = position, Event = Data.Text(f, "event") });
						position += Data.Number(f, "duration", 0f) / frameRate;
					}
					armature.Animations.Add(animation);
				}
				data.armatureDataList.Add(armature);
			}
			return data;
		}
	}

	public static class AtlasDataParser
	{
		public static AtlasData ParseAtlasData(Dictionary<string, object> raw)
		{
			AtlasData data = new AtlasData();
			data.Name = Data.Text(raw, "name");
			foreach (Dictionary<string, object> t in Data.List(raw, "SubTexture"))
			{
				// This stub keeps only the width and height of each sub-texture; the DragonBones
				// atlas parser also reads each region's x and y position in the texture.
				data.Sizes[Data.Text(t, "name")] = new float[] { Data.Number(t, "width", 0f), Data.Number(t, "height", 0f) };
			}
			return data;
		}
	}
}
