// Part of the stand-in of the Unity engine: Resources.Load and the asset types (text, texture, sprite, material).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Load order: a registered asset or prefab (EngineHost.RegisterAsset/RegisterPrefab), then a text file under
	/// Assets/Resources (.xml, .txt, .bytes, .json as TextAsset), then a blank placeholder of the asked type
	/// (a lenient GameObject when untyped); a missing TextAsset is null.
	/// </summary>
	public static class Resources
	{
		static readonly string[] textExtensions = { ".xml", ".txt", ".bytes", ".json" };
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			if (EngineHost.registeredAssets.TryGetValue(path, out Object asset) && !asset.IsDead && type.IsInstanceOfType(asset))
				return asset;
			Func<GameObject> build = EngineHost.PrefabBuilder(path);
			if (build != null && type.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject prefab = EngineHost.BuildAsset(build);
				prefab.name = Path.GetFileName(path);
				EngineHost.registeredAssets[path] = prefab;
				return prefab;
			}
			string key = type.FullName + ":" + path;
			if (loaded.TryGetValue(key, out Object cached) && !cached.IsDead)
				return cached;
			Object result = null;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string ext in textExtensions)
				{
					string file = Path.Combine(EngineHost.ProjectRoot, "Assets", "Resources", path + ext);
					if (File.Exists(file))
					{
						result = new TextAsset(File.ReadAllBytes(file));
						break;
					}
				}
				if (result == null && type == typeof(TextAsset))
					return null;
			}
			// Where Unity's Resources.Load returns null for a missing asset, this stub builds a
			// placeholder; only TextAsset, Component types and abstract types stay null.
			if (result == null)
				result = Blank(type, path);
			if (result != null)
			{
				result.name = Path.GetFileName(path);
				loaded[key] = result;
			}
			return result;
		}

		static Object Blank(Type type, string path)
		{
			if (type == typeof(Object) || type == typeof(GameObject))
				return EngineHost.NewBlank(Path.GetFileName(path), true);
			if (type == typeof(Texture) || type == typeof(Texture2D))
				return new Texture2D(1, 1);
			if (type == typeof(Sprite))
				return new Sprite { texture = new Texture2D(1, 1) };
			if (typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
				return null;
			return (Object)Activator.CreateInstance(type, true);
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] data) { this.data = data; }

		/// <summary>UTF-8 text, BOM stripped.</summary>
		public string text { get { return EngineHost.DecodeText(data); } }

		public byte[] bytes { get { return data; } }
	}

	public class Texture : Object
	{
		internal Texture()
		{
		}

		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	/// <summary>A texture of white pixels (the stand-in has no image data).</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A valid PNG (8-bit RGBA) of the texture's pixels.</summary>
		public byte[] EncodeToPNG()
		{
			int w = Math.Max(1, width), h = Math.Max(1, height);
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + w * 4];
				for (int i = 1; i < row.Length; i++)
					row[i] = 255;
				for (int y = 0; y < h; y++)
					z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, w);
			BigEndian(header, 4, h);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[12 + data.Length];
			BigEndian(b, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
			Array.Copy(data, 0, b, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			BigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}

	public class Sprite : Object
	{
		internal Sprite()
		{
		}

		public Texture2D texture { get; internal set; }
	}

	public class Material : Object
	{
		internal Material()
		{
		}
	}
}
