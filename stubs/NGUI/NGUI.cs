// Small working replacement for the NGUI types the game's scripts call (NGUI itself is not
// shipped here): sprites keep their names, tweens really advance with the frames and call their
// onFinished list once when done, and UICamera turns a touch into NGUI's messages.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	string strSpriteName = string.Empty;

	public int depth;
	public Color color = Color.white;

	public string spriteName {
		get { return strSpriteName; }
		set {
			if (strSpriteName == value) return;
			strSpriteName = value;
			Engine.trace("sprite " + Engine.pathOf(gameObject) + " = " + value);
		}
	}
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
}

// A click sends functionName to target, or to this object when there is no target.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName);
	}
}

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public void Execute() { if (callback != null) callback(); }

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray()) Engine.guard(del.Execute);
	}
}

// Plays while enabled on an active object, from its factor toward 1 (forward) or 0 (reverse),
// over duration seconds of real time (NGUI ignores the time scale by default); when done it
// disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float fFactor;
	bool bForward = true;

	public void Reset()
	{
		fFactor = bForward ? 0f : 1f;
		sample(fFactor);
	}

	public void PlayReverse() { play(false); }

	void play(bool forward)
	{
		bForward = forward;
		enabled = true;
	}

	void Update()
	{
		float fStep = duration > 0f ? Time.fFrameTime / duration : 1f;
		fFactor = System.Math.Max(0f, System.Math.Min(1f, fFactor + (bForward ? fStep : -fStep)));
		sample(fFactor);
		if ((bForward && fFactor >= 1f) || (!bForward && fFactor <= 0f)) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float value = 1f;

	protected override void sample(float factor)
	{
		value = from + (to - from) * factor;
		UISprite sprite = (UISprite)gameObject.findComponent(typeof(UISprite));
		if (sprite != null) sprite.color.a = value;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	public Color value = Color.white;

	protected override void sample(float factor)
	{
		value = Color.Lerp(from, to, factor);
		UISprite sprite = (UISprite)gameObject.findComponent(typeof(UISprite));
		if (sprite != null) sprite.color = value;
	}
}

// A panel moved under the finger: a drag shifts it sideways by the drag's x.
public class UIDraggablePanel : MonoBehaviour
{
	void OnDrag(Vector2 v2Delta)
	{
		Vector3 v3Pos = transform.localPosition;
		transform.localPosition = new Vector3(v3Pos.x + v2Delta.x, v3Pos.y, v3Pos.z);
	}
}

// Where the touch was and which camera saw it; Tap and Drag are what NGUI's input loop does with
// a touch on an object.
public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition;
	static Camera camMain;

	public static Camera currentCamera {
		get {
			if (camMain == null) camMain = new GameObject("UICamera", false).AddComponent<Camera>();
			return camMain;
		}
	}

	// A touch reaches only an object active in the hierarchy whose collider, where it has one, is
	// enabled.
	public static bool canTouch(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		BoxCollider bc = (BoxCollider)go.findComponent(typeof(BoxCollider));
		return bc == null || bc.enabled;
	}

	public static bool Tap(GameObject go)
	{
		if (!canTouch(go)) return false;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		if (go.activeInHierarchy) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	public static bool Drag(GameObject go, Vector2 v2Screen)
	{
		if (!canTouch(go)) return false;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Vector2 v2Delta = new Vector2(v2Screen.x - lastTouchPosition.x, v2Screen.y - lastTouchPosition.y);
		lastTouchPosition = v2Screen;
		go.SendMessage("OnDrag", v2Delta, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
