using UnityEngine;

/// <summary>
/// Collection screen. Awake caches references and sets default visibility. Start applies the
/// unlocked state from gcPPMng and clears "new" marks. closeCollection restores game state and
/// destroys this object.
/// </summary>
public class Colecction : MonoBehaviour
{
	GameObject goManager ;
	
	GameMng gcGameMng;
	ItemMng gcItemMng;
	PPMng gcPPMng;
	TalkMng gcTalkMng;
	AnimMng gcAnimMng;
	
	//ゾンビ背景
	public GameObject goZmBg;//なし
	
	//コンプエフェクト用変数
	int iCompState;//コンプ状態
	public GameObject goCollectionEffect;
	UISprite uisCollectionEffect;
	
	//コレクション用
	//アイコン
	public GameObject goIconFrame ;//なし 
	public GameObject goIconBlouse ;//なし 
	public GameObject goIconGlobe ;//なし 
	public GameObject goIconJacket ;//なし 
	public GameObject goIconMic ;//なし 
	public GameObject goIconRibbon ;//なし 
	public GameObject goIconRing ;//なし 
	public GameObject goIconShoes ;//なし 
	public GameObject goIconSkirt ;//なし 
	public GameObject goIconSocks ;//なし 
	public GameObject goIconTiara ;//なし 
	
	UISprite uisIconFrame ;//なし 
	UISprite uisIconBlouse ;//なし 
	UISprite uisIconGlobe ;//なし 
	UISprite uisIconJacket ;//なし 
	UISprite uisIconMic ;//なし 
	UISprite uisIconRibbon ;//なし 
	UISprite uisIconRing ;//なし 
	UISprite uisIconShoes ;//なし 
	UISprite uisIconSkirt ;//なし 
	UISprite uisIconSocks ;//なし 
	UISprite uisIconTiara ;//なし 
	
	BoxCollider bcIconBlouse ;//なし 
	BoxCollider bcIconGlobe ;//なし 
	BoxCollider bcIconJacket ;//なし 
	BoxCollider bcIconMic ;//なし 
	BoxCollider bcIconRibbon ;//なし 
	BoxCollider bcIconRing ;//なし 
	BoxCollider bcIconShoes ;//なし 
	BoxCollider bcIconSkirt ;//なし 
	BoxCollider bcIconSocks ;//なし 
	BoxCollider bcIconTiara ;//なし 
	
	GameBtnMng gbmIconBlouse ;//なし 
	GameBtnMng gbmIconGlobe ;//なし 
	GameBtnMng gbmIconJacket ;//なし 
	GameBtnMng gbmIconMic ;//なし 
	GameBtnMng gbmIconRibbon ;//なし 
	GameBtnMng gbmIconRing ;//なし 
	GameBtnMng gbmIconShoes ;//なし 
	GameBtnMng gbmIconSkirt ;//なし 
	GameBtnMng gbmIconSocks ;//なし 
	GameBtnMng gbmIconTiara ;//なし 
	
	//メイン
	public GameObject goBlouse ;//なし 
	public GameObject goGlobe ;//なし 
	public GameObject goJacket ;//なし 
	public GameObject goMic ;//なし 
	public GameObject goRibbon ;//なし 
	public GameObject goRing ;//なし 
	public GameObject goShoes ;//なし 
	public GameObject goSkirt ;//なし 
	public GameObject goSocks ;//なし 
	public GameObject goTiara ;//なし 
	
	UISprite uisBlouse ;//なし 
	UISprite uisSkirt ;//なし 
	UISprite uisShoes ;//なし 
	
