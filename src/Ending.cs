/*
 * Runs the ending sequence chosen by the clear state that EndingObj reads in objAwake. Start waits
 * a delay that depends on that state, then starts an idol full-body talk and spawns the matching
 * background music prefab. setEndNaration ends that talk and reveals the dark overlay and text
 * that objAwake created hidden. setTalkEndEffect starts a timed chain of coroutines that ends with
 * the rank image. endinfMoveTopScene loads TopScene.
 */
using UnityEngine;
using System.Collections;

public class Ending : EndingObj {
		
	string[] arrTalk;
	
	void Awake () {
		objAwake();
	}
	void Start () {
		objStart();
		// State 2 waits 4.5 s and state 3 waits 2.5 s; any other value, including 0 or a negative
		// number, falls through to the 2-second delay.
		if(iCollectionClearState == 2){
			StartCoroutine(scSoundBgm(4.5f));
		}
		else if(iCollectionClearState == 3){
			StartCoroutine(scSoundBgm(2.5f));
		}
		else{
			StartCoroutine(scSoundBgm(2f));
		}
	}
	
	/// <summary>
	/// Repeats the same state test as objAwake, so the talk and music always come from the same
	/// Normal, Happy or Bad prefab folder as the images.
	/// </summary>
	IEnumerator scSoundBgm (float fWaitTime){
		yield return new WaitForSeconds(fWaitTime);	
		
		if(iCollectionClearState == 2){
			arrTalk = new string[2]{"501", "1"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
			goSoundBgm = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/SoundNormalBgm")) as GameObject;
		}
		else if(iCollectionClearState == 3){
			arrTalk = new string[2]{"502", "1"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
			goSoundBgm = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/SoundHappyBgm")) as GameObject;
		}
		else{
			arrTalk = new string[2]{"500", "1"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
			goSoundBgm = Instantiate(Resources.Load("Prefabs/Game/Ending/Bad/SoundBadBgm")) as GameObject;
		}
	}
	
	void Update () {
		objUpdate();
	}
	
	/// <summary>
	/// All three branches make the same calls; goDark and goText exist in every state because each
	/// objAwake branch creates them.
	/// </summary>
	public void setEndNaration () {
		if(iCollectionClearState == 2){
			gcTalkMng.setIdolFullBodyTalkEnd(2);
			goDark.SetActive(true);
			goText.SetActive(true);
		}
		else if(iCollectionClearState == 3){
			gcTalkMng.setIdolFullBodyTalkEnd(2);
			goDark.SetActive(true);
			goText.SetActive(true);
		}
		else{
			gcTalkMng.setIdolFullBodyTalkEnd(2);
			goDark.SetActive(true);
			goText.SetActive(true);
		}
	}
	
	public void setDoorClearGbm () {
	}
	
	public void endinfMoveTopScene () {
		Application.LoadLevel("TopScene");
	}
	
	// メインビュー変更
	void setMainView (int iViewNo = 0) {
	}
	
	/// <summary>
	/// Only the state-3 branch of objAwake assigns uisImgWhite, goImgWhite and goImgLastEnding, so
	/// this must run only in that state.
	/// </summary>
	public void setTalkEndEffect () {
		uisImgWhite.depth = 1000;
		goImgWhite.SetActive(true);
		// The chain waits 3, 15 and 7 seconds, so goRank appears 25 seconds after this call.
		StartCoroutine("scHappyEnd1");
	}
	
	IEnumerator scHappyEnd1 (){
		yield return new WaitForSeconds(3);	
		gcTalkMng.setIdolBalloonTalkEnd();
		uisImgWhite.depth = 10;
		goText.SetActive(true);
		StartCoroutine("scHappyEnd2");
	}
	IEnumerator scHappyEnd2 (){
		yield return new WaitForSeconds(15);	
		goImgLastEnding.SetActive(true);
		StartCoroutine("scHappyEnd3");
	}
	IEnumerator scHappyEnd3 (){
		yield return new WaitForSeconds(7);	
		// objAwake disabled bcRank, and nothing here enables it, so the rank image is shown
		// without its collider.
		goRank.SetActive(true);
	}
}
