/*
 * Sets up room 1 of the puzzle game and restores its saved state. objAwake pulls the shared
 * managers from goManager's GameMng. It then finds every view, zoom and keypad object by its child
 * name under the panel, view and zoom roots, and caches their sprites, colliders, button handlers
 * and animators. objStart must run after that, because it reads the saved gimmick and item flags
 * in gcPPMng and uses the cached references to put each solved puzzle back in its finished look.
 * Subclasses call these protected methods from their own Unity callbacks.
 */
using UnityEngine;

public class Room1Obj : MonoBehaviour
{
	/// <summary>
	/// Must hold a GameMng component; objAwake reads every other manager reference through it, so
	/// nothing else here works if it is missing.
	/// </summary>
	public GameObject goManager;

	protected GameMng gcGameMng;
	protected ItemMng gcItemMng;
	protected PPMng gcPPMng;
	protected TalkMng gcTalkMng;
	protected AnimMng gcAnimMng;

	/// <summary>
	/// Set to true in objStart once the manhole gimmick is recorded as cleared.
	/// </summary>
	protected bool bManholeOpen;
	protected bool bTalkBag;
	protected bool bTalkBagLock;
	protected bool bDoorUnLock;

	// StartObj
	protected GameObject goIntro;

	/// <summary>
	/// Public but hidden in the Inspector, because objAwake assigns it from the panel at runtime.
	/// </summary>
	[HideInInspector]
	public GameObject goWakeUpCutIn;

	[HideInInspector]
	public Animator animWakeUpCutIn;


	// Obj
	protected GameObject goTv;
	protected GameObject goImgTv;
	protected GameObject goBag;
	protected GameObject goImgBag;
	protected UISprite uisImgBag;
	protected GameObject goFuta;
	protected GameObject goImgFuta;
	protected UISprite uisImgFuta;
	protected GameObject goImgFutaUnderArrow;
	protected GameObject goMoveArrow;
	
	protected GameObject goDoor;
	protected GameObject goImgDoor;
	protected UISprite uisImgDoor;
	protected BoxCollider bcDoor;
	protected GameBtnMng gbmDoor;
	protected GameObject goImgDoorLock;
	protected UISprite uisImgDoorLock;
	
	protected GameObject goSocks;
	protected GameObject goManhole;
	protected GameObject goImgManhole;
	protected UISprite uisImgManhole;
	protected Animator animImgManhole;

	// Zm
	protected GameObject goZm1ImgDark;
	protected GameObject goZm2ImgDark;

	protected GameObject goZmDoor;
	protected GameObject goImgZmDoorLock;
	protected UISprite uisImgZmDoorLock;
	protected GameObject goZmDoorPwBtn;
	protected GameObject goImgDoorPw1;
	protected GameObject goImgDoorPw2;
	protected GameObject goImgDoorPw3;
	protected GameObject goImgDoorPw4;
	protected GameObject goZmDoorPwDisp;
	protected UISprite uisImgDoorPw1;
	protected UISprite uisImgDoorPw2;
	protected UISprite uisImgDoorPw3;
	protected UISprite uisImgDoorPw4;
	/// <summary>
	/// Keypad state for the door: one int per digit sprite, the joined text, the highest value a
	/// digit reaches and the answer string; the manhole and bag keypads below repeat this pattern
	/// with three digits.
	/// </summary>
	protected int iDoorPwInput1;
	protected int iDoorPwInput2;
	protected int iDoorPwInput3;
	protected int iDoorPwInput4;
	protected string strDoorPwText = string.Empty;
	protected int iDoorPwMaxNum = 9;
	protected string strDoorPwAnswer = "6273";
	
	protected GameObject goZmManhole;
	protected GameObject goImgZmManhole;
	protected UISprite uisImgZmManhole;
	protected GameObject goZmManholePwBtn;
	protected GameObject goImgManholePw1;
	protected GameObject goImgManholePw2;
	protected GameObject goImgManholePw3;
	protected GameObject goZmManholePwDisp;
	protected UISprite uisImgManholePw1;
	protected UISprite uisImgManholePw2;
	protected UISprite uisImgManholePw3;
	protected int iManholePwInput1;
	protected int iManholePwInput2;
	protected int iManholePwInput3;
	protected string strManholePwText = string.Empty;
	protected int iManholePwMaxNum = 9;
	protected string strManholePwAnswer = "365";

	[HideInInspector]
	public GameObject goZmManholeRimocon;
	
