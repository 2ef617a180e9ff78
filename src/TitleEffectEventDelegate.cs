/*
 * When this object's TweenAlpha finishes, ends the title effect, hides the no-collision blocker
 * and enables the footer buttons. It then starts a full-body talk chosen by iLastRoomNo; only
 * rooms 2, 4 and 5 start one, and any other room starts no talk.
 */
using UnityEngine;

public class TitleEffectEventDelegate : MonoBehaviour {
	
	private GameObject goManager;
	private GameMng gcGameMng;
	private ItemMng gcItemMng;
	private PPMng gcPPMng;
	private TalkMng gcTalkMng;
	
	private TweenAlpha twaObj;
	
	void Awake () {
		twaObj = gameObject.GetComponent<TweenAlpha>();
		goManager = GameObject.Find("Manager").gameObject;
		gcGameMng = goManager.GetComponent<GameMng>();
		// These managers are fetched as components on the Manager object itself, not through
		// GameMng's fields; if no object named Manager exists, Find returns null and this throws.
		gcItemMng = goManager.GetComponent<ItemMng>();
		gcPPMng = goManager.GetComponent<PPMng>();
		gcTalkMng = goManager.GetComponent<TalkMng>();
		
		EventDelegate.Set(twaObj.onFinished, onFinishTweenAlpha);
	}
	
	public void onFinishTweenAlpha () {
		gcGameMng.endTitleEffect();
		gcGameMng.goNoCollision.gameObject.SetActive(false);
		
		gcGameMng.setFooterBtnActive(true);
		
		if(gcPPMng.iLastRoomNo == 2){
			string[] arrTalk = new string[2]{"2", "101"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
		}
		else if(gcPPMng.iLastRoomNo == 4){
			string[] arrTalk = new string[2]{"4", "1"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
		}
		else if(gcPPMng.iLastRoomNo == 5){
			string[] arrTalk = new string[2]{"1", "38"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
		}
	}
}
