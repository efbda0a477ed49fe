// Stand-in for Unity's animation, sound, cameras and UI (UnityEngine, UnityEngine.UI): nothing is drawn or
// heard; each component keeps the state that the scripts set, for the host and the tests to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>The name of the clip that plays, or null.</summary>
		public string playing;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationClip found;
			return clips.TryGetValue(name, out found) ? found : null;
		}

		public bool Play()
		{
			playing = clip == null ? null : clip.name;
			return clip != null;
		}

		public void Stop()
		{
			playing = null;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			playing = animation;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	/// <summary>The player picks an option by setting value.</summary>
	public class Dropdown : MonoBehaviour
	{
		public int value { get; set; }
	}
}