	protected GameObject goZmBag;
	protected BoxCollider bcZmBag;
	protected GameObject goImgZmBagBase;
	protected UISprite uisImgZmBagBase;
	protected GameObject goZmBagGlobe;
	protected GameObject goZmBagPw;
	protected GameObject goZmBagPwBtn;
	protected GameObject goZmBagPwDisp;
	protected GameObject goImgBagPw1;
	protected GameObject goImgBagPw2;
	protected GameObject goImgBagPw3;
	protected UISprite uisImgBagPw1;
	protected UISprite uisImgBagPw2;
	protected UISprite uisImgBagPw3;
	protected int iBagPwInput1;
	protected int iBagPwInput2;
	protected int iBagPwInput3;
	protected string strBagPwText = string.Empty;
	protected int iBagPwMaxNum = 9;
	protected string strBagPwAnswer = "524";

	protected GameObject goZmFuta;
	protected GameObject goZmFutaBase;
	protected BoxCollider bcZmFutaBase;
	protected GameBtnMng gbmZmFutaBase;
	protected GameObject goZmFutaFuta;
	protected BoxCollider bcZmFutaFuta;
	protected UISprite uisZmFutaFuta;

	protected GameObject goImgZmFutaMicHead;

	protected GameObject goZmPoster;

	protected GameObject goZmTv;
	protected GameObject goImgZmTvBase;
	protected GameObject goImgZmTvDisplay;

	protected GameObject goZmItemSocks;

	protected GameObject goZmItemRimocon;
	protected BoxCollider bcZmItemRimocon;
	protected GameBtnMng gbmZmItemRimocon;
	protected GameObject goImgZmItemRimocon;
	protected UISprite uisImgZmItemRimocon;
	protected GameObject goImgZmItemRimoconCover;
	protected GameObject goImgZmItemRimoconBattery;
	protected GameObject goZmItemRimoconSetBtn;

	protected GameObject goZmItemBattery;


