/*
 * When this object's TweenPosition finishes, calls setZmSwingEnd on the Room5 component of "UI
 * Root (2D)"; EventDelegate.Set replaces any existing onFinished delegates.
 */
using UnityEngine;

public class SwingEnd : MonoBehaviour {
	
	private GameObject goUIRoot;
	private TweenPosition twpObj;
	
	void Awake () {
		twpObj = gameObject.GetComponent<TweenPosition>();
		goUIRoot = GameObject.Find("UI Root (2D)").gameObject;
		EventDelegate.Set(twpObj.onFinished, onFinishTweenPosition);
	}
	
	public void onFinishTweenPosition () {
		goUIRoot.GetComponent<Room5>().setZmSwingEnd();
	}
}
