/*
 * Holds the references shared by the scene managers and fills them in GameBaseAwake, which a
 * derived class must call itself because it is not a Unity message. The method walks the children
 * of goPanel by name, choosing which ones to look up from the bTopScene, bEndingScene and
 * bEndingPreScene flags and from iMaxViewNum. It then creates the idol and talk-face prefabs under
 * goPanel and hides the objects that start out invisible. Header and footer buttons are looked up
 * only after their parents, under the same flag test, so the two steps must keep matching
 * conditions.
 */
using UnityEngine;

public class GameBaseMng : MonoBehaviour {
	//゛◆設定項目
	[HideInInspector]
	public bool bCollectionOpen;//アイテムコレクション開いてるか//板
	[HideInInspector]
	public bool bEndingPreCollection;//エンディング前に呼ばれたか
	
	public GameObject goPanel;
	/// <summary>
	/// These three flags pick the scene layout; a child that a flag skips is never looked up, so
	/// its field stays null in that scene.
	/// </summary>
	public bool bEndingScene;
	public bool bEndingPreScene;
	public bool bTopScene;
	
	//最大フロア数
	public int iMaxViewNum = 2;//なし
	
	[HideInInspector]
	public GameObject goBlackStart ;
	[HideInInspector]
	public GameObject goBlackEnd ;
	
	[HideInInspector]
	public GameObject goFooter ;
	[HideInInspector]
	public GameObject goHeader ;
	[HideInInspector]
	public GameObject goItemIcon ;
	[HideInInspector]
	public GameObject goIdol ;
	[HideInInspector]
	public GameObject goIdolTalk ;
	[HideInInspector]
	public GameObject goNoCollision;
	[HideInInspector]
	public GameObject goView1 ;
	[HideInInspector]
	public GameObject goView2 ;
	[HideInInspector]
	public GameObject goView3 ;
	[HideInInspector]
	public GameObject goZm ;
	[HideInInspector]
	public GameObject goZmItem ;
	
	[HideInInspector]
	public GameObject goHeaderBtn;
	[HideInInspector]
	public GameObject goHeaderBtnCloth;
	[HideInInspector]
	public GameObject goimgHeaderBtnCloth;
	[HideInInspector]
	public UISprite uisimgHeaderBtnCloth;
	[HideInInspector]
	public BoxCollider bcimgHeaderBtnCloth;
	
	
	[HideInInspector]
	public GameObject goChgViewBtnParent;
	[HideInInspector]
	public GameObject goChgViewBtnL;
	[HideInInspector]
	public BoxCollider bcChgViewBtnL;
	[HideInInspector]
	public GameBtnMng gbmChgViewBtnL;
	[HideInInspector]
	public GameObject goImgChgViewBtnL;
	[HideInInspector]
	public UISprite uisImgChgViewBtnL;
	
	[HideInInspector]
	public GameObject goChgViewBtnR;
	[HideInInspector]
	public BoxCollider bcChgViewBtnR;
	[HideInInspector]
	public GameBtnMng gbmChgViewBtnR;
	[HideInInspector]
	public GameObject goImgChgViewBtnR;
	[HideInInspector]
	public UISprite uisImgChgViewBtnR;
	
	[HideInInspector]
	public GameObject goImgItemChoiceBg1;
	[HideInInspector]
	public GameObject goImgItemChoiceBg2;
	[HideInInspector]
	public GameObject goImgItemChoiceBg3;
	[HideInInspector]
	public GameObject goImgItemChoiceBg4;
	[HideInInspector]
	public GameObject goImgItemChoiceBg5;
	
	[HideInInspector]
	public Animator animIdol;
	[HideInInspector]
	public GameObject goImgIdolBase;
	[HideInInspector]
	public UISprite uisImgIdolBase;
	[HideInInspector]
	public GameObject goImgIdolFace;
	[HideInInspector]
	public UISprite uisImgIdolFace;
	
	[HideInInspector]
	public GameObject goIdolTalkFace;//｜要素として使用。メンバではない
	[HideInInspector]
	public GameObject goImgIdolTalkFaceExpression;
	[HideInInspector]
	public UISprite uisImgIdolTalkFaceExpression;
	[HideInInspector]
	public BoxCollider bcIdolTalk;
	[HideInInspector]
	public GameBtnMng gbmIdolTalk;
	[HideInInspector]
	public GameObject goImgIdolTalkFullBody;
	[HideInInspector]
	public GameObject goImgIdolTalkBalloon;
	[HideInInspector]
	public UISprite uisImgIdolTalkFullBody;
	[HideInInspector]
	public UISprite uisImgIdolTalkBalloon;
	
