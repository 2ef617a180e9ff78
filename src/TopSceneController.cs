/*
 * Runs the title screen: sets up the start and continue buttons from the saved state and loads the
 * room scene picked by the handlers. Awake reads the manager components and button parts directly
 * from their objects and checks iSaveState, pointing the start button at a handler that wipes the
 * save when one exists and otherwise at the one that loads the last room. Start hides the ad view
 * when its flag is set.
 */
using UnityEngine;

public class TopSceneController : MonoBehaviour {
    public GameObject goManager;

    private GameMng gcGameMng;
    private TalkMng gcTalkMng;
    private PPMng gcPPMng;
    private ItemMng gcItemMng;

    public GameObject goStart;
    private UIButtonMessage uibStart;
    private UnityEngine.BoxCollider bcStart;
    private GameObject goImgStart;
    private UISprite uisImgStart;

    public GameObject goContinue;
    private UnityEngine.BoxCollider bcContinue;
    private GameObject goImgContinue;
    private UISprite uisImgContinue;

    private int iSaveState;



    #region OnClick

    // Use this for initialization
    void Awake () {
        //Managerスクリプト取得
        gcGameMng = this.goManager.GetComponent<GameMng>();
        // Taken straight from goManager's own components, unlike the rooms, which take them from
        // GameMng's fields.
        gcTalkMng = this.goManager.GetComponent<TalkMng>();
        gcPPMng = this.goManager.GetComponent<PPMng>();
        gcItemMng = this.goManager.GetComponent<ItemMng>();

        //GameObject・Scriptセット
        uibStart = goStart.GetComponent<UIButtonMessage> ();
        bcStart = goStart.GetComponent<UnityEngine.BoxCollider> ();
        goImgStart = goStart.transform.FindChild ("Img").gameObject;
        uisImgStart = goImgStart.GetComponent<UISprite> ();
        bcContinue = goContinue.GetComponent<UnityEngine.BoxCollider> ();
        goImgContinue = goContinue.transform.FindChild ("Img").gameObject;
        uisImgContinue = goImgContinue.GetComponent<UISprite> ();
        

        // PlayerPrefs.GetInt returns 0 for a missing key, so a first launch takes the no-save
        // branch.
        iSaveState = PlayerPrefs.GetInt ("iSaveState");
        if (iSaveState == 1) {
            // UIButtonMessage calls the method by this name, so both handlers below must keep
            // these exact names.
            uibStart.functionName = "chkInitSaveData";
            uisImgContinue.spriteName = "btntop_cont";
            bcContinue.enabled = true;
        } else {
            uibStart.functionName = "gameSceneMove";
            uisImgContinue.spriteName = "btntop_cont_off";
            // Without a save the continue button is greyed and its collider is off, so it takes no
            // touches.
            bcContinue.enabled = false;
        }

    }

    void Start () {

        if (GameinfoScript.bAdViewIm) {
            iMobile.hideIMobileAdView(GameinfoScript.adViewAndroidImId);
        }

        gcPPMng.setPPGimmickClear(9, false, 3);
    }

    // セーブデータを消して最初から(Startボタン、セーブ有り)
    void chkInitSaveData () {
        // Deletes every PlayerPrefs key, not only this game's progress, before starting again from
        // Room1.
        PlayerPrefs.DeleteAll ();
        Application.LoadLevel ("Room1");
    }

    // 前回のルームへ(セーブ無しはRoom1)
    void gameSceneMove () {
        // Room number 0 means none was stored, so Room1 is used; otherwise the scene name is built
        // from it, 5 giving "Room5".
        if (gcPPMng.iLastRoomNo == 0) {
            Application.LoadLevel ("Room1");
        } else {
            Application.LoadLevel ("Room" + gcPPMng.iLastRoomNo);
        }
    }

    #endregion

    // Update is called once per frame
    void Update () {

    }

}
