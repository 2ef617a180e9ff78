/*
 * Sets up the third room. objAwake finds the room's manager, view and zoom objects by child name
 * and caches their UISprite, TweenColor, GameBtnMng and BoxCollider components. objStart then
 * reads progress flags from PPMng and rebuilds each puzzle's visible state: sprites, active
 * objects, colliders, button wiring and tweens. objStart dereferences almost every reference
 * objAwake fills, so objAwake must run first. Unity does not call either method by these names, so
 * they run only when some caller invokes them. The class also holds protected state for the room's
 * locks, shake and quiz: answer strings, current inputs and counters.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every field below except goManager is null or at its initializer until objAwake runs. Fields are
/// protected so a derived component can drive the puzzles with the same references.
/// </summary>
public class Room3Obj : MonoBehaviour {

	// ルーム番号
	protected int iRoomNo = 3;

	// マネージャ変数
	public GameObject goManager;
	/// <summary>
	/// Filled in objAwake: gcGameMng from goManager, and the other managers read from gcGameMng, so
	/// all of them share that one GameMng instance.
	/// </summary>
	protected GameMng gcGameMng;
	protected ItemMng gcItemMng;
	protected PPMng gcPPMng;
	protected TalkMng gcTalkMng;
	protected AnimMng gcAnimMng;

	/// <summary>
	/// Stores the door state for the third view.
	/// </summary>
	protected int iView3DoorState;

	// ローカル変数
	protected int iOutScrewNum;		// 取り外所望のネジ箇所
	protected bool bDoorToiletTalk;	// トイレドアコメントフラグ
	protected bool bSBSwitchDiscoveryTalk; // スイッチ箇所発見メッセージフラグ

	// クイズ生成仮定
	protected bool bQuizGenerateFirst;				// クイズ生成（初回）
	
	
	// シェイク用変数											
	protected bool bShakeEnd;					// シェイク完了
	protected int iShakeOKNum = 5;				// シェイク成功回数
	protected int iShakeNum;					// シェイク回数
	protected float fShakeTime = 1.0f;			// シェイク処理時間(ms)
	protected float fShakeTimer;				// シェイク処理時間タイマー
	/// <summary>
	/// 0 until the first swing, then 1 after a swing to the plus side and 2 after one to the
	/// minus side.
	/// </summary>
	protected int iShakeState;					// シェイク状態 0：初期、1：処理中
	// 振るのを「成功」の指針とする加速度の値
	protected double dJudgeAccel = 0.45;


	// トイレドア用
	protected GameObject goImgBgView1;				
	/// <summary>
	/// Every TweenColor field in this class is cached in objAwake and switched on together in
	/// objStart's shake branch (clear 3-7 done, 3-8 not). twcImgStep is the one exception: it is
	/// skipped there once 3-2 is cleared.
	/// </summary>
	protected TweenColor twcImgBgView1;
	protected GameObject goDoorToilet;				
	protected GameObject goDoorToiletKnob;		// トイレドアノブ					
	protected GameObject goDoorToiletOpen;			// トイレドア開ける					
	/// <summary>
	/// The GameBtnMng on the toilet door's Open child. objStart hands it to GameMng.setGbmArg only
	/// when 3-5 is cleared, the same branch that shows Open and hides the knob.
	/// </summary>
	protected GameBtnMng gbmDoorToiletOpen;
	protected GameObject goImgDoorToiletBase;		// 「D付き壁」						
	protected UISprite uisImgDoorToiletBase;
	protected TweenColor twcImgDoorToiletBase;
	protected GameObject goImgDoorToiletLock;		// 「鍵」						
	protected UISprite uisImgDoorToiletLock;
	protected TweenColor twcImgDoorToiletLock;

	// トイレ出口用
	protected GameObject goImgBgView2;				
	protected TweenColor twcImgBgView2;
	protected GameObject goDoorExit;				
	protected GameObject goImgDoorExit;				// 「出口の扉（基本）」
	protected GameObject goImgDoorExitPanel;		// 「出口の扉（小窓）」							
	protected UISprite uisImgDoorExit;
	protected TweenColor twcImgDoorExit;
	protected GameObject goImgDoorExitPaper;		// 「警告書類」						
	protected UISprite uisImgDoorExitPaper;
	protected TweenColor twcImgDoorExitPaper;
	protected GameObject goImgDoorExitMic;			// 「マイク」						
	/// <summary>
	/// Turned off in objStart once 3-9 is cleared, together with the small window image
	/// goImgDoorExitPanel.
	/// </summary>
	protected GameObject goImgDoorExitLockOpen;		// 「出口の扉の鍵穴」(見られない用)					
	protected GameObject goImgShake;					
	/// <summary>
	/// Public so other components can read it, hidden from the Inspector because objAwake assigns
	/// it from the ImgShake child of view 2. Any Inspector value would be replaced.
	/// </summary>
	[ HideInInspector ]
	public UISprite uisImgShake;
	protected TweenColor twcImgShake;				

	// 台所用
	public GameObject goSwitchBoard;
	/// <summary>
	/// goSwitchBoard above is public, but objAwake reassigns it from view 2's SwitchBoard child, so
	/// a value set in the Inspector does not survive objAwake.
	/// </summary>
	protected TweenColor twcSwitchBoard;	
	/// <summary>
	/// Like goSwitchBoard, goStep and goImgStep are overwritten in objAwake. goStep is passed to
	/// Destroy in objStart once clear 3-2 is set.
	/// </summary>
	[ HideInInspector ]
	public GameObject goStep;						// 便器						
	public GameObject goImgStep;					
	protected TweenColor twcImgStep;
	protected GameObject goTrunk;					// トランク						
	protected GameObject goImgTrunk;
	protected UISprite	uisImgTrunk;	
	protected TweenColor twcImgTrunk;

	
	//廊下用
	protected GameObject goImgBgView3;				// 廊下						
	protected TweenColor twcImgBgView3;
	protected GameObject goDoor;					// ドア						
	protected GameObject goImgDoor;
	protected UISprite	uisImgDoor;	
	protected TweenColor twcImgDoor;
	protected GameObject goDoorPaper;				// ドア書類						
	protected GameObject goDoorKnob;				// ドアノブ							
	protected GameBtnMng gbmDoorKnob;

	// ズームイン変数
	protected GameObject goZm1ImgDark;				// 暗黒背景１
	protected GameObject goZm2ImgDark;				// 暗黒背景２
	protected GameObject goZm2_QuizImgDark;				// 暗黒背景２(クイズパネルが入っている場合)
	protected GameObject goZm3ImgDark;				// 暗黒背景３
	

	// トランク			
	protected GameObject goZmTrunk;					// ズームトランク				
	protected GameObject goZmTrunkBtn;				// パスワード用のボタン
	protected GameObject goZmTrunkDisplay;			// パスワードの表示部分
	protected GameObject goImgZmTrunkDisplay1;		// パスワードの表示部分（1）
	protected GameObject goImgZmTrunkDisplay2;		// パスワードの表示部分（2）
	protected GameObject goImgZmTrunkDisplay3;		// パスワードの表示部分（3）
	/// <summary>
	/// These three sprites show the trunk combination. objStart sets them to names ending in 3, 5
	/// and 8 once clear 3-1 is set, matching strTrunkPwAnswer.
	/// </summary>
	protected UISprite uisImgZmTrunkDisplay1;		// パスワードの表示部分（1）
	protected UISprite uisImgZmTrunkDisplay2;		// パスワードの表示部分（2）
	protected UISprite uisImgZmTrunkDisplay3;		// パスワードの表示部分（3）
	protected GameObject goImgZmTrunkTop;			// ズームトランクトップ				
	protected UISprite uisImgZmTrunkTop;
	protected GameObject goZmTrunkJacket;			// ズームジャケット				

	// 紙 
	protected GameObject goZmDoorPaper;				// ズームドアー紙
	protected GameObject goImgZmDoorPaper;			// ズームドアー紙画像			
	protected UISprite uisImgZmDoorPaper;
	/// <summary>
	/// Disabled in objStart once 3-3 is cleared. A disabled BoxCollider no longer receives the
	/// raycast hits that NGUI uses for clicks on the zoomed paper.
	/// </summary>
	protected BoxCollider bcImgZmDoorPaper;
	protected GameObject goScrew1;					// ズーム紙ネジ1				
	protected GameObject goScrew2;					// ズーム紙ネジ2				
	protected GameObject goScrew3;					// ズーム紙ネジ3				
	protected GameObject goScrew4;					// ズーム紙ネジ4				
	protected GameObject goPlate;					// 配電版									
	/// <summary>
	/// Set on both branches of the 3-3 check in objStart: enabled when cleared, disabled otherwise.
	/// Its starting state in the scene therefore never carries over.
	/// </summary>
	protected BoxCollider bcPlate;
	protected GameObject goZmDoorPaperSkirt;		// ズームドアースカート				

	// トイレドア用
	protected GameObject goZmTDPw;					// ズームトイレパスワードパネル	
	protected GameObject goZmTDPwPullBtn;			// ズームトイレパスワードパネルの引くボタン
	protected GameObject goImgZmTDPwLock;			// ズームトイレパスワードパネルの鍵	
	protected UISprite uisImgZmTDPwLock;			// ズームトイレパスワードパネルの鍵	
	protected GameObject goZmTDPwBtn;				// ズームトイレパスワードパネルのボタン					
	protected GameObject goZmTDPwDisp;				// ズームトイレパスワードパネルの表示		
	protected GameObject goImgTDPw1;				// ズームトイレパスワードパネルの表示（１）
	protected GameObject goImgTDPw2;				// ズームトイレパスワードパネルの表示（２）
	protected GameObject goImgTDPw3;				// ズームトイレパスワードパネルの表示（３）
	protected UISprite	uisImgTDPw1;					
	protected UISprite	uisImgTDPw2;
	protected UISprite	uisImgTDPw3;					
	protected int iTDPwMaxNum = 9;					// トイレドアパスワード最大数									
	/// <summary>
	/// Three characters for the three inputs iTDPwInput1 to iTDPwInput3. Those inputs start at 0 by
	/// default, unlike the trunk inputs.
	/// </summary>
	protected string strTDPwAnswer = "310";			// トイレドアパスワードの答え
	protected int iTDPwInput1;						// トイレドアパスワード1箇所目
	protected int iTDPwInput2;						// トイレドアパスワード2箇所目
	protected int iTDPwInput3;						// トイレドアパスワード3箇所目
	/// <summary>
	/// Starts empty. It is neither built nor compared in these methods; the input fields hold the
	/// state.
	/// </summary>
	protected string strTDPwText = string.Empty;	// トイレドアパスワード（配列型）						

	// トランク用
	protected int iTrunkPwMaxNum = 8;				// トランクパネルパスワード最大数								
	/// <summary>
	/// One character per input field, as with every answer string here: 3 for the toilet, 3 for the
	/// trunk, 4 for the cover and 12 for the switch board.
	/// </summary>
	protected string strTrunkPwAnswer = "358";		// トランクパネルパスワードの答え
	/// <summary>
	/// The trunk inputs start at 1. When 3-1 is cleared, objStart overwrites them with 3, 5 and 8
	/// so they agree with the answer "358" and with the display sprites it sets.
	/// </summary>
	protected int iTrunkPwInput1 = 1;				// トランクパネルパスワード1箇所目
	protected int iTrunkPwInput2 = 1;				// トランクパネルパスワード2箇所目
	protected int iTrunkPwInput3 = 1;				// トランクパネルパスワード3箇所目
	protected string strTrunkPwText = string.Empty;	// トランクパネルパスワード（配列型）					

	// ギター
	protected GameObject goZmGuitar;				// ズームギター

	// 台所
	protected GameObject goZmSBoard;				// ズームスイッチボード
	protected GameObject goImgZmSBoardBase;			// ズームスイッチボード
	protected TweenColor twcImgZmSBoardBase;
	protected GameObject goZmSBCover;				// ズームスイッチボードカバー
	protected GameObject goImgZmSBCoverBase;		// ズームスイッチボードカバー
	protected TweenColor twcImgZmSBCoverBase;
	protected GameObject goZmSBCoverOpenBtn;		// ズームスイッチボードカバー「開く」ボタン
	protected GameObject goZmSBCoverBtn;			// ズームスイッチボードカバーボタン
	protected GameObject goZmSBCoverDisplay;		// ズームスイッチボードカバー表示					
	protected GameObject goImgZmSBCoverDisplay1;	// ズームスイッチボードカバー表示１		
	protected GameObject goImgZmSBCoverDisplay2;	// ズームスイッチボードカバー表示２
	protected GameObject goImgZmSBCoverDisplay3;	// ズームスイッチボードカバー表示３
	protected GameObject goImgZmSBCoverDisplay4;	// ズームスイッチボードカバー表示４
	protected UISprite uisImgZmSBCoverDisplay1;		// ズームスイッチボードカバー表示１		
	protected UISprite uisImgZmSBCoverDisplay2;		// ズームスイッチボードカバー表示２
	protected UISprite uisImgZmSBCoverDisplay3;		// ズームスイッチボードカバー表示３
	protected UISprite uisImgZmSBCoverDisplay4;		// ズームスイッチボードカバー表示４
	protected TweenColor twcImgZmSBCoverDisplay1;	// ズームスイッチボードカバー表示１
	protected TweenColor twcImgZmSBCoverDisplay2;	// ズームスイッチボードカバー表示２
	protected TweenColor twcImgZmSBCoverDisplay3;	// ズームスイッチボードカバー表示３
	protected TweenColor twcImgZmSBCoverDisplay4;	// ズームスイッチボードカバー表示４
	protected int iSBCoverPwMaxNum = 9;									// ズームスイッチボードカバーパスワード最大数											
	/// <summary>
	/// When 3-6 is cleared, objStart shows cover display sprites ending in 1, 9, 0 and 2, which
	/// spell this answer. The iSBCoverPwInput fields are not set there.
	/// </summary>
	protected string strSBCoverPwAnswer  = "1902";		// ズームスイッチボードカバーパスワードの答え 		
	protected int iSBCoverPwInput1;										// ズームスイッチボードカバーパスワード1箇所目				
	protected int iSBCoverPwInput2;										// ズームスイッチボードカバーパスワード2箇所目 
	protected int iSBCoverPwInput3;										// ズームスイッチボードカバーパスワード3箇所目			
	protected int iSBCoverPwInput4;										// ズームスイッチボードカバーパスワード4箇所目 
	protected string strSBCoverPwText = string.Empty;					// ズームスイッチボードカバーパスワード（配列型）				
	protected GameObject goZmSBSwitch;				// ズームスイッチボード					
	protected GameObject goImgZmSBSwitchLock;		// ズームスイッチボード鍵						
	protected UISprite uisImgZmSBSwitchLock;	
	protected GameObject goZmSBSwitchBtn;			// ズームスイッチボードボタン						
	protected GameObject goZmSBSwitchDisplay;		// ズームスイッチボード表示															
	protected GameObject goImgZmSBSwitchDisplay1;	// ズームスイッチボード表示１		
	protected GameObject goImgZmSBSwitchDisplay2;	// ズームスイッチボード表示２
	protected GameObject goImgZmSBSwitchDisplay3;	// ズームスイッチボード表示３
	protected GameObject goImgZmSBSwitchDisplay4;	// ズームスイッチボード表示４
	protected GameObject goImgZmSBSwitchDisplay5;	// ズームスイッチボード表示５
	protected GameObject goImgZmSBSwitchDisplay6;	// ズームスイッチボード表示６
	protected GameObject goImgZmSBSwitchDisplay7;	// ズームスイッチボード表示７
	protected GameObject goImgZmSBSwitchDisplay8;	// ズームスイッチボード表示８
	protected GameObject goImgZmSBSwitchDisplay9;	// ズームスイッチボード表示９
	protected GameObject goImgZmSBSwitchDisplay10;	// ズームスイッチボード表示１０
	protected GameObject goImgZmSBSwitchDisplay11;	// ズームスイッチボード表示１１
	protected GameObject goImgZmSBSwitchDisplay12;	// ズームスイッチボード表示１２	
	protected UISprite uisImgZmSBSwitchDisplay1;		// ズームスイッチボード表示１		
	protected UISprite uisImgZmSBSwitchDisplay2;		// ズームスイッチボード表示２
	protected UISprite uisImgZmSBSwitchDisplay3;		// ズームスイッチボード表示３
	protected UISprite uisImgZmSBSwitchDisplay4;		// ズームスイッチボード表示４
	protected UISprite uisImgZmSBSwitchDisplay5;		// ズームスイッチボード表示５
	protected UISprite uisImgZmSBSwitchDisplay6;		// ズームスイッチボード表示６
	protected UISprite uisImgZmSBSwitchDisplay7;		// ズームスイッチボード表示７
	protected UISprite uisImgZmSBSwitchDisplay8;		// ズームスイッチボード表示８
	protected UISprite uisImgZmSBSwitchDisplay9;		// ズームスイッチボード表示９
	protected UISprite uisImgZmSBSwitchDisplay10;		// ズームスイッチボード表示１０
	protected UISprite uisImgZmSBSwitchDisplay11;		// ズームスイッチボード表示１１
	protected UISprite uisImgZmSBSwitchDisplay12;		// ズームスイッチボード表示１２			
	protected TweenColor twcImgZmSBSwitchDisplay1;		// ズームスイッチボード表示１
	protected TweenColor twcImgZmSBSwitchDisplay2;		// ズームスイッチボード表示２
	protected TweenColor twcImgZmSBSwitchDisplay3;		// ズームスイッチボード表示３
	protected TweenColor twcImgZmSBSwitchDisplay4;		// ズームスイッチボード表示４
	protected TweenColor twcImgZmSBSwitchDisplay5;		// ズームスイッチボード表示５
	protected TweenColor twcImgZmSBSwitchDisplay6;		// ズームスイッチボード表示６
	protected TweenColor twcImgZmSBSwitchDisplay7;		// ズームスイッチボード表示７
	protected TweenColor twcImgZmSBSwitchDisplay8;		// ズームスイッチボード表示８
	protected TweenColor twcImgZmSBSwitchDisplay9;		// ズームスイッチボード表示９
	protected TweenColor twcImgZmSBSwitchDisplay10;		// ズームスイッチボード表示１０
	protected TweenColor twcImgZmSBSwitchDisplay11;		// ズームスイッチボード表示１１
	protected TweenColor twcImgZmSBSwitchDisplay12;		// ズームスイッチボード表示１２
	protected int iSBSwitchPwMaxNum = 2;				// ズームスイッチボードパスワード最大数											
	/// <summary>
	/// Twelve characters, one for each switch display, using only the digits 6 and 5. In the 3-7
	/// branch of objStart the display sprites end in 6,5,6,5,6,5,6,6,5,6,5,6, which reproduces this
	/// string in order.
	/// </summary>
	protected string strSBSwitchPwAnswer = "656565665656";	// ズームスイッチボードパスワードの答え 		
	/// <summary>
	/// All twelve switch inputs start at 5. objStart changes only the display sprites and leaves
	/// these fields as they are.
	/// </summary>
	protected int iSBSwitchPwInput1 = 5;				// ズームスイッチボードパスワード1箇所目　		
	protected int iSBSwitchPwInput2 = 5;				// ズームスイッチボードパスワード2箇所目 
	protected int iSBSwitchPwInput3 = 5;				// ズームスイッチボードパスワード3箇所目 
	protected int iSBSwitchPwInput4 = 5;				// ズームスイッチボードパスワード4箇所目 
	protected int iSBSwitchPwInput5 = 5;				// ズームスイッチボードパスワード5箇所目 
	protected int iSBSwitchPwInput6 = 5;				// ズームスイッチボードパスワード6箇所目 
	protected int iSBSwitchPwInput7 = 5;				// ズームスイッチボードパスワード7箇所目	
	protected int iSBSwitchPwInput8 = 5;				// ズームスイッチボードパスワード8箇所目 
	protected int iSBSwitchPwInput9 = 5;				// ズームスイッチボードパスワード9箇所目			
	protected int iSBSwitchPwInput10 = 5;				// ズームスイッチボードパスワード10箇所目 
	protected int iSBSwitchPwInput11 = 5;				// ズームスイッチボードパスワード11箇所目 
	protected int iSBSwitchPwInput12 = 5;				// ズームスイッチボードパスワード12箇所目 
	protected string strSBSwitchPwText = string.Empty;	// ズームスイッチボードパスワード（配列型）				
	
	// 廊下
	protected GameObject goZmDoorExit;				// ズームドアー			
	protected GameObject goImgZmDoorExitBg;			// ズームドアー背景（黒有）		
	protected GameObject goImgZmDoorExitShake;		// ズームドアー背景(黒無)							
	/// <summary>
	/// Public for outside access, hidden from the Inspector because objAwake always assigns it from
	/// ZmDoorExit's ImgShake child.
	/// </summary>
	[ HideInInspector ]
	public UISprite uisImgZmDoorExitShake;
	protected TweenColor twcImgZmDoorExitBg;		
	protected TweenColor twcImgZmDoorExitShake;
	protected GameObject goZmDoorExitDoor;			// ズームドアー扉	
	/// <summary>
	/// Enabled in objStart only when 3-9 is cleared, which makes the zoomed exit door clickable
	/// from that point on.
	/// </summary>
	protected BoxCollider bcZmDoorExitDoor;
	protected GameObject goImgZmDoorExitDoorBase;	// ズームドアー扉  基礎							
	protected UISprite uisImgZmDoorExitDoorBase;
	protected TweenColor twcImgZmDoorExitDoorBase;	
	protected GameObject goZmDoorExitPaper;			// ズームドアー扉　紙
	protected UISprite uisZmDoorExitPaper;	
	protected TweenColor twcZmDoorExitPaper;
	protected GameObject goZmDoorExitMic;			// ズームドアー扉　マイク			
	protected GameObject goZmDoorExitPanel;			// ズームドアー 小窓				
	protected GameObject goZmQuizPanel;				// ズームクイズパネル			
	protected GameObject goZmQuizPanelBtn;			// ズームクイズパネル「答え合わせ」ボタン
	protected GameObject goImgZmQuizPanelBase;		// ズームクイズパネル（基盤）
	protected UISprite uisImgZmQuizPanelBase;
	protected GameObject goImgZmQuizPanelDisplay;	// ズームクイズパネル（スクリーン）	
	protected UISprite uisImgZmQuizPanelDisplay;
	protected GameObject goZmQuizPanelAnswerBtn;	// ズームクイズパネル「答える」ボタン	
	protected GameObject goZmQuizPanelErrorNotice;	// ズームクイズエラー通知			
	protected GameObject goImgZmQuizPanelErrorNoticeNum;// ズームクイズパネルエラー通知正解数								
	protected UISprite uisImgZmQuizPanelErrorNoticeNum;

	// クイズ
	[ HideInInspector ]
	protected List<int> QuizList = new List<int>(){1,2,3,4,5,6,7,8,9,10,11,12,13,14,15};	// 出題リスト（数値格納)
	protected int iQuizNo;									// 現在出題されているクイズの問題番号
	protected int iQuizAnswerNo;							// 現在出題されているクイズの回答番号
	/// <summary>
	/// QuizList above holds the 15 question numbers 1 to 15. iQuizCount and iQuizCorrectNum start
	/// at 0 and are not advanced by these methods.
	/// </summary>
	protected int iQuizAppearNum = 5;						// 出題数
	protected int iQuizCount;								// 出題済み数		
	protected int iQuizCorrectNum;							// 正解数


	// エンディング情報
	protected GameObject goZmEndingChk;				// ズームエンディングチェック					

	// Use this for initialization
	protected void objAwake () {

		// ゲームマネジャーの取得
		gcGameMng = goManager.GetComponent<GameMng>();
		// goManager must be assigned before this runs; if it is null, or lacks a GameMng, the
		// GetComponent call or the next line throws and nothing after it is cached. The other
		// managers are read from gcGameMng rather than looked up separately.
		gcItemMng = gcGameMng.gcItemMng;
		gcPPMng = gcGameMng.gcPPMng;
		gcTalkMng = gcGameMng.gcTalkMng;
		gcAnimMng = gcGameMng.gcAnimMng;
		
		// トイレドア用
		goImgBgView1 = gcGameMng.goView1.transform.FindChild("ImgBg").gameObject;
		// Transform.FindChild searches only direct children by exact name. A missing name returns
		// null, and the .gameObject access then throws, stopping objAwake. Every path here must
		// match the scene hierarchy.
		goDoorToilet = gcGameMng.goView1.transform.FindChild("DoorToilet").gameObject;
		goDoorToiletKnob = goDoorToilet.transform.FindChild("Knob").gameObject;
		goDoorToiletOpen = goDoorToilet.transform.FindChild("Open").gameObject;
		goDoorToiletOpen = goDoorToilet.transform.FindChild("Open").gameObject;
		goImgDoorToiletBase = goDoorToilet.transform.FindChild("ImgBase").gameObject;
		goImgDoorToiletLock = goDoorToilet.transform.FindChild("ImgLock").gameObject;

		// トイレ出口用
		goImgBgView2 = gcGameMng.goView2.transform.FindChild("ImgBg").gameObject;
		// View 2 holds the exit door and also the switch board, step, trunk and shake image found
		// below.
		goDoorExit = gcGameMng.goView2.transform.FindChild("DoorExit").gameObject;
		goImgDoorExit = goDoorExit.transform.FindChild("Img").gameObject;
		goImgDoorExitPanel = goDoorExit.transform.FindChild("ImgPanel").gameObject;
		goImgDoorExitPaper = goDoorExit.transform.FindChild("ImgPaper").gameObject;
		goImgDoorExitMic = goDoorExit.transform.FindChild("ImgMic").gameObject;
		goImgDoorExitLockOpen = goDoorExit.transform.FindChild("ImgLockOpen").gameObject;

		// 台所用
		goSwitchBoard = gcGameMng.goView2.transform.FindChild("SwitchBoard").gameObject;
		// Replaces whatever the public goStep held, so objStart's Destroy acts on the step found
		// here.
		goStep = gcGameMng.goView2.transform.FindChild("Step").gameObject;
		goImgStep = goStep.transform.FindChild("Img").gameObject;
		goTrunk = gcGameMng.goView2.transform.FindChild("Trunk").gameObject;
		goImgTrunk = goTrunk.transform.FindChild("Img").gameObject;
		// goImgShake sits directly under view 2, not under DoorExit. objStart activates it only in
		// the shake branch.
		goImgShake = gcGameMng.goView2.transform.FindChild("ImgShake").gameObject;
		
		//廊下用
		goImgBgView3 = gcGameMng.goView3.transform.FindChild("ImgBg").gameObject;
		goDoor = gcGameMng.goView3.transform.FindChild("Door").gameObject;
		goImgDoor = goDoor.transform.FindChild("Img").gameObject;
		goDoorPaper = goDoor.transform.FindChild("DoorPaper").gameObject;
		goDoorKnob = goDoor.transform.FindChild("DoorKnob").gameObject;
		
		// ズームイン用
		goZm1ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark1").gameObject;
		// The dark backgrounds are fetched here; objStart does not change them.
		goZm2ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark2").gameObject;
		goZm2_QuizImgDark = gcGameMng.goZm.transform.FindChild("ImgDark2_Quiz").gameObject;
		goZm3ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark3").gameObject;
		
		// Trunk lookups chain: the display digits are children of Display, which is a child of
		// ZmTrunk. A rename at any level breaks the chain.
		goZmTrunk = gcGameMng.goZm.transform.FindChild("ZmTrunk").gameObject;			// ズームトランク
		goZmTrunkBtn = goZmTrunk.transform.FindChild("Btn").gameObject;
		goZmTrunkDisplay = goZmTrunk.transform.FindChild("Display").gameObject;
		goImgZmTrunkDisplay1 = goZmTrunkDisplay.transform.FindChild("ImgDisplay1").gameObject;
		goImgZmTrunkDisplay2 = goZmTrunkDisplay.transform.FindChild("ImgDisplay2").gameObject;
		goImgZmTrunkDisplay3 = goZmTrunkDisplay.transform.FindChild("ImgDisplay3").gameObject;
		goImgZmTrunkTop = goZmTrunk.transform.FindChild("ImgTop").gameObject;
		goZmTrunkJacket = goZmTrunk.transform.FindChild("Jacket").gameObject;
		// Paper, the four screws, Plate and Skirt are all direct children of ZmDoorPaper. objStart
		// hides the screws and swaps the paper sprite together when 3-3 is cleared.
		goZmDoorPaper = gcGameMng.goZm.transform.FindChild("ZmDoorPaper").gameObject;
		goImgZmDoorPaper = goZmDoorPaper.transform.FindChild("Paper").gameObject;
		goScrew1 = goZmDoorPaper.transform.FindChild("Screw1").gameObject;
		goScrew2 = goZmDoorPaper.transform.FindChild("Screw2").gameObject;
		goScrew3 = goZmDoorPaper.transform.FindChild("Screw3").gameObject;
		goScrew4 = goZmDoorPaper.transform.FindChild("Screw4").gameObject;
		goPlate = goZmDoorPaper.transform.FindChild("Plate").gameObject;
		goZmDoorPaperSkirt = goZmDoorPaper.transform.FindChild("Skirt").gameObject;
		// The toilet password panel lives under the name ZmDoorToilet in the zoom root, not under
		// a name matching the field.
		goZmTDPw = gcGameMng.goZm.transform.FindChild("ZmDoorToilet").gameObject;
		goZmTDPwPullBtn = goZmTDPw.transform.FindChild("PullBtn").gameObject;
		goImgZmTDPwLock = goZmTDPw.transform.FindChild("ImgLock").gameObject;
		goZmTDPwBtn = goZmTDPw.transform.FindChild("Btn").gameObject;
		goZmTDPwDisp = goZmTDPw.transform.FindChild("Display").gameObject;
		goImgTDPw1 = goZmTDPwDisp.transform.FindChild("ImgDisplay1").gameObject;
		goImgTDPw2 = goZmTDPwDisp.transform.FindChild("ImgDisplay2").gameObject;
		goImgTDPw3 = goZmTDPwDisp.transform.FindChild("ImgDisplay3").gameObject;
		goZmGuitar = gcGameMng.goZm.transform.FindChild("ZmGuitar").gameObject;
		// The switch board has two branches, Cover and Switch. Each has its own Btn and Display
		// children, and the Switch display holds twelve digit images.
		goZmSBoard = gcGameMng.goZm.transform.FindChild("ZmSwitchBoard").gameObject;
		goImgZmSBoardBase = goZmSBoard.transform.FindChild("ImgBase").gameObject;
		goZmSBCover = goZmSBoard.transform.FindChild("Cover").gameObject;
		goImgZmSBCoverBase  = goZmSBCover.transform.FindChild("ImgBase").gameObject;
		goZmSBCoverOpenBtn = goZmSBCover.transform.FindChild("BtnOpen").gameObject;
		goZmSBCoverBtn= goZmSBCover.transform.FindChild("Btn").gameObject;
		goZmSBCoverDisplay = goZmSBCover.transform.FindChild("Display").gameObject;
		goImgZmSBCoverDisplay1 = goZmSBCoverDisplay.transform.FindChild("ImgDisplay1").gameObject;
		goImgZmSBCoverDisplay2 = goZmSBCoverDisplay.transform.FindChild("ImgDisplay2").gameObject;
		goImgZmSBCoverDisplay3 = goZmSBCoverDisplay.transform.FindChild("ImgDisplay3").gameObject;
		goImgZmSBCoverDisplay4 = goZmSBCoverDisplay.transform.FindChild("ImgDisplay4").gameObject;
		goZmSBSwitch = goZmSBoard.transform.FindChild("Switch").gameObject;
		goImgZmSBSwitchLock = goZmSBSwitch.transform.FindChild("ImgLock").gameObject;
		goZmSBSwitchBtn = goZmSBSwitch.transform.FindChild("Btn").gameObject;
		goZmSBSwitchDisplay = goZmSBSwitch.transform.FindChild("Display").gameObject;
		goImgZmSBSwitchDisplay1 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay1").gameObject;
		goImgZmSBSwitchDisplay2 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay2").gameObject;
		goImgZmSBSwitchDisplay3 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay3").gameObject;
		goImgZmSBSwitchDisplay4 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay4").gameObject;
		goImgZmSBSwitchDisplay5 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay5").gameObject;
		goImgZmSBSwitchDisplay6 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay6").gameObject;
		goImgZmSBSwitchDisplay7 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay7").gameObject;
		goImgZmSBSwitchDisplay8 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay8").gameObject;
		goImgZmSBSwitchDisplay9 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay9").gameObject;
		goImgZmSBSwitchDisplay10 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay10").gameObject;
		goImgZmSBSwitchDisplay11 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay11").gameObject;
		goImgZmSBSwitchDisplay12 = goZmSBSwitchDisplay.transform.FindChild("ImgDisplay12").gameObject;

		goZmDoorExit = gcGameMng.goZm.transform.FindChild("ZmDoorExit").gameObject;
		goImgZmDoorExitBg = goZmDoorExit.transform.FindChild("ImgBg").gameObject;
		goImgZmDoorExitBg = goZmDoorExit.transform.FindChild("ImgBg").gameObject;
		goImgZmDoorExitShake = goZmDoorExit.transform.FindChild("ImgShake").gameObject;
		// Paper, ImgBase and Panel are children of Door, but Mic is found directly under
		// ZmDoorExit, so it is not affected by the Door object.
		goZmDoorExitDoor = goZmDoorExit.transform.FindChild("Door").gameObject;
		goImgZmDoorExitDoorBase = goZmDoorExitDoor.transform.FindChild("ImgBase").gameObject;
		goZmDoorExitPaper = goZmDoorExitDoor.transform.FindChild("Paper").gameObject;
		goZmDoorExitMic = goZmDoorExit.transform.FindChild("Mic").gameObject;
		goZmDoorExitPanel = goZmDoorExitDoor.transform.FindChild("Panel").gameObject;

		// The quiz panel is a separate zoom child. objStart touches only its display sprite and
		// answer button, when 3-9 is cleared.
		goZmQuizPanel = gcGameMng.goZm.transform.FindChild("ZmQuizPanel").gameObject;
		goZmQuizPanelBtn = goZmQuizPanel.transform.FindChild("PanelBtn").gameObject;
		goImgZmQuizPanelBase = goZmQuizPanel.transform.FindChild("ImgBase").gameObject;
		goImgZmQuizPanelDisplay = goZmQuizPanel.transform.FindChild("ImgDisplay").gameObject;
		goZmQuizPanelAnswerBtn = goZmQuizPanel.transform.FindChild("AnswerBtn").gameObject;
		goZmQuizPanelErrorNotice = goZmQuizPanel.transform.FindChild("ErrorNotice").gameObject;
		// The correct-count number image is nested one level deeper, under ErrorNotice.
		goImgZmQuizPanelErrorNoticeNum = goZmQuizPanelErrorNotice.transform.FindChild("ImgCorrectNum").gameObject;
		goZmEndingChk = gcGameMng.goZm.transform.FindChild("ZmEndingChk").gameObject;
				
		// UISpriteの取得
		uisImgDoorToiletBase = goImgDoorToiletBase.GetComponent<UISprite>();
		// GetComponent returns null when the component is absent; the error then appears only
		// later, when objStart sets spriteName on that reference.
		uisImgDoorToiletLock = goImgDoorToiletLock.GetComponent<UISprite>();
		uisImgDoorExit = goImgDoorExit.GetComponent<UISprite>();
		uisImgDoorExitPaper = goImgDoorExitPaper.GetComponent<UISprite>();
		uisImgTrunk = goImgTrunk.GetComponent<UISprite>();
		uisImgShake = goImgShake.GetComponent<UISprite>();
		uisImgDoor = goImgDoor.GetComponent<UISprite>();
		uisImgZmTDPwLock = goImgZmTDPwLock.GetComponent<UISprite>();
		uisImgZmTrunkDisplay1 = goImgZmTrunkDisplay1.GetComponent<UISprite>();
		uisImgZmTrunkDisplay2 = goImgZmTrunkDisplay2.GetComponent<UISprite>();
		uisImgZmTrunkDisplay3 = goImgZmTrunkDisplay3.GetComponent<UISprite>();
		uisImgZmTrunkTop = goImgZmTrunkTop.GetComponent<UISprite>();
		uisImgZmDoorPaper = goImgZmDoorPaper.GetComponent<UISprite>();
		uisImgTDPw1 = goImgTDPw1.GetComponent<UISprite>();
		uisImgTDPw2 = goImgTDPw2.GetComponent<UISprite>();
		uisImgTDPw3 = goImgTDPw3.GetComponent<UISprite>();
		uisImgZmSBCoverDisplay1 = goImgZmSBCoverDisplay1.GetComponent<UISprite>();
		uisImgZmSBCoverDisplay2 = goImgZmSBCoverDisplay2.GetComponent<UISprite>();
		uisImgZmSBCoverDisplay3 = goImgZmSBCoverDisplay3.GetComponent<UISprite>();
		uisImgZmSBCoverDisplay4 = goImgZmSBCoverDisplay4.GetComponent<UISprite>();
		uisImgZmSBSwitchLock = goImgZmSBSwitchLock.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay1 = goImgZmSBSwitchDisplay1.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay2 = goImgZmSBSwitchDisplay2.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay3 = goImgZmSBSwitchDisplay3.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay4 = goImgZmSBSwitchDisplay4.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay5 = goImgZmSBSwitchDisplay5.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay6 = goImgZmSBSwitchDisplay6.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay7 = goImgZmSBSwitchDisplay7.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay8 = goImgZmSBSwitchDisplay8.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay9 = goImgZmSBSwitchDisplay9.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay10 = goImgZmSBSwitchDisplay10.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay11 = goImgZmSBSwitchDisplay11.GetComponent<UISprite>();
		uisImgZmSBSwitchDisplay12 = goImgZmSBSwitchDisplay12.GetComponent<UISprite>();
		uisImgZmDoorExitDoorBase = goImgZmDoorExitDoorBase.GetComponent<UISprite>();
		uisImgZmDoorExitShake = goImgZmDoorExitShake.GetComponent<UISprite>();	
		uisZmDoorExitPaper	 = goZmDoorExitPaper.GetComponent<UISprite>();	
		uisImgZmQuizPanelBase = goImgZmQuizPanelBase.GetComponent<UISprite>();
		uisImgZmQuizPanelDisplay = goImgZmQuizPanelDisplay.GetComponent<UISprite>();
		uisImgZmQuizPanelErrorNoticeNum = goImgZmQuizPanelErrorNoticeNum.GetComponent<UISprite>();

		// GameBtnMngの取得
		gbmDoorToiletOpen = goDoorToiletOpen.GetComponent<GameBtnMng>();
		// gbmDoorKnob is cached but not configured here. Only the toilet door's Open button gets
		// arguments in objStart.
		gbmDoorKnob = goDoorKnob.GetComponent<GameBtnMng>();
		
		// BoxColliderの取得
		bcImgZmDoorPaper = goImgZmDoorPaper.GetComponent<BoxCollider>();
		// These three colliders are the only ones objStart toggles: the paper is turned off when
		// 3-3 is cleared, the plate follows 3-3, and the exit door is turned on when 3-9 is
		// cleared.
		bcPlate = goPlate.GetComponent<BoxCollider>();
		bcZmDoorExitDoor = goZmDoorExitDoor.GetComponent<BoxCollider>();
		
		// TweenColorの取得
		twcImgBgView1 = goImgBgView1.GetComponent<TweenColor>();
		// Each TweenColor is fetched but left as it is; objStart enables them only for the shake
		// state.
		twcImgDoorToiletBase = goImgDoorToiletBase.GetComponent<TweenColor>();
		twcImgDoorToiletLock = goImgDoorToiletLock.GetComponent<TweenColor>();
		twcImgBgView2 = goImgBgView2.GetComponent<TweenColor>();
		twcImgDoorExit = goImgDoorExit.GetComponent<TweenColor>();
		twcImgDoorExitPaper = goImgDoorExitPaper.GetComponent<TweenColor>();
		twcImgShake = goImgShake.GetComponent<TweenColor>();
		twcImgStep = goImgStep.GetComponent<TweenColor>();
		twcSwitchBoard = goSwitchBoard.GetComponent<TweenColor>();
		twcImgTrunk = goImgTrunk.GetComponent<TweenColor>();
		twcImgBgView3 = goImgBgView3.GetComponent<TweenColor>();
		twcImgDoor = goImgDoor.GetComponent<TweenColor>();
		twcImgZmSBoardBase = goImgZmSBoardBase.GetComponent<TweenColor>();
		twcImgZmSBCoverBase = goImgZmSBCoverBase.GetComponent<TweenColor>();
		twcImgZmSBCoverDisplay1 = goImgZmSBCoverDisplay1.GetComponent<TweenColor>();
		twcImgZmSBCoverDisplay2 = goImgZmSBCoverDisplay2.GetComponent<TweenColor>();
		twcImgZmSBCoverDisplay3 = goImgZmSBCoverDisplay3.GetComponent<TweenColor>();
		twcImgZmSBCoverDisplay4 = goImgZmSBCoverDisplay4.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay1 = goImgZmSBSwitchDisplay1.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay2 = goImgZmSBSwitchDisplay2.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay3 = goImgZmSBSwitchDisplay3.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay4 = goImgZmSBSwitchDisplay4.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay5 = goImgZmSBSwitchDisplay5.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay6 = goImgZmSBSwitchDisplay6.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay7 = goImgZmSBSwitchDisplay7.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay8 = goImgZmSBSwitchDisplay8.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay9 = goImgZmSBSwitchDisplay9.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay10 = goImgZmSBSwitchDisplay10.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay11 = goImgZmSBSwitchDisplay11.GetComponent<TweenColor>();
		twcImgZmSBSwitchDisplay12 = goImgZmSBSwitchDisplay12.GetComponent<TweenColor>();
		twcImgZmDoorExitBg = goImgZmDoorExitBg.GetComponent<TweenColor>();
		twcImgZmDoorExitShake = goImgZmDoorExitShake.GetComponent<TweenColor>();
		twcImgZmDoorExitDoorBase = goImgZmDoorExitDoorBase.GetComponent<TweenColor>();
		// Last lookup. The goBlackStart activation that follows runs only if every FindChild and
		// GetComponent above succeeded.
		twcZmDoorExitPaper = goZmDoorExitPaper.GetComponent<TweenColor>();					

		// 回生			
		gcGameMng.goBlackStart.SetActive(true);					
	}
	
	/// <summary>
	/// Each progress check is a separate if, so several can apply in one call. Later blocks
	/// override earlier ones where they touch the same object: the 3-9 block hides the panel the
	/// 3-8 block shows, and the item-get blocks destroy objects the clear blocks activated.
	/// </summary>
	protected void objStart () {
				
		//進行度で見た目を変える
		
		// クリア3-1（クリア）
		if(gcPPMng.iGimmickClear3_1 == 1){
			// Restores the solved trunk: inputs, closed-view sprite, zoomed lid sprite and the
			// three display digits all show 3-5-8.
			iTrunkPwInput1 = 3;
			iTrunkPwInput2 = 5;
			iTrunkPwInput3 = 8;
			uisImgTrunk.spriteName = "tuuro_a_trunk2";
			uisImgZmTrunkTop.spriteName = "tuuro_a_zoom_trunk3";
			// Shown here, but the iJacketGet check near the end destroys it once the jacket has
			// been taken. For example, clear 3-1 set and iJacketGet set means shown, then
			// destroyed.
			goZmTrunkJacket.SetActive(true);
			uisImgZmTrunkDisplay1.spriteName = "tuuro_a_trunknumber3";
			uisImgZmTrunkDisplay2.spriteName = "tuuro_a_trunknumber5";
			uisImgZmTrunkDisplay3.spriteName = "tuuro_a_trunknumber8";
		}
		
		// クリア3-2（クリア）
		if(gcPPMng.iGimmickClear3_2 == 1){
			// Destroy is deferred to the end of the frame, so goStep still exists during the rest
			// of this call. That is why the tween code below checks the 3-2 flag instead of the
			// object.
			Destroy(goStep);
		}
		
		// クリア3-3（クリア）
		if(gcPPMng.iGimmickClear3_3 == 1){
			// Solved paper state: the paper stops taking clicks, shows its final sprite, the plate
			// collider turns on, and all four screws are hidden.
			bcImgZmDoorPaper.enabled = false;
			uisImgZmDoorPaper.spriteName = "tuuro_d_zoom_door8";
			bcPlate.enabled = true;
			goScrew1.SetActive(false);
			goScrew2.SetActive(false);
			goScrew3.SetActive(false);
			goScrew4.SetActive(false);
		}else{
			// Unsolved: the plate cannot be clicked until 3-3 is cleared.
			bcPlate.enabled = false;
		}			
		
		// クリア3-5（クリア）
		if(gcPPMng.iGimmickClear3_5 == 1){
		    // 手前
			goDoorToiletKnob.SetActive(false);
			// Solved toilet lock: the knob is hidden, the Open child is shown, and the lock sprite
			// is swapped.
			goDoorToiletOpen.SetActive(true);
			uisImgDoorToiletLock.spriteName = "tuuro_c_door4";
			// Configures the Open button through GameMng with the name "openDoorToilet". This
			// happens only in this branch, so the button is configured only after clear 3-5.
			gcGameMng.setGbmArg(gbmDoorToiletOpen,"openDoorToilet",0,string.Empty,false);	
		}
		// The cover branch changes only the zoom view: the entry button is hidden, the open button
		// is shown, and the display spells 1-9-0-2.
		if(gcPPMng.iGimmickClear3_6 == 1){
			// ズーム
			goZmSBCoverBtn.SetActive(false);
			goZmSBCoverOpenBtn.SetActive(true);
			uisImgZmSBCoverDisplay1.spriteName = "tuuro_a_boardnumber1";
			uisImgZmSBCoverDisplay2.spriteName = "tuuro_a_boardnumber9";
			uisImgZmSBCoverDisplay3.spriteName = "tuuro_a_boardnumber0";
			uisImgZmSBCoverDisplay4.spriteName = "tuuro_a_boardnumber2";
		}
		
		// クリア3-7,クリア3-8
		if(gcPPMng.iGimmickClear3_7 == 1 && gcPPMng.iGimmickClear3_8 != 1 ){
			// ズーム
			// スイッチボード待機状態ズーム（シェイク失敗）
			goZmSBSwitchBtn.SetActive(false);
			// Runs only when 3-7 is cleared and 3-8 is not. This state and the 3-8 block below can
			// never both apply.
			uisImgZmSBSwitchLock.spriteName = "tuuro_a_zoom_switchboard4";
			// Display i takes the i-th digit of strSBSwitchPwAnswer. For example, display 8's
			// suffix is 6, the eighth character of "656565665656".
			uisImgZmSBSwitchDisplay1.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay2.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay3.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay4.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay5.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay6.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay7.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay8.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay9.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay10.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay11.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay12.spriteName = "tuuro_a_zoom_switchboard6";
			// トランジションシェイク画像で利用する数値
			goImgShake.SetActive(true);

			// TweenColor有効化(普通)
			twcImgBgView1.enabled = true;
			// Enabling an NGUI TweenColor component starts its tween, so every listed image begins
			// its colour tween at once while the shake is pending.
			twcImgDoorToiletBase.enabled = true;
	   		twcImgDoorToiletLock.enabled = true;
			twcImgBgView2.enabled = true;
			twcImgDoorExit.enabled = true;										
			twcImgDoorExitPaper.enabled = true;	
			twcImgShake.enabled = true;
			// Skipped once 3-2 is cleared, because goStep, which owns this image, was passed to
			// Destroy above.
			if(gcPPMng.iGimmickClear3_2 == 0){
				twcImgStep.enabled = true;
			}
			twcSwitchBoard.enabled = true;
			twcImgTrunk.enabled = true;
			twcImgBgView3.enabled = true;
			twcImgDoor.enabled = true;						

			// TweenColor開始（ズーム）
			twcImgZmSBoardBase.enabled = true;
			// Zoom-side tweens cover the switch board base, the cover, all four cover digits, all
			// twelve switch digits and the zoomed exit door parts.
			twcImgZmSBCoverBase.enabled = true;
			twcImgZmSBCoverDisplay1.enabled = true;
			twcImgZmSBCoverDisplay2.enabled = true;
			twcImgZmSBCoverDisplay3.enabled = true;
			twcImgZmSBCoverDisplay4.enabled = true;
			twcImgZmSBSwitchDisplay1.enabled = true;
			twcImgZmSBSwitchDisplay2.enabled = true;
			twcImgZmSBSwitchDisplay3.enabled = true;
			twcImgZmSBSwitchDisplay4.enabled = true;
			twcImgZmSBSwitchDisplay5.enabled = true;
			twcImgZmSBSwitchDisplay6.enabled = true;
			twcImgZmSBSwitchDisplay7.enabled = true;
			twcImgZmSBSwitchDisplay8.enabled = true;
			twcImgZmSBSwitchDisplay9.enabled = true;
			twcImgZmSBSwitchDisplay10.enabled = true;
			twcImgZmSBSwitchDisplay11.enabled = true;
			twcImgZmSBSwitchDisplay12.enabled = true;
			twcImgZmDoorExitBg.enabled = true;
			twcImgZmDoorExitShake.enabled = true;
			twcImgZmDoorExitDoorBase.enabled = true;
			twcZmDoorExitPaper.enabled = true;
			
			// The zoomed shake image becomes active only in this pending state; in the 3-8 state
			// it keeps its scene default.
			goImgZmDoorExitShake.SetActive(true);	
		}
		
		// クリア3-8（クリア）
		if(gcPPMng.iGimmickClear3_8 == 1){

			// Marks the shake as done so shake handling sees it finished. The switch button is
			// hidden here as well as in the 3-7 branch.
			bShakeEnd = true;	// シェイク終了
			
			// 普通
			goZmSBSwitchBtn.SetActive(false);
			// The closed-view exit door gets its second paper sprite and shows the mic. The zoom
			// view below receives the matching changes.
			uisImgDoorExitPaper.spriteName = "tuuro_a_paper2";
			goImgDoorExitMic.SetActive(true);
			
			// ズーム
			uisZmDoorExitPaper.spriteName = "tuuro_b_paper2";
			// Both mics appear here, but the iMicGet check at the end destroys them when the mic
			// has been collected.
			goZmDoorExitMic.SetActive(true);
			goZmDoorExitPanel.SetActive(true);
		}

		// クリア3-9（クリア）
		if(gcPPMng.iGimmickClear3_9 == 1){
			// Solved quiz: the display shows its final sprite, the answer button is hidden, and
			// both door sprites switch to the open variants.
			uisImgZmQuizPanelDisplay.spriteName = "tuuro_b_zoom_door3";
			goZmQuizPanelAnswerBtn.SetActive(false);
			uisImgZmDoorExitDoorBase.spriteName = "tuuro_b_door2";
			// Overrides the SetActive(true) from the 3-8 block, so with both flags set the small
			// panel ends up hidden.
			goZmDoorExitPanel.SetActive(false);
			goImgDoorExitLockOpen.SetActive(false);
			goImgDoorExitPanel.SetActive(false);
			uisImgDoorExit.spriteName = "tuuro_a_door2";
			// From here on, the zoomed door can be clicked.
			bcZmDoorExitDoor.enabled = true;
		}

		// クリア3-1クリア情報
		if(gcPPMng.iJacketGet == 1){
			// Runs after the 3-1 block, so a jacket activated there is removed once iJacketGet is
			// set.
			Destroy(goZmTrunkJacket);
		}
		
		// クリア3-4クリア情報
		if(gcPPMng.iSkirtGet == 1){
			// Taking the skirt also hides the plate, whatever the 3-3 block set on its collider.
			Destroy(goZmDoorPaperSkirt);
			// SetActive(false) hides the whole plate object, so the enabled bcPlate from the 3-3
			// block no longer matters in this case.
			goPlate.SetActive(false);
		}
		
		// クリア3-8クリア情報
		if(gcPPMng.iMicGet == 1){
			// Destroys both mic objects that the 3-8 block may have just activated, so a collected
			// mic never reappears after reload.
			Destroy(goImgDoorExitMic);
			Destroy(goZmDoorExitMic);
		}		
	}

	protected void objUpdate () {

	}
}