	/// <summary>
	/// Resolves all cached references by exact child name. FindChild returns null for a name that
	/// is not present, so the following .gameObject access throws and the remaining lookups never
	/// run. Renaming a child in the scene therefore means changing the matching string here.
	/// </summary>
	protected void objAwake()
	{
		gcGameMng = goManager.GetComponent<GameMng>();
		gcItemMng = gcGameMng.gcItemMng;
		gcPPMng = gcGameMng.gcPPMng;
		gcTalkMng = gcGameMng.gcTalkMng;
		gcAnimMng = gcGameMng.gcAnimMng;

		// The wake-up cut-in is told to play its appear state and not its leave state as soon as
		// the room loads.
		goWakeUpCutIn = gcGameMng.goPanel.transform.FindChild("WakeUpCutin").gameObject;
		animWakeUpCutIn = goWakeUpCutIn.GetComponent<Animator>();
		animWakeUpCutIn.SetBool("isAppear", true);
		animWakeUpCutIn.SetBool("isLeave", false);

		goIntro = gcGameMng.goPanel.transform.FindChild("IntroCutIn").gameObject;

		// goView1
		goTv = gcGameMng.goView1.transform.FindChild("Tv").gameObject;
		goImgTv = goTv.transform.FindChild("Img").gameObject;

		goBag = gcGameMng.goView1.transform.FindChild("Bag").gameObject;
		goImgBag = goBag.transform.FindChild("Img").gameObject;

		goFuta = gcGameMng.goView1.transform.FindChild("Futa").gameObject;
		goImgFutaUnderArrow = goFuta.transform.FindChild("ImgUnderArrow").gameObject;
		goImgFuta = goFuta.transform.FindChild("Img").gameObject;

		goMoveArrow = gcGameMng.goView2.transform.FindChild("MoveArrow").gameObject;

		goDoor = gcGameMng.goView2.transform.FindChild("Door").gameObject;
		goImgDoor = goDoor.transform.FindChild("Img").gameObject;
		goImgDoorLock = goDoor.transform.FindChild("ImgLock").gameObject;

		goSocks = gcGameMng.goView2.transform.FindChild("Socks").gameObject;
		goManhole = gcGameMng.goView2.transform.FindChild("Manhole").gameObject;
		goImgManhole = goManhole.transform.FindChild("Img").gameObject;

		// goZm
		goZm1ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark1").gameObject;
		goZm2ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark2").gameObject;

		goZmDoor = gcGameMng.goZm.transform.FindChild("ZmDoor").gameObject;
		goImgZmDoorLock = goZmDoor.transform.FindChild("ImgLock").gameObject;
		goZmDoorPwBtn = goZmDoor.transform.FindChild("Btn").gameObject;
		goZmDoorPwDisp = goZmDoor.transform.FindChild("Display").gameObject;
		goImgDoorPw1 = goZmDoorPwDisp.transform.FindChild("ImgDisp1").gameObject;
		goImgDoorPw2 = goZmDoorPwDisp.transform.FindChild("ImgDisp2").gameObject;
		goImgDoorPw3 = goZmDoorPwDisp.transform.FindChild("ImgDisp3").gameObject;
		goImgDoorPw4 = goZmDoorPwDisp.transform.FindChild("ImgDisp4").gameObject;
		
		goZmManhole = gcGameMng.goZm.transform.FindChild("ZmManhole").gameObject;
		goImgZmManhole = goZmManhole.transform.FindChild("ImgBase").gameObject;
		goZmManholePwBtn = goZmManhole.transform.FindChild("Btn").gameObject;
		goZmManholePwDisp = goZmManhole.transform.FindChild("Display").gameObject;
		goImgManholePw1 = goZmManholePwDisp.transform.FindChild("ImgDisp1").gameObject;
		goImgManholePw2 = goZmManholePwDisp.transform.FindChild("ImgDisp2").gameObject;
		goImgManholePw3 = goZmManholePwDisp.transform.FindChild("ImgDisp3").gameObject;
		goZmManholeRimocon = goZmManhole.transform.FindChild("Rimocon").gameObject;
		
		goZmBag = gcGameMng.goZm.transform.FindChild("ZmBag").gameObject;
		goImgZmBagBase = goZmBag.transform.FindChild("ImgBase").gameObject;
		goZmBagGlobe = goZmBag.transform.FindChild("Globe").gameObject;
		// ZmBagPw is looked up directly under the zoom root rather than under ZmBag, so the bag
		// keypad can be shown apart from the bag zoom.
		goZmBagPw = gcGameMng.goZm.transform.FindChild("ZmBagPw").gameObject;
		goZmBagPwBtn = goZmBagPw.transform.FindChild("Btn").gameObject;
		goZmBagPwDisp = goZmBagPw.transform.FindChild("Display").gameObject;
		goImgBagPw1 = goZmBagPwDisp.transform.FindChild("ImgDisplay1").gameObject;
		goImgBagPw2 = goZmBagPwDisp.transform.FindChild("ImgDisplay2").gameObject;
		goImgBagPw3 = goZmBagPwDisp.transform.FindChild("ImgDisplay3").gameObject;

		goZmPoster = gcGameMng.goZm.transform.FindChild("ZmPoster").gameObject;
		goZmTv = gcGameMng.goZm.transform.FindChild("ZmTv").gameObject;
		goImgZmTvBase = goZmTv.transform.FindChild("ImgBase").gameObject;
		goImgZmTvDisplay = goZmTv.transform.FindChild("ImgDisplay").gameObject;
		
		goZmFuta = gcGameMng.goZm.transform.FindChild("ZmFuta").gameObject;
		goZmFutaBase = goZmFuta.transform.FindChild("Base").gameObject;
		goZmFutaFuta = goZmFuta.transform.FindChild("Futa").gameObject;
		goImgZmFutaMicHead = goZmFuta.transform.FindChild("ImgMicHead").gameObject;


		//uis
		uisImgBag = goImgBag.GetComponent<UISprite>();
		uisImgFuta = goImgFuta.GetComponent<UISprite>();
		uisImgDoor = goImgDoor.GetComponent<UISprite>();
		uisImgDoorLock = goImgDoorLock.GetComponent<UISprite>();
		uisImgManhole = goImgManhole.GetComponent<UISprite>();
		uisImgZmDoorLock = goImgZmDoorLock.GetComponent<UISprite>();
		uisImgDoorPw1 = goImgDoorPw1.GetComponent<UISprite>();
		uisImgDoorPw2 = goImgDoorPw2.GetComponent<UISprite>();
		uisImgDoorPw3 = goImgDoorPw3.GetComponent<UISprite>();
		uisImgDoorPw4 = goImgDoorPw4.GetComponent<UISprite>();
		uisImgZmManhole = goImgZmManhole.GetComponent<UISprite>();
		uisImgManholePw1 = goImgManholePw1.GetComponent<UISprite>();
		uisImgManholePw2 = goImgManholePw2.GetComponent<UISprite>();
		uisImgManholePw3 = goImgManholePw3.GetComponent<UISprite>();
		uisImgZmBagBase = goImgZmBagBase.GetComponent<UISprite>();
		uisImgBagPw1 = goImgBagPw1.GetComponent<UISprite>();
		uisImgBagPw2 = goImgBagPw2.GetComponent<UISprite>();
		uisImgBagPw3 = goImgBagPw3.GetComponent<UISprite>();
		uisZmFutaFuta = goZmFutaFuta.GetComponent<UISprite>();

		// gameBtnMng
		gbmDoor = goDoor.GetComponent<GameBtnMng>();
		gbmZmFutaBase = goZmFutaBase.GetComponent<GameBtnMng>();

		bcDoor = goDoor.GetComponent<BoxCollider>();
		bcZmBag = goZmBag.GetComponent<BoxCollider>();
		bcZmFutaBase = goZmFutaBase.GetComponent<BoxCollider>();
		bcZmFutaFuta = goZmFutaFuta.GetComponent<BoxCollider>();

		// anim
		animImgManhole = goImgManhole.GetComponent<Animator>();
		
		// The scene starts with the intro cut-in hidden and the black start overlay shown.
		goIntro.SetActive(false);
		gcGameMng.goBlackStart.SetActive(true);
	}

	
	/// <summary>
	/// Replays saved progress onto the freshly loaded scene, so it depends on every reference set
	/// in objAwake. Each block checks a single flag from gcPPMng, and a flag value of 1 means that
	/// step was done in an earlier session.
	/// </summary>
	protected void objStart()
	{
		if(gcPPMng.iGimmickClear1_1 == 1)
		{
			bManholeOpen = true;
			goZmManholePwBtn.gameObject.SetActive(false);
			goZmManholePwDisp.gameObject.SetActive(false);
					
			// The remote stays in the open manhole only while it has not been picked up and no
			// room past room 1 has been opened.
			if(gcItemMng.chkTargetItemGet("Rimocon") || gcPPMng.iOpenRoomNo > 1)
			{
				goZmManholeRimocon.gameObject.SetActive(false);
			}
			else
			{
				goZmManholeRimocon.gameObject.SetActive(true);
			}
			uisImgZmManhole.spriteName = "studio_b_zoom_maze2";
		}

		// This block runs after the manhole block, so once the TV gimmick is cleared the remote is
		// hidden even if the check above showed it.
		if(gcPPMng.iGimmickClear1_2 == 1)
		{
			goImgTv.gameObject.SetActive(true);
			goImgZmTvDisplay.gameObject.SetActive(true);
			goZmManholeRimocon.gameObject.SetActive(false);
		}

		if(gcPPMng.iGimmickClear1_3 == 1)
		{
			goMoveArrow.SetActive(true);	
			uisImgDoor.spriteName = "studio_b_door2";
			goImgDoorLock.SetActive(false);
			
			// While no room past the first is open, the door reports clearing room 1 to the
			// manager; after that it only moves between rooms through the manager.
			if(gcPPMng.iOpenRoomNo ==1 || gcPPMng.iOpenRoomNo ==0)
			{
				gbmDoor.goTarget = gameObject;
				gbmDoor.bManager = true;
				gcGameMng.setGbmArg(gbmDoor, "setRoomClear", 1, string.Empty, true);
			}
			else
			{
				gbmDoor.goTarget = goManager;
				gcGameMng.setGbmArg(gbmDoor, "setRoomMove", 2, string.Empty, true);
			}
		}
		
		// With the bag solved, the zoomed bag's collider is turned off so it cannot be opened
		// again, and the globe inside is shown.
		if(gcPPMng.iGimmickClear1_4 == 1)
		{
			uisImgBag.spriteName = "studio_a_bag2";
			uisImgZmBagBase.spriteName = "studio_a_zoom_bag3";
			bcZmBag.enabled = false;
			goZmBagGlobe.SetActive(true);
		}
		
		// Once the lid is off, clicks move from the lid collider to the base collider, and the
		// arrow under the lid appears.
		if(gcPPMng.iGimmickClear1_5 == 1)
		{
			uisImgFuta.spriteName = "studio_a_futa2";
			bcZmFutaFuta.enabled = false;
			uisZmFutaFuta.spriteName = "studio_a_zoom_underspace3";
			bcZmFutaBase.enabled = true;
			goImgFutaUnderArrow.SetActive(true);
		}
		
		if(gcPPMng.iSocksGet == 1)
		{
			goSocks.SetActive(false);
		}
		
		// Checked after the bag block, so a globe that has already been collected stays hidden
		// even though the bag block turned it on.
		if(gcPPMng.iGlobeGet == 1)
		{
			goZmBagGlobe.SetActive(false);
		}
	}

		
	/// <summary>
	/// Per-frame hook for subclasses; it does nothing at present.
	/// </summary>
	protected void objUpdate()
	{}
}
