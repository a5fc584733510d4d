// Stand-in for the Unity engine (4.x API), not the engine itself: art, sound, animation, text and
// the immediate GUI, with only the members that the game's scripts call. Nothing is drawn or heard:
// Play prints what plays, and GUILayout.Label keeps what the last OnGUI pass drew.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake;

		void Awake ()
		{
			if (playOnAwake)
				Play ();
		}

		public void Play () { Host.Print ("AudioSource.Play(" + clip.name + ")"); }
	}

	public class Animation : Behaviour
	{
		public void Play () { Host.Print ("Animation.Play() on " + name); }
	}

	public class Animator : Behaviour
	{
		public void SetBool (string name, bool value)
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUILayout
	{
		public static void BeginArea (Rect screenRect) { }

		public static void EndArea () { }

		public static void BeginHorizontal () { }

		public static void EndHorizontal () { }

		public static void FlexibleSpace () { }

		public static void Label (Texture image) { Host.labels.Add (image.name); }
	}
}
