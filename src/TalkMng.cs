/*
 * Runs the idol's scripted conversations as chains of steps. Each step is keyed by a character or
 * scenario-set id and a step number, which arrive as strings and are parsed on entry. Two entry
 * points draw one step each: setIdolBalloonTalk shows a small face with a speech balloon, and
 * setIdolFullBodyTalk shows an animated full-body figure with text. Each then calls
 * gcGameMng.setGbmArg with the next handler's name and its arguments, so a chain can hop between
 * the two modes, item pickups, zoom controls and the end handlers. The open or closed state of
 * each window lives on the shared GameMng (bIdolBalloonAppear, bIdolAppear), and the end methods
 * clear it, hide the objects and restore buttons. The happy ending (id 502) alternates between
 * both modes and finishes in two timed coroutines that hand off to the Ending component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps no conversation state of its own beyond the cached components, gcEnding and its lookup
/// flag. It must sit on the same GameObject as GameMng, PPMng and ItemMng, because Awake reads them
/// with gameObject.GetComponent and later code dereferences them without null checks.
/// </summary>
public class TalkMng : MonoBehaviour {

	//UIRoot
	private GameObject goUIRoot;

	//GameMngコンポーネント
	private GameMng gcGameMng;
	//ItemMngコンポーネント
	private ItemMng gcItemMng;
	//PPMngコンポーネント
	private PPMng gcPPMng;
	//AnimMngコンポーネント
	private AnimMng gcAnimMng;

	//Endingコンポーネント
	private Ending gcEnding;
	//Endingコンポーネント取得判定フラグ
	private bool bEndingFirstGc;


	/// <summary>
	/// Caches the references once. Awake runs before Start, so other components can call the talk
	/// methods from their own Start onward. GameObject.Find matches the exact name and returns null
	/// if no active object carries it, and the trailing .gameObject would then throw, so an active
	/// "UI Root (2D)" must exist when this component wakes.
	/// </summary>
	void Awake () {
		//Scうちでは単一のクラスだけなので、変数は一つで大丈夫
		goUIRoot = GameObject.Find("UI Root (2D)").gameObject;

		// GetComponent returns null when the component is missing and nothing here checks for
		// that, so a missing GameMng shows up later as a NullReferenceException in the first talk
		// call.
		gcGameMng = gameObject.GetComponent<GameMng>();
		//ビヘイビアの関係
		gcPPMng = gameObject.GetComponent<PPMng>();
		// gcItemMng is read only by setAnimIdolEndCtrl, which sets its bZmBattery flag.
		gcItemMng = gameObject.GetComponent<ItemMng>();
		gcAnimMng = gameObject.GetComponent<AnimMng>();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows one step of a balloon conversation. strarrArgument[0] is the id and [1] the step
	/// number. int.Parse throws FormatException on non-numeric text, and the indexing throws
	/// IndexOutOfRangeException when fewer than two elements arrive. The method prepares the face
	/// object, sets sprites in the id/step switch, arms the next step through setGbmArg, and
	/// finally opens the balloon window if bIdolBalloonAppear says it is closed. An id or step with
	/// no matching case still opens the window, without changing sprites or arming a next step.
	/// </summary>
	public void setIdolBalloonTalk(string[] strarrArgument)
	{
		// Example: {"1", "102"} gives iIdolChara 1 and iIdolScenario 102, which the studio block
		// turns into the serif_studio_02 balloon before arming step 103.
		int iIdolChara = int.Parse(strarrArgument[0]);
		int iIdolScenario = int.Parse(strarrArgument[1]);
		// END会話の場合、始めにバルーントークが呼び出されるので、呼び出しの判定を行う
		if (iIdolChara == 502)
		{
			// bEndingFirstGc is true only between the first normal-ending (501) full-body call and
			// balloon step 502/19. Outside that window, every 502 call refetches Ending from the
			// UI root, and gcEnding must be valid before the 502 switch below dereferences it.
			if(!bEndingFirstGc)
			{
				gcEnding = goUIRoot.GetComponent<Ending>();
			}

			//最初の呼び出しか否かのフラグをリセットする
			if (gcGameMng.bIdolAppear == true)
			{
				// A 502 balloon step can arrive while the full-body figure is still showing,
				// because full-body steps 502/1 and 502/25 arm balloon steps 2 and 26. Clearing
				// bIdolAppear here and closing that talk hands the screen over to the balloon.
				gcGameMng.bIdolAppear = false;

				//条件ごとに呼び出す先を切り替える
				if (iIdolScenario == 26){
					// Step 26 closes with exit type 1, which hides the text but keeps goIdol
					// active and clears isAppear, so the figure stays for the closing scene. Any
					// other step uses type 2, which deactivates goIdol.
					setIdolFullBodyTalkEnd(1);
				}
				else{
					setIdolFullBodyTalkEnd(2);
				}
			}
		}

		//表情の作成処理
		if (gcGameMng.goIdolTalkFace == null)
		{
			// The face object is created on demand because the end methods Destroy it after every
			// balloon conversation. Once that Destroy has taken effect, Unity's overloaded == null
			// reports true, so the next conversation builds a fresh face. Resources.Load returns
			// null for a missing prefab path, and Instantiate would then throw.
			gcGameMng.goIdolTalkFace = Instantiate(Resources.Load("Prefabs/Game/IdolTalkFace")) as GameObject;
			// Assigning transform.parent keeps the world position, so scale and local position are
			// reset right after to put the face at the panel's origin at unit scale.
			gcGameMng.goIdolTalkFace.transform.parent = gcGameMng.goPanel.transform;
			gcGameMng.goIdolTalkFace.transform.localScale = new Vector3(1f, 1f, 1.0f);
			gcGameMng.goIdolTalkFace.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			// FindChild with a plain name searches only the direct children of the face transform,
			// so the prefab needs a top-level child named ImgFace. Otherwise FindChild returns
			// null and .gameObject throws.
			gcGameMng.goImgIdolTalkFaceExpression = gcGameMng.goIdolTalkFace.transform.FindChild("ImgFace").gameObject;
			// The UISprite cached here is the one the cases below change through
			// uisImgIdolTalkFaceExpression.spriteName.
			gcGameMng.uisImgIdolTalkFaceExpression = gcGameMng.goImgIdolTalkFaceExpression.GetComponent<UISprite>();
		}

		//ENDでも起動できるようにするための条件分記述
		if (gcGameMng.bEndingScene == false)
		{
			// Outside the ending scene, buttons are disabled for the whole conversation and
			// re-enabled by setIdolBalloonTalkEnd. In the ending scene neither call is made, so
			// button state is left alone.
			gcGameMng.setAllBtnActive(false);
		}

		//デフォルトでは顔画像をACTIVEにして、条件付きでACTIVE無効にする
		if (iIdolChara == 502 && iIdolScenario == 26)
		{
			// Balloon step 502/26 starts with the face hidden and no dialogue sound;
			// scHappyEndingLast shows the face two seconds later.
			gcGameMng.goIdolTalkFace.SetActive(false);
		}
		else
		{
			// Every other step plays the serif sound and reactivates the face. Because the cases
			// below run after this, some of them (extra steps 5 to 10 and many ending steps) hide
			// the face again.
			AudioManager.instance.playSE("serif");
			gcGameMng.goIdolTalkFace.SetActive(true);
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//導入シナリオ Intro:100
		//-----------------------------------------------------
		if (iIdolChara == 100)
		{
			// The intro id has one balloon step. It hands over to setIntroFullBodyTalk with 0, an
			// empty string and false, rather than to another step of this switch.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_intro_01";
					// The last setGbmArg argument is false for the hand-offs to
					// setIntroFullBodyTalk, ctrlZmIn, ctrlZmOut, openFutaExec, setQuizGenerate,
					// setRoomFirstEffect and setEndNaration, and for the empty hand-off in
					// scHappyEndingLast. It is true for everything else, including ctrlZmItemAct.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIntroFullBodyTalk", 0, "" , false);
					break;
				// Any other intro step falls through to the window-opening block at the end
				// without changing sprites.
				default:
					//none
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//スタジオシナリオ Studio:1
		//-----------------------------------------------------
		else if (iIdolChara == 1)
		{
			// Studio balloon steps form separate chains entered at different points: 101→102→103
			// ends with the Socks pickup, 1→2 ends in a zoom-in, then 4→5, 6→7→8, 11→12 and
			// 13→14→15 end the balloon, 17→18→19 ends with the Globe pickup, 32→33 goes to
			// openFutaExec, and 34→35→36→37 ends the balloon. Steps 3, 9 and 16 close at once, and
			// 10 hands over to a zoom-out.
			switch (iIdolScenario)
			{
				//会話開始
				case 101:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_01";
					// The int and string passed with a handler of this class match what that
					// handler reads. For setIdolBalloonTalk they are strarrArgument[0] and [1], so
					// 1 and "102" reach case 102 of this same block when that handler is invoked
					// with them.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "102" , true);
					break;
				case 102:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "103" , true);
					break;
				case 103:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Socks" , true);
					break;
				case 1:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "2" , true);
					break;
				case 2:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_05";
					// This path leaves bIdolBalloonAppear true; in this class, the balloon closes
					// only when setIdolBalloonTalkEnd or setIdolBalloonTalkEndMemories runs.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "ctrlZmIn", 0, "manhole_talkend" , false);
					break;
				case 3:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_06";
					// From step 3 on, several cases write gbmIdolTalk.goTarget before arming. They
					// set it to this GameObject, which holds the handlers named here, except step
					// 10, which sets it to null before handing over to ctrlZmOut. Cases that do
					// not write it leave whatever value was there before.
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "", true);
					break;
				case 4:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_07";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "5", true);
					break;
				case 5:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_08";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 6:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_16";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "7" , true);
					break;
				case 7:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_17";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "8", true);
					break;
				case 8:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_18";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "", true);
					break;
				case 9:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_19";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "", true);
					break;
				case 10:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_20";
					gcGameMng.gbmIdolTalk.goTarget = null;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "ctrlZmOut", 0, "door_open", false);
					break;
				case 11:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_h";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_23";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "12", true);
					break;
				case 12:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_24";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "", true);
					break;
				case 13:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_25";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "14", true);
					break;
				case 14:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_26";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "15", true);
					break;
				case 15:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_j";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_27";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 16:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_28";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 17:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_j";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_29";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "18" , true);
					break;
				case 18:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_j";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_30";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "19" , true);
					break;
				case 19:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_h";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_31";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Globe" , true);
					break;
				case 32:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_32";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1 , "33", true);
					break;
				case 33:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_33";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "openFutaExec", 0, "" , false);
					break;
				case 34:
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_34";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "35" , true);
					break;
				case 35:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_j";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_35";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "36" , true);
					break;
				case 36:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_36";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 1, "37" , true);
					break;
				case 37:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_studio_37";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//学校シナリオ : 2
		//-----------------------------------------------------
		else if (iIdolChara == 2)
		{
			// School balloon chains: 101→102 ends with the Blouse pickup, 1 gives Driver, 2→3
			// gives ChopStick, 4→5→6 gives LunchBox, and 7 passes LunchBox to ctrlZmItemAct. 8→9,
			// 10→11→12, 16→17→18 and 20→21 end the balloon, 13 gives Magazine, and 14, 15 and 19
			// close at once.
			switch (iIdolScenario)
			{
				//会話開始
				case 101:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_03";
					// The int is the school id 2, so the follow-up stays in this block. Passing
					// another id would send step 102 to that id's case 102, such as the studio
					// one, or to no case at all.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "102" , true);
					break;
				case 102:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Blouse" , true);
					break;
				case 1:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "Driver" , true);
					break;
				case 2:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_j";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "3" , true);
					break;
				case 3:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "ChopStick" , true);
					break;
				case 4:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "5" , true);
					break;
				case 5:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_h";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "6" , true);
					break;
				case 6:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_10";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "LunchBox" , true);
					break;
				case 7:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_11_a";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "ctrlZmItemAct", 0, "LunchBox" , true);
					break;
				case 8:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_11_b_1";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "9" , true);
					break;
				case 9:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_11_b_2";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 10:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_12";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "11" , true);
					break;
				case 11:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_13";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "12" , true);
					break;
				case 12:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_14";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 13:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_15";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "Magazine" , true);
					break;
				case 14:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_16";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 15:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_17";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 16:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_18";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "17" , true);
					break;
				case 17:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_19";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "18" , true);
					break;
				case 18:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_20";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 19:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_21";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 20:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_22";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 2, "21" , true);
					break;
				case 21:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_gakuya_23";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//通路シナリオ : 3
		//-----------------------------------------------------
		else if (iIdolChara == 3)
		{
			// Corridor balloon chains: 1→2→3 gives Step, 7→8 gives Jacket, 12→13 gives Skirt,
			// 20→21 gives Mic, and 25→26→27 hands over to setQuizGenerate. 4→5→6, 9→10→11, 14→15,
			// 16→17 and 18→19 end the balloon. Steps 22 to 24, 28, 29 and 31 to 33 exist only in
			// the full-body corridor block, and step 30 exists in neither.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "2" , true);
					break;
				case 2:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "3" , true);
					break;
				case 3:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "Step" , true);
					break;
				case 4:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "5" , true);
					break;
				case 5:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "6" , true);
					break;
				case 6:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 7:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "8" , true);
					break;
				case 8:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Jacket" , true);
					break;
				case 9:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "10" , true);
					break;
				case 10:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_10";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "11" , true);
					break;
				case 11:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_11";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 12:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_12";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "13" , true);
					break;
				case 13:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_13";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Skirt" , true);
					break;
				case 14:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_14";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "15" , true);
					break;
				case 15:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_15";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "", true);
					break;
				case 16:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_16";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "17", true);
					break;
				case 17:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_17";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 18:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_18";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "19" , true);
					break;
				case 19:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_19";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 20:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_20";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "21" , true);
					break;
				case 21:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_21";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Mic" , true);
					break;
					//シナリオ無し
				case 25:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_25";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "26" , true);
					break;

				case 26:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_26";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 3, "27" , true);
					break;
				case 27:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_d";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_tuuro_27";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setQuizGenerate", 0, "" , false);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//トイレシナリオ : 4
		//-----------------------------------------------------
		else if (iIdolChara == 4)
		{
			// Toilet balloon chains: 4→5→6 gives Sunglasses, 10→11→12→13 gives ToiletKey, 16→17
			// gives Ribbon, and 23 alone gives Shoes. 7→8, 14→15, 18→19 and 20→21 end the balloon,
			// and 9 closes at once. Steps 1 to 3 and 22 exist only in the full-body toilet block.
			switch (iIdolScenario)
			{
				//会話開始
				case 4:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "5" , true);
					break;
				case 5:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "6" , true);
					break;
				case 6:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "Sunglasses" , true);
					break;
				case 7:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_a_01";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "8" , true);
					break;
				case 8:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 9:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 10:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_10";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "11" , true);
					break;
				case 11:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_11";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "12" , true);
					break;
				case 12:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_12";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "13" , true);
					break;
				case 13:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_13";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "ToiletKey" , true);
					break;
				case 14:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_14";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "15" , true);
					break;
				case 15:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_h";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_15";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 16:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_16";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "17" , true);
					break;
				case 17:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_17";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Ribbon" , true);
					break;
				case 18:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_18";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "19" , true);
					break;
				case 19:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_f";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_19";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 20:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_20";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 4, "21" , true);
					break;
				case 21:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_21";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
					//シナリオ無し
				case 23:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_toilet_23";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Shoes" , true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//エクストラシナリオ : 5
		//-----------------------------------------------------
		else if (iIdolChara == 5)
		{
			// Extra steps 1→2 and 3→4 (Tiara pickup) keep the face visible. Steps 5 to 10 hide it,
			// and step 5 also shows Room5's goImgMemories, so Room5 must be on the UI root when
			// step 5 runs; GetComponent would otherwise return null and the access would throw.
			// Step 10 arms setIdolBalloonTalkEndMemories, which hides that image again.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "2" , true);
					break;
				case 2:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_k";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEnd", 0, "" , true);
					break;
				case 3:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "4" , true);
					break;
				case 4:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getCollectionItem", 0, "Tiara" , true);
					break;
				case 5:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					goUIRoot.GetComponent<Room5>().goImgMemories.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "6" , true);
					break;
				case 6:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "7" , true);
					break;
				case 7:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_d";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "8" , true);
					break;
				case 8:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_d";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "9" , true);
					break;
				case 9:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 5, "10" , true);
					break;
				case 10:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_b";
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_extra_10";
					//念の為にメモリ回収時の会話終了呼び出し先を作成する
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalkEndMemories", 0, "" , true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//エンディングシナリオ :502
		//-----------------------------------------------------
		else if (iIdolChara == 502)
		{
			// Happy-ending balloon steps 2 to 19 form one chain. Full-body step 502/1 enters it,
			// and step 19 hands back to full-body step 20. Step 26 is armed by full-body step 25.
			// Steps 2, 10, 15 and 26 dereference gcEnding, which the code at the top of this
			// method fetched.
			switch (iIdolScenario)
			{
				//会話開始
				case 2:
				//=======================================================
				//幸せエンディング
				//=======================================================

					//男アニメ呼び出し
					gcEnding.uisManFace.spriteName = "ed_charaface_a_1";
					gcEnding.goMan.SetActive(true);
					//カメラ用の背景を削除), バルーン消しを行う

					gcEnding.goBg.SetActive(false);
					gcGameMng.goIdolTalkFace.SetActive(false);

					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_02";
					// Each step from 2 to 18 arms the next number with id 502, so this chain runs
					// straight from 2 to 19 without branching.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "3" , true);
					break;
				case 3:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_c";
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "4" , true);
					break;
				case 4:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "5" , true);
					break;
				case 5:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "6" , true);
					break;
				case 6:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "7" , true);
					break;
				case 7:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "8" , true);
					break;
				case 8:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "9" , true);
					break;
				case 9:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "10" , true);
					break;
				case 10:
					// The man's face sprite switches to ed_charaface_a_2 at step 10 and back to
					// ed_charaface_a_1 at step 15; scHappyEndingLast sets a_2 again for the final
					// line.
					gcEnding.uisManFace.spriteName = "ed_charaface_a_2";

					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_10";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "11" , true);
					break;
				case 11:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_11";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "12" , true);
					break;
				case 12:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_e";
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_12";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "13" , true);
					break;
				case 13:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_i";
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_13";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "14" , true);
					break;
				case 14:
					gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_j";
					gcGameMng.goIdolTalkFace.SetActive(true);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_14";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "15" , true);
					break;
				case 15:
					gcEnding.uisManFace.spriteName = "ed_charaface_a_1";

					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_15";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "16" , true);
					break;
				case 16:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_16";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "17" , true);
					break;
				case 17:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_17";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "18" , true);
					break;
				case 18:
					gcGameMng.goIdolTalkFace.SetActive(false);
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_18";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "19" , true);
					break;
				case 19:
					//顔画像を削除する
					gcGameMng.goIdolTalkFace.SetActive(false);
					//画像を切り替える
					gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_19";
					// Step 19 returns to full-body mode. Full-body step 502/20 first calls
					// setIdolBalloonTalkEnd, which destroys this face and clears
					// bIdolBalloonAppear. It then reactivates goIdol, because bIdolAppear was
					// cleared when balloon step 2 began.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 502, "20" , true);
					//この後はスプライトアニメーションの関係で全身立ち絵の会話へ遷移する為、判定を外す
					bEndingFirstGc = false;
					// With bEndingFirstGc cleared, the next 502 call (full-body step 20) refetches
					// gcEnding from the UI root.
					break;
				case 26:
					//男マスクの解除
					gcEnding.twaManMask.enabled = true;

					//ここからフラフラの演出
					StartCoroutine("scHappyEndingLast");
					// Step 26 returns here and skips the window-opening block below. The face
					// created earlier in this call exists but is hidden, and the coroutine opens
					// the window after its delay. StartCoroutine with a string finds the coroutine
					// by name, so renaming scHappyEndingLast breaks the call without a compile
					// error.
					return;
			}
		}


		//-----------------------------------------------------
		//会話が始まっているかどうか
		//-----------------------------------------------------
		if (gcGameMng.bIdolBalloonAppear == false)
		{
			// Every path except step 502/26 reaches this block. The flag guard means only the
			// first step of a conversation activates goNoCollision, the talk root and the balloon
			// image; later steps only swap sprites. The end methods switch the same three objects
			// off and clear the flag.
			gcGameMng.goNoCollision.gameObject.SetActive(true);
			gcGameMng.goIdolTalk.gameObject.SetActive(true);
			gcGameMng.goImgIdolTalkBalloon.gameObject.SetActive(true);
			gcGameMng.bIdolBalloonAppear = true;
			
			//スタジオのみここにトークが呼ばれる為、エンディングでは非表示にならないようにする
			if (gcGameMng.bEndingScene == false)
			{
				gcGameMng.setFooterBtnActive(false);
			}
		}
	}

	/// <summary>
	/// Finishes the happy ending after balloon step 502/26 returned early. It waits two seconds,
	/// swaps the Ending sound objects, opens the balloon window by hand, shows the final line with
	/// the man's a_2 face, disables bcIdolTalk and starts scHappyEndingTalkEnd. WaitForSeconds
	/// counts scaled time, so a Time.timeScale of 0 holds the sequence at the wait.
	/// </summary>
	IEnumerator scHappyEndingLast(){
		//最後の男のセリフを読んだ後に徐々に画面が黒転する
		yield return new WaitForSeconds(2.0f);

		//BGMを止めてテーマ曲を再生
		gcEnding.goSoundBgm.SetActive(false);
		gcEnding.goSoundThema.SetActive(true);

		gcGameMng.goNoCollision.gameObject.SetActive(true);
		gcGameMng.goIdolTalk.gameObject.SetActive(true);
		gcGameMng.goImgIdolTalkBalloon.gameObject.SetActive(true);
		// Set by hand because case 26 of setIdolBalloonTalk returned before the shared appear block.
		gcGameMng.bIdolBalloonAppear = true;

		// The face that step 502/26 hid is shown again here with the charaserif_g expression.
		gcGameMng.goIdolTalkFace.SetActive(true);
		gcGameMng.uisImgIdolTalkFaceExpression.spriteName = "charaserif_g";

		gcEnding.uisManFace.spriteName = "ed_charaface_a_2";
		gcGameMng.goIdolTalkFace.SetActive(true);

		gcGameMng.uisImgIdolTalkBalloon.spriteName = "serif_ending_happy_26";
		// An empty handler name with 0, "" and false is passed in place of a next step. bcIdolTalk
		// is then turned off; studio step 6 turns off the same switch, and setAnimIdolEndCtrl
		// turns it back on.
		gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "", 0, "" , false);
		
		gcGameMng.bcIdolTalk.enabled = false;

		//暗転演出が終わるまで待ってから呼び出しを行う
		StartCoroutine("scHappyEndingTalkEnd");
	}
	
	/// <summary>
	/// Second timed stage: three seconds after scHappyEndingLast starts it, this calls
	/// Ending.setTalkEndEffect. With the earlier two-second wait, the effect begins about five
	/// seconds after step 502/26.
	/// </summary>
	IEnumerator scHappyEndingTalkEnd(){

		yield return new WaitForSeconds(3.0f);

		gcEnding.setTalkEndEffect();
	}

	//-----------------------------------------------------
	//アイドルバルーンの会話を終了させる処理
	//-----------------------------------------------------
	public void setIdolBalloonTalkEnd()
	{
		// Undoes what setIdolBalloonTalk opened. The sound stops, and bIdolBalloonAppear is
		// cleared so the next balloon call reopens the window. The three window objects are
		// hidden, and the face is destroyed so the next call instantiates a new one. Besides being
		// armed by steps, this method is called directly by full-body step 502/20.
		AudioManager.instance.stopSound();

		gcGameMng.bIdolBalloonAppear = false;

		gcGameMng.goIdolTalk.gameObject.SetActive(false);
		gcGameMng.goImgIdolTalkBalloon.gameObject.SetActive(false);
		gcGameMng.goNoCollision.gameObject.SetActive(false);

		//画像の削除を行う
		Destroy(gcGameMng.goIdolTalkFace);

		//ENDでも起動できるようにするための条件分記述
		if (gcGameMng.bEndingScene == false)
		{
			// Buttons come back only outside the ending scene, matching the guard that disabled
			// them in setIdolBalloonTalk.
			gcGameMng.setAllBtnActive(true);
		}
	}

	//ルーム５ ユニチャン万歳ボタンの特殊処理(他の書式とそもそもの書式が違うので専用書式を呼び出し)
	public void setIdolBalloonTalkEndMemories()
	{
		// Armed by extra balloon step 10. It hides the goImgMemories image that extra step 5
		// showed and reactivates Room5's goStandBtn, then runs the same teardown as
		// setIdolBalloonTalkEnd.
		goUIRoot.GetComponent<Room5>().goImgMemories.SetActive(false);
		goUIRoot.GetComponent<Room5>().goStandBtn.SetActive(true);

		AudioManager.instance.stopSound();

		gcGameMng.bIdolBalloonAppear = false;

		gcGameMng.goIdolTalk.gameObject.SetActive(false);
		gcGameMng.goImgIdolTalkBalloon.gameObject.SetActive(false);
		gcGameMng.goNoCollision.gameObject.SetActive(false);

		//画像の削除を行う
		Destroy(gcGameMng.goIdolTalkFace);

		// Unlike setIdolBalloonTalkEnd, this restores the buttons without checking bEndingScene.
		gcGameMng.setAllBtnActive(true);
	}

	//-----------------------------------------------------
	//アイドル全身立ち絵の会話を始める処理
	//-----------------------------------------------------
	public void setIdolFullBodyTalk(string[] strarrArgument)
	{
		// Same argument format and parse failures as setIdolBalloonTalk. Example: {"100", "2"}
		// starts the intro full-body talk with serif_intro_02 and arms step 3.
		int iIdolChara = int.Parse(strarrArgument[0]);
		int iIdolScenario = int.Parse(strarrArgument[1]);

		// END会話の場合、最後の会話で呼び出されるので呼び出しの判定を行う
		if (iIdolChara == 502)
		{
			// For 502, Ending is refetched unless bEndingFirstGc is set, because step 20 below
			// uses gcEnding.goManMask.
			if(!bEndingFirstGc)
			{
				gcEnding = goUIRoot.GetComponent<Ending>();
			}

			// Step 20 arrives from balloon step 19 while the balloon window is still open. Closing
			// it first destroys the face and clears bIdolBalloonAppear before the full-body window
			// reopens at the end of this method.
			if (iIdolScenario == 20)
			{
				//それぞれの会話終了を呼び出す
				setIdolBalloonTalkEnd();
			}
		}

		//スキップ操作でシナリオが変更出来てしまうので、最初の呼び出しでのみ呼び出し、以下2回は呼び出さないようにする
		if (iIdolChara == 501 && !bEndingFirstGc)
		{
			// The normal ending fetches Ending only on its first call and then sets the flag, so
			// later 501 steps reuse gcEnding; steps 3 and 7 use it for the cake objects. The flag
			// stays set until balloon step 502/19 clears it.
			bEndingFirstGc = true;
			gcEnding = goUIRoot.GetComponent<Ending>();
		}


		// Unlike the balloon path, the serif sound plays on every full-body step, with no
		// exception for any id or step.
		AudioManager.instance.playSE("serif");

		// 一番最初の呼び出しではインスタンスが既にあるので、起動しない
		if (gcGameMng.goIdol == null)
		{
			// setIdolFullBodyTalkEnd never destroys goIdol; it only deactivates it in types 2, 3
			// and 200. So once this block creates the prefab, later calls reuse it. Assigning the
			// parent keeps the world position; only the local scale is reset here.
			gcGameMng.goIdol = Instantiate(Resources.Load("Prefabs/Game/Idol")) as GameObject;
			gcGameMng.goIdol.transform.parent = gcGameMng.goPanel.transform;
			gcGameMng.goIdol.transform.localScale = new Vector3(1f, 1f, 1.0f);

			// animIdol is assigned only when this block creates goIdol. ctrlIdolFullBodyTalkAct
			// and setAnimIdolEndCtrl read it, so they throw if called before a figure exists.
			gcGameMng.animIdol = gcGameMng.goIdol.GetComponent<Animator>();

			// MEMO : FindChildは子オブジェクトからしか探せない -> UIRoot配下に置いていたのでエラー：GameMngと同様でPanel配下に設置
			gcGameMng.goImgIdolBase = gcGameMng.goIdol.transform.FindChild("ImgIdolBase").gameObject;
			gcGameMng.goImgIdolFace = gcGameMng.goIdol.transform.FindChild("ImgIdolFace").gameObject;

			gcGameMng.uisImgIdolFace = gcGameMng.goImgIdolFace.GetComponent<UISprite>();
		}

		//アイドルフルボディ会話がエンディングの際にベース画像を変更する
		if (iIdolChara == 500 || iIdolChara == 501 || iIdolChara == 502)
		{
			// The three ending ids (bad 500, normal 501, happy 502 per the block headers) switch
			// the figure's base sprite to chara1_2 before the step runs. Other ids leave the base
			// sprite as it was.
			gcGameMng.uisImgIdolBase.spriteName = "chara1_2";
		}

		//ENDでも起動できるようにするための条件分記述
		if (gcGameMng.bEndingScene == false)
		{
			// Same ending-scene guard as the balloon path. setIdolFullBodyTalkEnd types 1, 2 and
			// 101 re-enable the buttons under the same guard.
			gcGameMng.setAllBtnActive(false);
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//導入シナリオ: 100
		//-----------------------------------------------------
		if (iIdolChara == 100)
		{
			// Intro full-body steps 2 to 8 form one chain ending in setRoomFirstEffect. Steps
			// 11→12→13 and the single step 14 close with exit type 200, which also checks the
			// collection clear state.
			switch (iIdolScenario)
			{
				//会話開始
				case 2:
					// In most blocks, an opening step calls ctrlIdolFullBodyTalkAct(1) to set
					// isAppear. Intro steps 11 and 14 do not, so they rely on the values left by
					// the previous exit; types 2, 3 and 200 leave exactly these values, while
					// types 1 and 101 leave isAppear false.
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "3" , true);
					break;
				case 3:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "4" , true);
					break;
				case 4:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "5" , true);
					break;
				case 5:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_f";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "6" , true);
					break;
				case 6:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "7" , true);
					break;
				case 7:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "8" , true);
					break;
				case 8:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_intro_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setRoomFirstEffect", 0, "" , false);
					break;

				//衣装切り替えできることの説明
				case 11:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_a_1";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_costume_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "12" , true);
					break;
				case 12:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_g";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_costume_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 100, "13" , true);
					break;
				case 13:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_b";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_costume_03";
					// Exit type 200 deactivates the figure and shows the collection button unless
					// bTopScene is set. It activates the collection effect when PPMng reports a
					// non-zero clear state.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 200, "", true);
					break;
				case 14:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_a_1";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_costume_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 200, "", true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//エンディング共通及びバッドエンディング : 500
		//-----------------------------------------------------
		else if (iIdolChara == 500)
		{
			// Bad ending: steps 1→2→3→4, then a hand-off to setEndNaration with false.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_bad_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 500, "2", true);
					break;
				case 2:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_bad_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 500, "3", true);
					break;
				case 3:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_d";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_bad_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 500, "4", true);
					break;
				case 4:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_bad_04";
					// This path leaves the full-body window open and bIdolAppear true; nothing in
					// this class closes it after setEndNaration takes over.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setEndNaration", 0, "", false);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//エンディング共通及びノーマルエンディング : 501
		//-----------------------------------------------------
		else if (iIdolChara == 501)
		{
			// Normal ending steps 1 to 10 form one chain ending in setEndNaration. Step 3 shows
			// the cake image and step 7 enables twaImgCake, both through the gcEnding fetched on
			// the first 501 call.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "2", true);
					break;
				case 2:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "3", true);
					break;
				case 3:
					gcEnding.GetComponent<Ending>().goImgCake.SetActive(true);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "4", true);
					break;
				case 4:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_04";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "5", true);
					break;
				case 5:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "6", true);
					break;
				case 6:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "7", true);
					break;
				case 7:
					gcEnding.GetComponent<Ending>().twaImgCake.enabled = true;

					gcGameMng.uisImgIdolFace.spriteName = "charaface_h";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "8", true);
					break;
				case 8:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_h";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "9", true);
					break;
				case 9:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_g";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 501, "10", true);
					break;
				case 10:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_h";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_normal_10";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setEndNaration", 0, "", false);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//エンディングシナリオ：502
		//-----------------------------------------------------
		else if (iIdolChara == 502)
		{
			// Happy-ending full-body steps. Step 1 opens the figure and hands straight to balloon
			// step 2, whose entry closes this talk with exit type 2. Steps 20 to 24 chain here
			// after balloon step 19, and 25 hands to balloon step 26, whose entry closes with exit
			// type 1 so the figure stays active.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					//幸せエンディング

					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "2", true);
					break;
				case 20:
					//マスク男呼び出し
					gcEnding.goManMask.SetActive(true);
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_20";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 502, "21", true);
					break;
				case 21:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_21";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 502, "22", true);
					break;
				case 22:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_f";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_22";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 502, "23", true);
					break;
				case 23:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_a_1";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_23";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 502, "24", true);
					break;
				case 24:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_24";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 502, "25", true);
					break;
				case 25:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_b";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_ending_happy_25";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolBalloonTalk", 502, "26", true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//スタジオシナリオ：1
		//-----------------------------------------------------
		else if (iIdolChara == 1)
		{
			// Studio full-body chains: 1→2→3 closes with type 2, and 4→5→6→7 ends with the Battery
			// pickup. 8→9 closes with type 2 and marks the room door and the PP gimmick clear.
			// 38→39 closes with type 1, which keeps the figure active.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_09";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "2" , true);
					break;
				case 2:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_d";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_10";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "3" , true);
					break;
				case 3:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_11";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "" , true);
					break;
				case 4:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_12";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "5" , true);
					break;
				case 5:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_13";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "6" , true);
					break;
				case 6:
					//定位置へ戻る
					ctrlIdolFullBodyTalkAct(3);
					// Step 6 plays action 3 (isAppear and isReturn both true) and disables
					// bcIdolTalk. setAnimIdolEndCtrl("Battery") is the place in this class that
					// clears isReturn and turns bcIdolTalk back on, so the two need to stay
					// paired.
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_14";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "7" , true);
					//Battery取得が確定の為、ここから先は連打できない様にする
					gcGameMng.bcIdolTalk.enabled = false;
					break;
				case 7:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_g";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_15";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "getItemCommon", 0, "Battery" , true);
					break;
				case 8:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_h";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_21";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "9" , true);
					break;
				case 9:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_a_1";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_22";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "" , true);
					// Looks the UI root up by the same name as goUIRoot. GetComponent<Room1>()
					// returns null when the root has no Room1, and the call would then throw.
					// setPPGimmickClear receives 3, true and 1.
					GameObject.Find("UI Root (2D)").GetComponent<Room1>().setDoorClearGbm();
					gcPPMng.setPPGimmickClear(3, true, 1);
					break;
				case 38:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_38";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 1, "39" , true);
					break;
				case 39:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_studio_39";
					// Step 39 closes with type 1, so goIdol stays active with isAppear false,
					// unlike the type 2 exits of the other studio chains.
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 1, "" , true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//学校シナリオ：2
		//-----------------------------------------------------
		else if (iIdolChara == 2)
		{
			// School full-body steps: 101→102 and 1→2 both close with exit type 2.
			switch (iIdolScenario)
			{
				//会話開始
				case 101:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_b";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_gakuya_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 2, "102" , true);
					break;
				case 102:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_gakuya_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "" , true);
					break;
				case 1:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_g";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_gakuya_24";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					//エクストラ開放会話の為、3回目以降は位置の指定が必要
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 2, "2" , true);
					break;
				case 2:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_b";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_gakuya_25";
					gcGameMng.gbmIdolTalk.goTarget = gameObject;
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "" , true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//通路シナリオ：3
		//-----------------------------------------------------
		else if (iIdolChara == 3)
		{
			// Corridor full-body chains: 22→23→24 closes with type 2, 28→29 hands to ctrlZmIn with
			// the EndingChk key, and 31→32→33 hands to ctrlZmOut with the QuizPanelError key.
			switch (iIdolScenario)
			{
				//会話開始
				case 22:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_22";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 3, "23", true);
					break;
				case 23:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_23";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 3, "24", true);
					break;
				case 24:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_a_1";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_24";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "", true);
					break;
				case 28:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_b";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_28";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 3, "29", true);
					break;
				case 29:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_h";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_29";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "ctrlZmIn", 0, "EndingChk", false);
					break;
				case 31:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_i";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_31";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 3, "32", true);
					break;
				case 32:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_32";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 3, "33", true);
					break;
				case 33:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_d";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_tuuro_33";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "ctrlZmOut", 0, "QuizPanelError", false);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//トイレシナリオ: 4
		//-----------------------------------------------------
		else if (iIdolChara == 4)
		{
			// Toilet full-body steps: 1→2→3 closes with type 2, and 22 is a single step that opens
			// the figure and closes with type 2.
			switch (iIdolScenario)
			{
				//会話開始
				case 1:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_e";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_toilet_01";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 4, "2", true);
					break;
				case 2:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_toilet_02";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 4, "3", true);
					break;
				case 3:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_k";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_toilet_03";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "", true);
					break;
				case 22:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_b";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_toilet_22";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "", true);
					break;
			}
		}

		//-----------------------------------------------------
		//ストーリー分岐
		//エクストラシナリオ: 5
		//-----------------------------------------------------
		else if (iIdolChara == 5)
		{
			// Extra full-body steps 5 to 10 reuse the serif_extra_05 to _10 text sprites of the
			// balloon extra block with a fixed charaface_c face, then close with exit type 2.
			switch (iIdolScenario)
			{
				//会話開始
				case 5:
					ctrlIdolFullBodyTalkAct(1);
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_extra_05";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 5, "6", true);
					break;
				case 6:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_extra_06";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 5, "7", true);
					break;
				case 7:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_extra_07";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 5, "8", true);
					break;
				case 8:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_extra_08";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 5, "9", true);
					break;
				case 9:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_extra_09";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalk", 5, "10", true);
					break;
				case 10:
					gcGameMng.uisImgIdolFace.spriteName = "charaface_c";
					gcGameMng.uisImgIdolTalkFullBody.spriteName = "serif_extra_10";
					gcGameMng.setGbmArg(gcGameMng.gbmIdolTalk, "setIdolFullBodyTalkEnd", 2, "", true);
					break;
			}
		}

		//-----------------------------------------------------
		//FullBodyTalk呼び出されたときの全身立ち絵の会話が始まっているか処理
		//-----------------------------------------------------
		if (gcGameMng.bIdolAppear == false)
		{
			// Runs on every step but acts only on the first step of a full-body conversation,
			// while bIdolAppear is false. Unlike the balloon block, it also reactivates goIdol,
			// which exit types 2, 3 and 200 deactivate. An id or step with no case still opens the
			// window with the previous sprites.
			gcGameMng.goNoCollision.gameObject.SetActive(true);
			gcGameMng.goIdol.gameObject.SetActive(true);

			gcGameMng.goIdolTalk.gameObject.SetActive(true);
			gcGameMng.goImgIdolTalkFullBody.gameObject.SetActive(true);

			gcGameMng.bIdolAppear = true;
			
			//ENDでも起動できるようにする為の条件分記述
			if (gcGameMng.bEndingScene == false)
			{
				gcGameMng.setFooterBtnActive(false);
			}
		}
	}

	//-----------------------------------------------------
	//アイドル全身立ち絵の会話(IdolFullBodyTalk)PPファイルから発動するアニメーション制御
	//(片側のみ移動した場合は、中心に戻ってから会話を始める為、会話が終了してもActiveなままにする)
	//-----------------------------------------------------
	public void ctrlIdolFullBodyTalkAct(int iIdolActType)
	{
		// Maps an action number to the two Animator bools. 1 sets isAppear true and isReturn
		// false, 2 sets both false, and 3 sets both true. Any other number changes nothing.
		// animIdol must already be cached by setIdolFullBodyTalk.
		switch (iIdolActType)
		{
			case 1:
				gcGameMng.animIdol.SetBool("isAppear", true);
				gcGameMng.animIdol.SetBool("isReturn", false);
				break;

			case 2:
				gcGameMng.animIdol.SetBool("isAppear", false);
				gcGameMng.animIdol.SetBool("isReturn", false);
				break;

			case 3:
				gcGameMng.animIdol.SetBool("isAppear", true);
				gcGameMng.animIdol.SetBool("isReturn", true);
				break;
		}
	}

	/// <summary>
	/// Closes the full-body talk in the way iIdolActType selects. Types 1 and 101 keep goIdol
	/// active and apply action 2, and type 2 deactivates goIdol and applies action 1. Types 3 and
	/// 200 act like 2 but leave goNoCollision and the buttons alone, showing the collection button
	/// instead; 200 can also fire the collection effect. bIdolAppear is cleared for any value,
	/// including ones with no case, so the next setIdolFullBodyTalk reopens the window.
	/// </summary>
	public void setIdolFullBodyTalkEnd(int iIdolActType)
	{
		gcGameMng.bIdolAppear = false;

		switch (iIdolActType)
		{
			//退場時に元の場所に移動するパターン
			case 1:
				AudioManager.instance.stopSound();

				gcGameMng.goNoCollision.gameObject.SetActive(false);

				gcGameMng.goIdolTalk.gameObject.SetActive(false);
				gcGameMng.goImgIdolTalkFullBody.gameObject.SetActive(false);

				// Action 2 clears isAppear while goIdol stays active, and the null check in
				// setIdolFullBodyTalk reuses this object for the next conversation.
				ctrlIdolFullBodyTalkAct(2);

				//ENDでも起動できるようにする為の条件分記述
				if (gcGameMng.bEndingScene == false)
				{
					gcGameMng.setAllBtnActive(true);
				}
				break;

			//退場時消えるパターン
			case 2:
				AudioManager.instance.stopSound();

				gcGameMng.goNoCollision.gameObject.SetActive(false);

				// goIdol is deactivated, not destroyed; the next setIdolFullBodyTalk reactivates
				// it in its appear block.
				gcGameMng.goIdol.gameObject.SetActive(false);

				gcGameMng.goIdolTalk.gameObject.SetActive(false);
				gcGameMng.goImgIdolTalkFullBody.gameObject.SetActive(false);

				// Action 1 leaves the hidden figure with isAppear true and isReturn false, the
				// same values an opening step sets.
				ctrlIdolFullBodyTalkAct(1);

				if (gcGameMng.bEndingScene == false)
				{
					gcGameMng.setAllBtnActive(true);
				}
				break;
            
			//退場時コレクションアイコンをアクティブにするパターン
			case 3:
				AudioManager.instance.stopSound();
				
				//キャラクターを非アクティブにする
				gcGameMng.goIdol.gameObject.SetActive(false);
					
				gcGameMng.goIdolTalk.gameObject.SetActive(false);
				gcGameMng.goImgIdolTalkFullBody.gameObject.SetActive(false);
				
				//アイドルの位置戻しは行わないとアイドルの位置がズレたままになる
				ctrlIdolFullBodyTalkAct(1);
				
				// The collection button is guarded by bTopScene, not bEndingScene. Types 3 and 200
				// never call setAllBtnActive, so buttons disabled at the start of the talk stay as
				// they are here.
				if (gcGameMng.bTopScene == false)
				{
					gcGameMng.setCollectionBtnActive(true);
				}
				break;

			//退場時に元の場所に移動するパターン 但し会話タッチエリアを消さない(学校シナリオ専用)
			case 101:
				// Type 101 does the same as type 1 except that it does not stop the sound.
				gcGameMng.goNoCollision.gameObject.SetActive(false);

				gcGameMng.goIdolTalk.gameObject.SetActive(false);
				gcGameMng.goImgIdolTalkFullBody.gameObject.SetActive(false);

				ctrlIdolFullBodyTalkAct(2);

				//ENDでも起動できるようにする為の条件分記述
				if (gcGameMng.bEndingScene == false)
				{
					gcGameMng.setAllBtnActive(true);
				}
				break;
            
			//エンディングエリア用に作成しているだけの退場時消えるパターンコレクションイベントを含んでいる
			case 200:
				AudioManager.instance.stopSound();

				//キャラクターを非アクティブにする
				gcGameMng.goIdol.gameObject.SetActive(false);
					
				gcGameMng.goIdolTalk.gameObject.SetActive(false);
				gcGameMng.goImgIdolTalkFullBody.gameObject.SetActive(false);

				//アイドルの位置戻しは行わないとアイドルの位置がズレたままになる
				ctrlIdolFullBodyTalkAct(1);
				if (gcGameMng.bTopScene == false)
				{
					gcGameMng.setCollectionBtnActive(true);
				}
				//コレクションが条件を満たしていたらエフェクトを発火させる
				int iClearState = gcPPMng.getCollectionClearState();
				// A clear state of 0 means no effect; any other value, positive or negative,
				// activates it.
				if (iClearState != 0)
				{
					// Both lookups use exact names of direct children. "Collection(Clone)" is the
					// name Unity gives an instantiated prefab called Collection, and
					// CollectionEffect is its child. If either is missing, FindChild returns null
					// and .gameObject throws.
					GameObject goCollectionClone = gcGameMng.goPanel.transform.FindChild("Collection(Clone)").gameObject;
					GameObject goCollectionEffect = goCollectionClone.transform.FindChild("CollectionEffect").gameObject;
					goCollectionEffect.SetActive(true);
				}
				break;
		}
	}

	//-----------------------------------------------------
	//アイドル全身立ち絵の会話終了時にアニメーションプロパティを変更する(PP呼び出し用)
	//-----------------------------------------------------
	public void setAnimIdolEndCtrl(string strCtrl)
	{
		// Takes a control string, and "Battery" is the only value handled; any other string does
		// nothing. For Battery, it sets ItemMng.bZmBattery, clears the isReturn that studio step 6
		// set through action 3, and turns bcIdolTalk back on after step 6 turned it off.
		switch (strCtrl)
		{
			case "Battery":
				gcItemMng.bZmBattery = true;
				gcGameMng.animIdol.SetBool("isReturn", false);
				//事故防止の為
				gcGameMng.bcIdolTalk.enabled = true;
				break;
		}
	}
}
