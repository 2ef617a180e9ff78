/*
 * Hides this object when its TweenPosition finishes, then activates the rank object held by the
 * Ending component on the UI root, so the text's movement leads into the rank display.
 */
using UnityEngine;

public class EndingTextDelegate : MonoBehaviour {
	
	GameObject goManager ;
	GameObject goUIRoot ;
	GameMng gcGameMng;
	ItemMng gcItemMng;
	PPMng gcPPMng;
	TalkMng gcTalkMng;
	
	TweenPosition twpObj;
	
	void Awake () {
		//エンディングへとぶ。保存不要。
		
		twpObj = gameObject.GetComponent<TweenPosition>();
		
		goManager = GameObject.Find ("Manager").gameObject;
		goUIRoot = GameObject.Find ("UI Root (2D)").gameObject;
		
		gcGameMng = goManager.GetComponent<GameMng>();
		gcItemMng = goManager.GetComponent<ItemMng>();
		gcPPMng = goManager.GetComponent<PPMng>();
		gcTalkMng = goManager.GetComponent<TalkMng>();
		
		//次へとぶ
		EventDelegate.Set( twpObj.onFinished, new EventDelegate.Callback (onFinishTweenPosition));
		
	}
	
	public void onFinishTweenPosition()
	{
		// SetActive(false) does not end this method, so the rank is still shown.
		gameObject.SetActive(false);
		
		goUIRoot.GetComponent<Ending>().goRank.SetActive(true);

	}

	
}
