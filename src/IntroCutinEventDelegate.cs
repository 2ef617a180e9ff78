/*
 * Once this object's position tween finishes, hides the intro cut-in and shows the title effect
 * and header buttons, using components found on the scene object named Manager.
 */
using UnityEngine;

// 「IntroCutinEventDelegate」クラス
// イントロ終了時に「EndLineSign」を呼ぶための処理のスクリプト
public class IntroCutinEventDelegate : MonoBehaviour {

	// 自シーン
	private GameObject goManager;					// マネージャー
	private GameObject goIntro;						// イントロカットイン

	// 使用クラス
	private GameMng gcGameMng;						// ゲームマネージャー
	private ItemMng gcItemMng;						// アイテムマネージャー
	private PPMng gcPPMng; 							// PlayerPreferenc管理するクラス
	private TalkMng gcTalkMng;			   			// 会話管理クラス

	// 利用コンポーネント
	private TweenPosition twpObj;					// 登場アニメーション

	void Awake() {

		twpObj = gameObject.GetComponent <TweenPosition>();

		goManager = GameObject.Find ("Manager").gameObject;
		gcGameMng = goManager.GetComponent<GameMng> ();
		gcItemMng = goManager.GetComponent<ItemMng> ();
		gcPPMng = goManager.GetComponent<PPMng> ();
		gcTalkMng = goManager.GetComponent<TalkMng> ();

		goIntro = gcGameMng.goPanel.transform.FindChild ("IntroCutIn").gameObject;

		// NGUI's Set replaces any earlier onFinished handlers, so only onFinishTweenPosition runs
		// when the tween ends.
		EventDelegate.Set(twpObj.onFinished, onFinishTweenPosition);
	}

	// カットイン終了
	public void onFinishTweenPosition() {
		goIntro.SetActive(false);

		gcGameMng.goTitleEffect.SetActive(true);

		gcGameMng.goHeaderBtn.SetActive (true);
	}
}