	void Awake()
	{
		// Needs a scene object named "Manager". If it is absent, Find returns null and this line
		// throws.
		goManager = GameObject.Find ("Manager").gameObject;
		gcGameMng = goManager.GetComponent<GameMng>();
		gcItemMng = gcGameMng.gcItemMng;
		gcPPMng = gcGameMng.gcPPMng;
		gcTalkMng = gcGameMng.gcTalkMng;
		gcAnimMng = gcGameMng.gcAnimMng;
		
		//アイコン
		uisIconFrame = goIconFrame.GetComponent<UISprite>();//なし
		
		// Each of the ten icon objects must carry a UISprite, a BoxCollider and a GameBtnMng.
		// Otherwise these fields stay null and Start throws when it touches them.
		uisIconBlouse = goIconBlouse.GetComponent<UISprite>();//なし
		uisIconGlobe = goIconGlobe.GetComponent<UISprite>();//なし
		uisIconJacket = goIconJacket.GetComponent<UISprite>();//なし
		uisIconMic = goIconMic.GetComponent<UISprite>();//なし
		uisIconRibbon = goIconRibbon.GetComponent<UISprite>();//なし
		uisIconRing = goIconRing.GetComponent<UISprite>();//なし
		uisIconShoes = goIconShoes.GetComponent<UISprite>();//なし
		uisIconSkirt = goIconSkirt.GetComponent<UISprite>();//なし
		uisIconSocks = goIconSocks.GetComponent<UISprite>();//なし
		uisIconTiara = goIconTiara.GetComponent<UISprite>();//なし
		
		bcIconBlouse = goIconBlouse.GetComponent<BoxCollider>();//なし
		bcIconGlobe = goIconGlobe.GetComponent<BoxCollider>();//なし
		bcIconJacket = goIconJacket.GetComponent<BoxCollider>();//なし
		bcIconMic = goIconMic.GetComponent<BoxCollider>();//なし
		bcIconRibbon = goIconRibbon.GetComponent<BoxCollider>();//なし
		bcIconRing = goIconRing.GetComponent<BoxCollider>();//なし
		bcIconShoes = goIconShoes.GetComponent<BoxCollider>();//なし
		bcIconSkirt = goIconSkirt.GetComponent<BoxCollider>();//なし
		bcIconSocks = goIconSocks.GetComponent<BoxCollider>();//なし
		bcIconTiara = goIconTiara.GetComponent<BoxCollider>();//なし
		
		gbmIconBlouse = goIconBlouse.GetComponent<GameBtnMng>();//なし
		gbmIconGlobe = goIconGlobe.GetComponent<GameBtnMng>();//なし
		gbmIconJacket = goIconJacket.GetComponent<GameBtnMng>();//なし
		gbmIconMic = goIconMic.GetComponent<GameBtnMng>();//なし
		gbmIconRibbon = goIconRibbon.GetComponent<GameBtnMng>();//なし
		gbmIconRing = goIconRing.GetComponent<GameBtnMng>();//なし
		gbmIconShoes = goIconShoes.GetComponent<GameBtnMng>();//なし
		gbmIconSkirt = goIconSkirt.GetComponent<GameBtnMng>();//なし
		gbmIconSocks = goIconSocks.GetComponent<GameBtnMng>();//なし
		gbmIconTiara = goIconTiara.GetComponent<GameBtnMng>();//なし
		
		//メイン
		//衣装は初期装備
		goBlouse.SetActive(true);//なし
		// Blouse, shoes and skirt are always shown, and Start only swaps their sprite once
		// obtained. The other items stay hidden until their Get flag is 1.
		goShoes.SetActive(true);//なし
		goSkirt.SetActive(true);//なし
		
		//アイテム
		goGlobe.SetActive(false);//なし
		goJacket.SetActive(false);//なし
		goMic.SetActive(false);//なし
		goRibbon.SetActive(false);//なし
		goRing.SetActive(false);//なし
		goSocks.SetActive(false);//なし
		goTiara.SetActive(false);//なし
		
		uisBlouse = goBlouse.GetComponent<UISprite>();//なし
		uisSkirt = goSkirt.GetComponent<UISprite>();//なし
		uisShoes = goShoes.GetComponent<UISprite>();//なし
		
		//ゾンビ
		goZmBg.SetActive(false);//なし
		
		//コンプリートチェック
		iCompState = gcPPMng.getCollectionClearState();
		
		//コンプエフェクトスプライト初期化
		uisCollectionEffect = goCollectionEffect.GetComponent<UISprite>();
	}
	
