// Stand-in for Unity's render, camera, text, GUI-texture and audio components: no rendering and no sound,
// only the state the scripts set and read, with records the host can read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored, and SetPixel and Apply do nothing in this stub, so no
		/// pixels are stored, unlike Unity, which allocates the texture and uploads written pixels
		/// on Apply.
		/// </summary>
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		internal Material() { }
		public Material(Material source)
		{
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		/// <summary>Enabled and inside Camera.main's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (!enabled || !cam) return false;
				Vector3 p = transform.position, h = transform.lossyScale / 2, c = cam.transform.position;
				float vh = cam.orthographicSize, vw = vh * cam.aspect;
				return Math.Abs(p.x - c.x) < vw + Math.Abs(h.x) && Math.Abs(p.y - c.y) < vh + Math.Abs(h.y);
			}
		}
		internal override void CopyTo(Component clone)
		{
			base.CopyTo(clone);
			((Renderer)clone).material = new Material(material);
		}
	}

	public class LineRenderer : Renderer
	{
		// Two points to begin with, as Unity's.
		readonly List<Vector3> points = new List<Vector3> { Vector3.zero, Vector3.zero };
		public void SetWidth(float start, float end) { }
		public void SetVertexCount(int count)
		{
			while (points.Count < count) points.Add(Vector3.zero);
			if (points.Count > count) points.RemoveRange(count, points.Count - count);
		}
		public void SetPosition(int index, Vector3 position) => points[index] = position;
		// Readers for the host, as later Unity versions have them.
		public int positionCount => points.Count;
		public Vector3 GetPosition(int index) => points[index];
	}

	public class Mesh : Object
	{
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class ParticleEmitter : Component { }

	/// <summary>A screen-space texture: its transform's x and y are viewport units (0..1), pixelInset its rect in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	/// <summary>Projects orthographically: the screen maps onto orthographicSize × aspect around the camera.</summary>
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public bool orthographic;
		public float orthographicSize = 5;
		public static Camera current { get; internal set; }
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
					foreach (Component c in g.components)
						if (c is Camera cam && cam.enabled && !cam.destroyed) return cam;
				return null;
			}
		}
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public float aspect => (float)Screen.width / Screen.height;
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float dx = (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, dy = (position.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return transform.position + transform.rotation * new Vector3(dx, dy, position.z);
		}
		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Only the name is kept in this stub, unlike Unity, which allocates a clip with the given
		/// length, channels and frequency.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) => new AudioClip { name = name };
	}

	/// <summary>Plays nothing; records the clips it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public readonly List<AudioClip> played = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Both overloads only record the clip, playing no sound and ignoring volumeScale, unlike
		/// Unity, which plays the clip scaled by volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
		public void Play()
		{
			played.Add(clip);
			isPlaying = clip != null;
		}
		public void Stop() => isPlaying = false;
		internal override void CopyTo(Component clone)
		{
			var a = (AudioSource)clone;
			a.clip = clip;
			a.volume = volume;
			a.enabled = enabled;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
