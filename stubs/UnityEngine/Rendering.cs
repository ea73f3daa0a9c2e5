// Stand-in for the Unity 4 engine's rendering, sound and assets, which are not rebuilt: these keep
// the values the scripts set and read, and draw or play nothing. The art is missing, so
// Resources.Load hands back a blank sprite named by its path.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color;
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Rect textureRect;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float maxDistance = 500;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		public void Play(string clip) { playing = clip; }
	}

	public class Animator : Behaviour { }

	public static class Resources
	{
		public static Object Load(string path, Type type) { return new Sprite { name = path }; }
	}
}
