/*
 * Waits for the TweenAlpha on the same object to finish, then enables the rank collider on the
 * Ending component of the UI root so the rank can be tapped.
 */
using UnityEngine;

public class EndingRanktDelegate : MonoBehaviour {
	
	GameObject goManager ;
	GameObject goUIRoot ;
	GameMng gcGameMng;
	ItemMng gcItemMng;
	PPMng gcPPMng;
	TalkMng gcTalkMng;
	
	TweenAlpha twaObj;
	
	void Awake () {
		//エンディングへとぶ。保存不要。
		
		twaObj = gameObject.GetComponent<TweenAlpha>();
		
		goManager = GameObject.Find ("Manager").gameObject;
		goUIRoot = GameObject.Find ("UI Root (2D)").gameObject;
		
		gcGameMng = goManager.GetComponent<GameMng>();
		gcItemMng = goManager.GetComponent<ItemMng>();
		gcPPMng = goManager.GetComponent<PPMng>();
		gcTalkMng = goManager.GetComponent<TalkMng>();
		
		//プレイを押せるように
		EventDelegate.Set( twaObj.onFinished, new EventDelegate.Callback (onFinishTweenAlpha));
		
		
	}
	
	//終わったら操作可能に
	public void onFinishTweenAlpha()
	{
		// Registered in Awake with EventDelegate.Set, which replaces any callbacks already on the
		// tween's onFinished list.
		goUIRoot.GetComponent<Ending>().bcRank.enabled = true;
		
	}
	
	
}
