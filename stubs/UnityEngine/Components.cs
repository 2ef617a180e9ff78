// Stand-in for the Unity engine (a host program, not rebuilt): the built-in components the scripts
// call. No physics, no animation clips, no audio output: each keeps the state the scripts read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class BoxCollider : Behaviour { }

	// Parameters only; no clip plays, so animation events come from the host's `send` command.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> dicBool = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { dicBool[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.trace("sound " + name);
		}
		public void Stop() { isPlaying = false; }
	}

	// An orthographic camera of size 1 centred on the screen: one world unit is half the screen
	// height.
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float fHalf = Screen.height / 2f;
			return new Vector3((position.x - Screen.width / 2f) / fHalf, (position.y - fHalf) / fHalf, position.z);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text) { this.text = text; }
	}

	public sealed class HideInInspector : System.Attribute { }
	public sealed class ExecuteInEditMode : System.Attribute { }
}
