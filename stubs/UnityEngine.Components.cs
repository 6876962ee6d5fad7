// Stand-in for the Unity engine (not the engine itself): cameras, renderers, materials, animators,
// audio, particles and text meshes. Nothing is drawn or heard: each keeps the state the scripts
// set and read. Clips are art, so a host hands each Animator the length of its states and the
// animation events their clips send; sounds are placeholder WAV files under a Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => Player.Scene().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public float aspect => (float)Screen.width / Screen.height;

		/// <summary>
		/// This stub ignores the camera's rotation and always treats the camera as orthographic,
		/// unlike Unity, which uses the rotation and, for a perspective camera, its perspective.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);

		internal bool Sees(Bounds b)
		{
			Vector3 c = transform.position;
			float h = orthographicSize, w = h * aspect;
			return b.max.x >= c.x - w && b.min.x <= c.x + w && b.max.y >= c.y - h && b.min.y <= c.y + h;
		}
	}

	public class Shader
	{
		public string name;
		/// <summary>
		/// Any name gives a shader in this stub; Unity's Shader.Find gives null for a name it does
		/// not know.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material
	{
		public Shader shader;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		Material ownMaterial;
		internal bool seen;
		public Material material { get => ownMaterial ?? (ownMaterial = new Material((Shader)null)); set => ownMaterial = value; }
		public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		internal override void OnCopied() { if (ownMaterial != null) ownMaterial = new Material(ownMaterial); seen = false; }

		/// <summary>Sends OnBecameInvisible when a renderer that the main camera saw leaves its view.</summary>
		internal static void StepVisibility()
		{
			// Only the main camera counts in this stub, while Unity sends OnBecameInvisible only
			// once no camera at all sees the renderer.
			Camera cam = Camera.main;
			if (cam == null) return;
			foreach (var r in Player.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Renderer>()).ToList())
			{
				bool sees = r.enabled && cam.Sees(r.bounds);
				if (r.seen && !sees) r.SendMessage("OnBecameInvisible");
				r.seen = sees;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		/// <summary>The sprite's size in world units at scale 1; the host sets it.</summary>
		public Vector2 spriteSize = new Vector2(1, 1);
		public override Bounds bounds => new Bounds(transform.position, Vector3.Scale(spriteSize, transform.lossyScale));
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public float startWidth, endWidth;
		public Color startColor, endColor;
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		internal override void OnCopied() { base.OnCopied(); positions = (Vector3[])positions.Clone(); }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float length { get; internal set; }
		public bool IsName(string name) => state == name;
	}

	public class Animator : Behaviour
	{
		class ClipData { public float length = 1; public List<(float time, string name)> events = new List<(float, string)>(); }
		Dictionary<string, ClipData> clips = new Dictionary<string, ClipData>();
		public bool applyRootMotion;
		public float speed = 1;
		string state = "";
		float stateTime;

		/// <summary>Host: the length of a state's clip (1 s where none is given) and the events it sends at given times.</summary>
		public Animator Clip(string stateName, float length, params (float time, string name)[] events)
		{
			clips[stateName] = new ClipData { length = length, events = events.ToList() };
			return this;
		}

		/// <summary>Host: the state now playing.</summary>
		public string State => state;

		public void Play(string stateName)
		{
			if (stateName == state) return;
			state = stateName;
			stateTime = 0;
		}

		/// <summary>
		/// A trigger plays the state of the same name in this stub; in Unity it sets a parameter
		/// that the controller's transitions read.
		/// </summary>
		public void SetTrigger(string name) => Play(name);

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { state = state, length = clips.TryGetValue(state, out var c) ? c.length : 1 };
		}

		internal static void Step(float dt)
		{
			foreach (var a in Player.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Animator>()).ToList())
			{
				if (!a.enabled || !a) continue;
				string s = a.state;
				float from = a.stateTime;
				a.stateTime += dt * a.speed;
				if (a.clips.TryGetValue(s, out var clip))
					foreach (var e in clip.events)
						if (e.time > from && e.time <= a.stateTime && a.state == s && a)
							a.gameObject.SendMessage(e.name);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;
		bool playing;
		public bool isPlaying => playing;
		public void Play()
		{
			playing = true;
			time = 0;
			Player.Write("sound: " + (clip ? clip.name : gameObject.name));
		}
		public void Pause() => playing = false;
		public void Stop() { playing = false; time = 0; }

		internal static void Step(float dt)
		{
			foreach (var s in Player.Scene().SelectMany(g => g.GetComponents<AudioSource>()).Where(s => s.playing).ToList())
			{
				s.time += dt;
				if (s.clip != null && s.time >= s.clip.length) s.playing = false;
			}
		}
	}

	public static class Resources
	{
		/// <summary>Loads an AudioClip from a WAV file under the Resources folder beside the program; null when there is none.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			// Only AudioClip loads in this stub, from a WAV file, and any other type gives null,
			// unlike Unity, which loads any asset type.
			if (typeof(T) != typeof(AudioClip) || !File.Exists(file)) return null;
			byte[] wav = File.ReadAllBytes(file);
			int channels = BitConverter.ToInt16(wav, 22), rate = BitConverter.ToInt32(wav, 24), bits = BitConverter.ToInt16(wav, 34);
			int pos = 12, dataSize = 0;
			while (pos + 8 <= wav.Length)
			{
				int size = BitConverter.ToInt32(wav, pos + 4);
				if (wav[pos] == 'd' && wav[pos + 1] == 'a' && wav[pos + 2] == 't' && wav[pos + 3] == 'a') { dataSize = size; break; }
				pos += 8 + size;
			}
			return new AudioClip { name = Path.GetFileName(path), length = (float)dataSize / (rate * channels * bits / 8) } as T;
		}
	}
}
