// Stands in for the engine's assets and built-in components: Texture, Texture2D, Material, Shader, TextAsset, Resources, Camera, Animation, ParticleSystem, Collider, BoxCollider.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		// a 1x1 transparent PNG: what a blank picture encodes to
		static readonly byte[] BLANK_PNG = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
		byte[] png;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		// a picture from downloaded bytes: PNG and JPEG give their size; other data (GIF too) is the engine's 8x8 "not a picture" texture
		internal Texture2D(byte[] data)
		{
			width = height = 8;
			if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{ width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19]; height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]; png = data; }
			else if (data != null && data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
				for (int i = 2; i + 9 < data.Length && data[i] == 0xFF; i += 2 + ((data[i + 2] << 8) | data[i + 3]))
					if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3) { height = (data[i + 5] << 8) | data[i + 6]; width = (data[i + 7] << 8) | data[i + 8]; break; }
		}
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() { return png ?? BLANK_PNG; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture { get; set; }
		public Material(Shader shader) { this.shader = shader; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		// A text table from the output's Resources folder; other art is a blank placeholder (prefabs under Prefab/, else a picture).
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object o) && o) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (File.Exists(file)) o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			else if (path.StartsWith("Prefab/")) o = new GameObject(Path.GetFileName(path), true, true);
			else o = new Texture2D(2, 2) { name = Path.GetFileName(path) };
			return loaded[path] = o;
		}
	}

	public class Camera : Behaviour
	{
		internal static List<Camera> cams = new List<Camera>();
		public static Camera[] allCameras { get { return cams.Where(c => c.isActiveAndEnabled).ToArray(); } }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public int cullingMask { get; set; } = -1;
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
	}

	public class Animation : Behaviour
	{
		float fEnd;
		// clips are not here: a played clip runs for one second
		public bool Play(string clip) { fEnd = Time.time + 1f; return true; }
		public void Stop() { fEnd = 0; }
		public bool isPlaying { get { return Time.time < fEnd; } }
	}

	public class ParticleSystem : Component
	{
		float fEnd;
		public float startRotation { get; set; }
		// effects are not here: a played effect lives for one second
		public void Play() { fEnd = Time.time + 1f; }
		public void Stop() { fEnd = 0; }
		public bool isPlaying { get { return Time.time < fEnd; } }
		public bool IsAlive(bool withChildren) { return isPlaying; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; }
	}
}
