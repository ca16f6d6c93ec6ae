// Stand-in for the Unity engine's audio device, renderer, terrain and Social sign-in service
// (UnityEngine): nothing is heard or drawn; each keeps what it was asked to play, draw or report for
// the host to read. Not Unity's code: only what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float spatialBlend;
		// What was played, for the host.
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void Play() => played.Add(clip);
		internal override void Copied() => played = new List<AudioClip>();
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency, lowpassResonanceQ;
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override void Copied() => material = new Material { color = material.color };
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] points = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => points[index] = position;
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static float fogDensity;
	}

	public static class Gizmos
	{
		public static Color color;
		// The last shape drawn, for the host.
		public static (string shape, Vector3 from, Vector3 to, float radius, Color color) last;

		public static void DrawSphere(Vector3 center, float radius) => last = ("Sphere", center, center, radius, color);
		public static void DrawWireSphere(Vector3 center, float radius) => last = ("WireSphere", center, center, radius, color);
		public static void DrawLine(Vector3 from, Vector3 to) => last = ("Line", from, to, 0f, color);
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
		public static Terrain activeTerrain => (Terrain)Object.FindObjectsOfType(typeof(Terrain)).FirstOrDefault();
	}

	public class TerrainData : Object
	{
		public Vector3 size;
		// Laid out as Unity's: [y, x, layer].
		float[,,] maps = new float[0, 0, 0];

		public int alphamapWidth => maps.GetLength(1);
		public int alphamapHeight => maps.GetLength(0);

		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			float[,,] part = new float[height, width, maps.GetLength(2)];
			for (int j = 0; j < height; j++)
				for (int i = 0; i < width; i++)
					for (int n = 0; n < maps.GetLength(2); n++)
						part[j, i, n] = maps[y + j, x + i, n];
			return part;
		}

		public void SetAlphamaps(int x, int y, float[,,] map)
		{
			// In this stub, the first write sizes the whole map to reach just past that write, and
			// later writes never grow it. In Unity, the terrain data's alphamap resolution sets
			// the alphamap size instead.
			if (maps.Length == 0)
				maps = new float[y + map.GetLength(0), x + map.GetLength(1), map.GetLength(2)];
			for (int j = 0; j < map.GetLength(0); j++)
				for (int i = 0; i < map.GetLength(1); i++)
					for (int n = 0; n < map.GetLength(2); n++)
						maps[y + j, x + i, n] = map[j, i, n];
		}
	}

	public class Font : Object
	{
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		// The last score reported and its board, for the host.
		public static long reportedScore;
		public static string reportedBoard;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reportedScore = score;
			reportedBoard = board;
			callback(true);
		}

		internal static void Reset()
		{
			localUser = new LocalUser();
			reportedScore = 0;
			reportedBoard = null;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated { get; private set; }

		/// <summary>
		/// This stub signs in at once and always reports success. In Unity, the outcome depends on
		/// the platform's sign-in service.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}