	[HideInInspector]
	public GameObject goTitleEffect;
	
	/// <summary>
	/// goPanel must be assigned before this runs; Transform.FindChild returns null for a missing
	/// name, so each .gameObject lookup throws when the named child is absent.
	/// </summary>
	protected void GameBaseAwake()
	{
		//状態変数初期化
		//・RoomInitに移動
		
		//-------------------
		//ボタンの初期化//子から取得
		//-------------------
		
		if ( bEndingScene == false && bTopScene == false )
		{
			//presentParent以下に持ってくる。
			//ルームで再崖さえ変えれば良い。
			goFooter = goPanel.transform.FindChild("Footer").gameObject;
			goHeader = goPanel.transform.FindChild("Header").gameObject;
			goItemIcon = goPanel.transform.FindChild("ItemIcon").gameObject;//板
		}
		goIdolTalk = goPanel.transform.FindChild("IdolTalk").gameObject;
		goNoCollision = goPanel.transform.FindChild("NoCollision").gameObject;
		
		//エンディング前は別処理エンディングは上で処理
		if ( bTopScene == false )
		{
			// View1 is found in every scene except the top scene, ending scenes included.
			goView1 = goPanel.transform.FindChild("View1").gameObject;
		}
		
		//部屋ごとのフロア数
		if ( iMaxViewNum >= 2 )
		{
			goView2 = goPanel.transform.FindChild("View2").gameObject;
		}
		if ( iMaxViewNum >= 3 )
		{
			goView3 = goPanel.transform.FindChild("View3").gameObject;
		}
		
		//エンディング前は別処理エンディングは上で処理
		if ( bTopScene == false )
		{
			goBlackStart = goPanel.transform.FindChild("BlackStart").gameObject;
			goBlackEnd = goPanel.transform.FindChild("BlackEnd").gameObject;
		}
		
		//エンディング前は別処理エンディングは上で処理
		if ( bTopScene == false )
		{
			goZm = goPanel.transform.FindChild("Zm").gameObject;
			goZmItem = goPanel.transform.FindChild("ZmItem").gameObject;
		}
		
		//アイドル
		
		goIdol = Instantiate( Resources.Load( "Prefabs/Game/Idol" ) ) as GameObject;
		// Setting transform.parent keeps the world scale, so localScale is reset to 1 to make the
		// idol take the panel's scale; the talk face below repeats the same pair of steps.
		goIdol.transform.parent = goPanel.transform;
		goIdol.transform.localScale = new Vector3(1F,1F,1F);
		animIdol = goIdol.GetComponent<Animator>();
		
		goImgIdolBase = goIdol.transform.FindChild("ImgIdolBase").gameObject;
		uisImgIdolBase = goImgIdolBase.GetComponent<UISprite>();
		
		goImgIdolFace = goIdol.transform.FindChild("ImgIdolFace").gameObject;
		uisImgIdolFace = goImgIdolFace.GetComponent<UISprite>();
		
		//見切れ画像インスタンス還元用
		goIdolTalkFace = Instantiate( Resources.Load( "Prefabs/Game/IdolTalkFace" ) ) as GameObject;//板
		goIdolTalkFace.transform.parent = goPanel.transform;//板
		goIdolTalkFace.transform.localScale = new Vector3(1F,1F,1F);//板
		
		goImgIdolTalkFaceExpression = goIdolTalkFace.transform.FindChild("ImgFace").gameObject;
		uisImgIdolTalkFaceExpression = goImgIdolTalkFaceExpression.GetComponent<UISprite>();
		
		//エンディング記念で初期化前にpanelの子を看破し
		//Awake中にも使用するようにBaseで処理
		if(bEndingScene == false && bTopScene == false )
		{
			
			//Header
			
			goHeaderBtn = goHeader.transform.FindChild("Btn").gameObject;
			
			// goHeader was found above under this same test, so this lookup never reads an unset
			// header.
			goHeaderBtnCloth = goHeaderBtn.transform.FindChild("Cloth").gameObject;
			
			goimgHeaderBtnCloth = goHeaderBtnCloth.transform.FindChild("Img").gameObject;
			uisimgHeaderBtnCloth = goimgHeaderBtnCloth.GetComponent<UISprite>();
			bcimgHeaderBtnCloth = goHeaderBtnCloth.GetComponent<BoxCollider>();
		}	
		
		//エンディング記念で初期化前にpanelの子を看破し
		//Awake中にも使用するようにBaseで処理
		if(bEndingScene == false && bTopScene == false )
		{
			//銘書しＬ＆ＲＢＴＮ
			//Group化
			goChgViewBtnParent = goFooter.transform.FindChild("ChgViewBtn").gameObject;
			
			// goFooter comes from the first lookup block under the same test; the left and right
			// view buttons each get their collider, button script and Img sprite below.
			goChgViewBtnL = goChgViewBtnParent.transform.FindChild("ChgViewBtnL").gameObject;
			goChgViewBtnR = goChgViewBtnParent.transform.FindChild("ChgViewBtnR").gameObject;
			
			// Five item-choice backgrounds, found directly under the footer rather than under
			// ChgViewBtn.
			goImgItemChoiceBg1 = goFooter.transform.FindChild("ImgItemChoiceBg1").gameObject;
			goImgItemChoiceBg2 = goFooter.transform.FindChild("ImgItemChoiceBg2").gameObject;
			goImgItemChoiceBg3 = goFooter.transform.FindChild("ImgItemChoiceBg3").gameObject;
			goImgItemChoiceBg4 = goFooter.transform.FindChild("ImgItemChoiceBg4").gameObject;
			goImgItemChoiceBg5 = goFooter.transform.FindChild("ImgItemChoiceBg5").gameObject;
			
			gbmChgViewBtnL = goChgViewBtnL.GetComponent<GameBtnMng>();
			gbmChgViewBtnR = goChgViewBtnR.GetComponent<GameBtnMng>();
			
			bcChgViewBtnL = goChgViewBtnL.GetComponent<BoxCollider>();
			bcChgViewBtnR = goChgViewBtnR.GetComponent<BoxCollider>();
			
			goImgChgViewBtnL = goChgViewBtnL.transform.FindChild("Img").gameObject;
			goImgChgViewBtnR = goChgViewBtnR.transform.FindChild("Img").gameObject;
			
			uisImgChgViewBtnL = goImgChgViewBtnL.GetComponent<UISprite>();
			uisImgChgViewBtnR = goImgChgViewBtnR.GetComponent<UISprite>();
			
			
		}
		
		// IdolTalk is found in every scene, so its full body, balloon, collider and button script
		// are set in all of them.
		goImgIdolTalkFullBody = goIdolTalk.transform.FindChild("ImgFullBody").gameObject;
		goImgIdolTalkBalloon = goIdolTalk.transform.FindChild("ImgBalloon").gameObject;
		
		bcIdolTalk = goIdolTalk.GetComponent<BoxCollider>();
		gbmIdolTalk = goIdolTalk.GetComponent<GameBtnMng>();
		
		uisImgIdolTalkFullBody = goImgIdolTalkFullBody.GetComponent<UISprite>();
		uisImgIdolTalkBalloon = goImgIdolTalkBalloon.GetComponent<UISprite>();
		
		if ( bEndingScene == false && bEndingPreScene == false && bTopScene == false )
		{
			// TitleEffect is found only outside the top, ending and pre-ending scenes, and the
			// hide step below tests the same flags before touching it.
			goTitleEffect = goPanel.transform.FindChild("TitleEffect").gameObject;
		}
		
		//初期化ボタン非表示共通
		//追加項目は関数内で看破して
		//RoomInit関数へ
		goIdol.gameObject.SetActive(false);
		// The idol and the talk face start hidden in every scene.
		goIdolTalkFace.SetActive(false);
		
		if(bEndingScene == false && bEndingPreScene == false)
		{
			// Ending and pre-ending scenes leave IdolTalk, its full body and its balloon in the
			// state the panel has them.
			goIdolTalk.gameObject.SetActive(false);
			if ( bTopScene == false )
			{
				goTitleEffect.SetActive(false);
			}
			goImgIdolTalkFullBody.gameObject.SetActive(false);
			goImgIdolTalkBalloon.gameObject.SetActive(false);
		}
		
		if ( bTopScene == false )
		{
			// Zm and ZmItem are hidden in the same scenes where they were found, so top scenes
			// skip both.
			goZm.gameObject.SetActive(false);
			goZmItem.gameObject.SetActive(false);
		}
		
	}

}