	// Use this for initialization
	void Start () {
		//アイコン当たり判定
		bcIconBlouse.enabled = false;//なし
		// Every collider starts off so only entries whose Get flag is 1 respond to taps.
		bcIconGlobe.enabled = false;//なし
		bcIconJacket.enabled = false;//なし
		bcIconMic.enabled = false;//なし
		bcIconRibbon.enabled = false;//なし
		bcIconRing.enabled = false;//なし
		bcIconShoes.enabled = false;//なし
		bcIconSkirt.enabled = false;//なし
		bcIconSocks.enabled = false;//なし
		bcIconTiara.enabled = false;//なし
		
		//メイン
		//コスチューム
		//ブラウス
		if(gcPPMng.iBlouseGet == 1)
		{
			//衣装入手
			uisBlouse.spriteName = "costume_shirts" ;//なし
			//当たり判定有効
			bcIconBlouse.enabled = true;//なし
			//NEW装飾
			if(gcPPMng.iBlouseNew == 1)
			{
				//衣装アイコン
				uisIconBlouse.spriteName = "icon_blouse_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iBlouseNew = 0;
				// The mark is cleared in memory and in PlayerPrefs, so the _new sprite set above
				// shows only on the first visit after unlocking.
				PlayerPrefs.SetInt ("iBlouseNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconBlouse.spriteName = "icon_blouse" ;//なし
			}
		}
		//スカート
		if(gcPPMng.iSkirtGet == 1)
		{
			//衣装入手
			uisSkirt.spriteName = "costume_skirt" ;//なし
			//当たり判定有効
			bcIconSkirt.enabled = true;//なし
			//NEW装飾
			if(gcPPMng.iSkirtNew == 1)
			{
				//衣装アイコン
				uisIconSkirt.spriteName = "icon_skirt_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iSkirtNew = 0;
				PlayerPrefs.SetInt ("iSkirtNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconSkirt.spriteName = "icon_skirt" ;//なし
			}
		}
		//シューズ
		if(gcPPMng.iShoesGet == 1)
		{
			//衣装入手
			uisShoes.spriteName = "costume_shoes" ;//なし
			//当たり判定有効
			bcIconShoes.enabled = true;//なし
			//NEW装飾
			if(gcPPMng.iShoesNew == 1)
			{
				//衣装アイコン
				uisIconShoes.spriteName = "icon_shoes_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iShoesNew = 0;
				PlayerPrefs.SetInt ("iShoesNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconShoes.spriteName = "icon_shoes" ;//なし
			}
		}
		
		//アイテム
		//靴下
		if(gcPPMng.iSocksGet == 1)
		{
			//衣装入手
			goSocks.SetActive(true);//なし
			
			//当たり判定有効
			bcIconSocks.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iSocksNew == 1)
			{
				//衣装アイコン
				uisIconSocks.spriteName = "icon_socks_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iSocksNew = 0;
				PlayerPrefs.SetInt ("iSocksNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconSocks.spriteName = "icon_socks" ;//なし
			}
		}
		//イヤリング
		if(gcPPMng.iGlobeGet == 1)
		{
			//衣装入手
			goGlobe.SetActive(true);//なし
			
			//当たり判定有効
			bcIconGlobe.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iGlobeNew == 1)
			{
				//衣装アイコン
				uisIconGlobe.spriteName = "icon_globe_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iGlobeNew = 0;
				PlayerPrefs.SetInt ("iGlobeNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconGlobe.spriteName = "icon_globe" ;//なし
			}
		}
		//ジャケット
		if(gcPPMng.iJacketGet == 1)
		{
			//衣装入手
			goJacket.SetActive(true);//なし
			
			//当たり判定有効
			bcIconJacket.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iJacketNew == 1)
			{
				//衣装アイコン
				uisIconJacket.spriteName = "icon_jacket_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iJacketNew = 0;
				PlayerPrefs.SetInt ("iJacketNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconJacket.spriteName = "icon_jacket" ;//なし
			}
		}
		//マイク
		if(gcPPMng.iMicGet == 1)
		{
			//衣装入手
			goMic.SetActive(true);//なし
			
			//当たり判定有効
			bcIconMic.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iMicNew == 1)
			{
				//衣装アイコン
				uisIconMic.spriteName = "icon_mic_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iMicNew = 0;
				PlayerPrefs.SetInt ("iMicNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconMic.spriteName = "icon_mic" ;//なし
			}
		}
		//リボン
		if(gcPPMng.iRibbonGet == 1)
		{
			//衣装入手
			goRibbon.SetActive(true);//なし
			
			//当たり判定有効
			bcIconRibbon.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iRibbonNew == 1)
			{
				//衣装アイコン
				uisIconRibbon.spriteName = "icon_ribbon_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iRibbonNew = 0;
				PlayerPrefs.SetInt ("iRibbonNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconRibbon.spriteName = "icon_ribbon" ;//なし
			}
		}
		//ティアラ
		if(gcPPMng.iTiaraGet == 1)
		{
			//衣装入手
			goTiara.SetActive(true);//なし
			
			//アイコン背景Tボン
			uisIconFrame.spriteName = "waku_b";//なし
			
			//当たり判定有効
			bcIconTiara.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iTiaraNew == 1)
			{
				//衣装アイコン
				uisIconTiara.spriteName = "icon_tiara_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iTiaraNew = 0;
				PlayerPrefs.SetInt ("iTiaraNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconTiara.spriteName = "icon_tiara" ;//なし
			}
		}
		
		//指輪
		if(gcPPMng.iRingGet == 1)
		{
			//衣装入手
			goRing.SetActive(true);//なし
			
			//アイコン背景ゴボ
			uisIconFrame.spriteName = "waku_c";//なし
			
			//当たり判定有効
			bcIconRing.enabled = true;//なし
			
			//NEW装飾
			if(gcPPMng.iRingNew == 1)
			{
				//衣装アイコン
				uisIconRing.spriteName = "icon_ring_new" ;//なし
				
				//NEWなしに(元の優先度も戻す)
				gcPPMng.iRingNew = 0;
				// Ring is checked after Tiara, so when both are obtained the frame ends as waku_c.
				PlayerPrefs.SetInt ("iRingNew", 0);
				
			}else
			{
				//衣装アイコン
				uisIconRing.spriteName = "icon_ring" ;//なし
			}
		}
		
		//大枠はコスチュームボタンなので別処理で
		if(gcGameMng.bTopScene == false)
		{
			// Only outside the top scene, because GameBaseAwake looks up the header only in normal
			// rooms; there it would be null.
			gcGameMng.uisimgHeaderBtnCloth.spriteName = "btn_cos";
			//ショップ右矢印ボタン
			gcGameMng.setFooterBtnActive(false);
		}

		
		//コンプリートチェック
		if(iCompState != 0)
		{
			// Stores the state under iCollectionEffect. A value of 3 selects "complete"; any other
			// non-zero value selects "excellent"; 0 shows neither.
			gcPPMng.setPPEtcData("iCollectionEffect" ,iCompState );
			
			//コンプ＆イ、エフェクト
			if(iCompState == 3)
			{
				//コンプエフェクト
				uisCollectionEffect.spriteName = "complete" ;//なし

			}else
			{
				//グレードエフェクト
				uisCollectionEffect.spriteName = "excellent" ;//なし
				
			}
			
		}
		
		
		//グレードエフェクトが再生される前にはると、
		//グレードエフェクトに上書きされてコンプが再生されないので、
				
		//大枠はコスチュームボタンなので別処理で
		if(gcGameMng.bTopScene == false)
		{
			// Kept after the effect setup, per the ordering note above.
			gcGameMng.goHeaderBtnCloth.SetActive(true);
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	//コレクション退出
	void closeCollection()
	{
		//NEW削除
		PlayerPrefs.SetInt ("iCollectionNew", 0);
		// The collection "new" flag is cleared on every close, whatever was viewed.
		gcPPMng.iCollectionNew = 0;
		
		//効果音
		AudioManager.instance.playSE( "commonClick");//なし
		
		//オブジェクト停止解除
		if(gcGameMng.bTopScene == false)
		{
			
			//コスボタン再表示
			gcGameMng.bcimgHeaderBtnCloth.enabled = true;
			
			//コンプ動作説明
			if(gcPPMng.iDescCollectionEnd == 0)
			{
				//PP保存
				gcPPMng.setPPEtcData("iDescCollectionEnd" ,1 );
				
				//タップ判定オフ
				gcGameMng.goNoCollision.gameObject.SetActive(false);
				
				//ショップ右矢印ボタン
				gcGameMng.setFooterBtnActive(true);
				
			}
			
			//リングコレクション終了ならポーズ解除
			if ( gcGameMng.bRingCollection == true )
			{
				// Restores normal speed only when opened from the ring collection, where time was
				// paused.
				Time.timeScale = 1 ;
			}
			
			//エンディング前に呼ばれたなら再生再開
			if( gcGameMng.bEndingPreCollection == true )
			{
				
				// Resumes the ending animation. Requires "UI Root (2D)" to carry an EndingPre
				// component.
				GameObject goObj = GameObject.Find ("UI Root (2D)");//なし
				goObj.GetComponent<EndingPre>().animView1.enabled = true;
				
			}
			
			//ショップ右矢印ボタン
			gcGameMng.setFooterBtnActive(true);
			
			//アパートへ戻る関連の解除
			if(gcPPMng.iLastRoomNo == 4 || gcPPMng.iLastRoomNo == 5 )
			{
				//ボタン動作停止
				gcGameMng.setFooterRoomChangeBtnNonActive();
			}
			
			
		}
		
		//オブジェクト停止解除
		gcGameMng.bCollectionOpen = false;
		// Runs in every scene, including top, so the open flag and tap blocker are always reset.
		gcGameMng.goNoCollision.SetActive(false);
		
		
		//コレクション削除
		Destroy(gameObject);
		
	}
	
	
	//ゾンビ
	//アイテム入場
	public void ctrlZmCollectionItemIn( string strZmItemName )//なし
	{
		//アイテム詳細背景
		goZmBg.SetActive(true);
		
		//効果音
		AudioManager.instance.playSE( "commonClick");//なし
		
		//ボタンオブジェクト生成
		GameObject goZmItemBtn = Instantiate( Resources.Load( "Prefabs/Game/ZmItem/ZmItem" + strZmItemName ) ) as GameObject;
		// The tag lets ctrlZmCollectionItemOut find and destroy every spawned item.
		goZmItemBtn.tag = "ZmCollectionItem";
		BoxCollider bc = goZmItemBtn.GetComponent<BoxCollider>();
		
		//ボタン設定
		bc.enabled = false;
		// Taps on the spawned item are forwarded to this object through goTarget.
		GameBtnMng gbmZmItem = goZmItemBtn.GetComponent<GameBtnMng>();
		GameObject goZmItemImg = goZmItemBtn.transform.FindChild("Img").gameObject;
		UISprite uisZmItemImg = goZmItemImg.GetComponent<UISprite>();
		// Scale is reset after reparenting so the item keeps unit size under this object.
		goZmItemBtn.transform.parent = gameObject.transform;
		goZmItemBtn.transform.localScale = new Vector3(1F,1F,1F);
		gbmZmItem.goTarget = gameObject;
		// Fixed depth sets draw order against the other widgets in the panel.
		uisZmItemImg.depth = 551 ; //なし
		
	}
	
	//アイテム退場
	public void ctrlZmCollectionItemOut()
	{
		//効果音
		AudioManager.instance.playSE( "commonClick");//なし
		
		//フラグ解除２
		gcGameMng.bZmItem = false;
		
		//エフェクト消滅
		GameObject[] goCollectionZmItemArr = GameObject.FindGameObjectsWithTag ("ZmCollectionItem");
		// Destroys every tagged object in the scene, not only this screen's children.
		foreach ( GameObject goCollectionZmItem in goCollectionZmItemArr )
		{
			Destroy( goCollectionZmItem );
		}
		
		//アイテム詳細背景
		goZmBg.SetActive(false);
		
	}

}
