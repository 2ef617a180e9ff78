/*
 * Test room with three views, registered as room 3, on top of the managers RoomTestObj caches.
 * Start restores the saved view, defaulting to view 2, and setMainView wires wrap-around view
 * buttons. Closing certain zooms chains straight into another: a quiz panel, after an error or
 * not, reopens the door exit zoom.
 */
using UnityEngine;

public class RoomTest : RoomTestObj {
    private Vector3 acceleration;
    private string[] arrTalk;

    #region OnClick

    void Awake () {
        objAwake();
    }

	// Use this for initialization
	void Start () {

        objStart();
        // Stored so the top screen reloads this scene as "Room3".
        gcPPMng.iLastRoomNo = 3;
        //iLastViewNo チェック
        if(gcPPMng.iLastViewNo != 1 && gcPPMng.iLastViewNo != 2 && gcPPMng.iLastViewNo != 3){ //1 or 2 or 3以外は2
            gcPPMng.iLastViewNo = 2;
        }

        setMainView(gcPPMng.iLastViewNo);
    }

    // Update is called once per frame
    void Update () {
        objUpdate();

    }

    public void setDoorClearGbm () {
    }

    #endregion

    #region Next or Befor Button

    /// <summary>
    /// With iMaxViewNum 3 and view 2, left gets 1 and right gets 3; from view 3 right wraps to 1
    /// and from view 1 left wraps to 3.
    /// </summary>
    private void setMainView(int iViewNo = 0) {
        gcPPMng.iLastViewNo = iViewNo;
        gcGameMng.setCheckSceneViewNo();
        AudioManager.instance.playSE("commonClick");
        gcGameMng.setSceneDefaultView(gcPPMng.iLastViewNo);

        //ボタン挙動を設定
        switch (gcPPMng.iLastViewNo) {
            case 1:
                break;

            case 2:
                break;

            default:
                break;
        }

        if (gcPPMng.iLastViewNo - 1 < 1) {
            gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setMainView", gcGameMng.iMaxViewNum);             //Left
        }
        else {
            gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setMainView", gcPPMng.iLastViewNo - 1);             //Left
        }
        if (gcGameMng.iMaxViewNum < gcPPMng.iLastViewNo + 1) {
            gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setMainView", 1);      //Right
        }
        else {
            gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setMainView", gcPPMng.iLastViewNo + 1);      //Right
        }
        gcPPMng.setLastViewData();

    }

    #endregion

    #region Items

    private bool bChkItemName(string strItemName){
        if (strItemName == string.Empty) {
            return false;
        }
        else {
            return true;
        }
    }

    private void setAllItemChoiceOff(){
        gcItemMng.setOffItemIconChoiceOtherBg(0);        //アイテム選択の背景をOFF
        gcItemMng.setItemIconChoiceInit();               //アイテム選択状態を初期化
        gcItemMng.ctrlZmItemOut(new string[] { "0", "all" });
    }

    /// <summary>
    /// ItemMng must accept the pickup before the selection is cleared.
    /// </summary>
    private void getItem(string strItemName){
        if(!bChkItemName(strItemName)){
            return;
        }

        if(gcItemMng.getItemCommon(strItemName)){
            setAllItemChoiceOff();
            switch(strItemName){
                case "":
                    break;

                default:
                    break;
            }

        }
    }

    #endregion

    #region Refresh ZoomIn/ZoomOut

    /// <summary>
    /// The previous zoom is hidden first, so switching zooms without closing leaves only the new
    /// one visible.
    /// </summary>
    private void ctrlZmIn(string strZmName){
        setZmInactive();                         //一旦ズーム要素を非表示にする
        gcGameMng.strSaveZmName = strZmName;     //ズーム名を保存
        AudioManager.instance.playSE("commonClick");
        gcGameMng.goZm.gameObject.SetActive(true);
        gcGameMng.bZm = true;
        gcGameMng.setFooterBtnZmIn(strZmName);

        switch(strZmName){
            case "":
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Resets the zoom state first and then, for quiz names, calls ctrlZmIn, which sets bZm and the
    /// saved name again and plays a second click.
    /// </summary>
    private void ctrlZmOut(string strZmName = ""){
        setZmInactive();                         //一旦ズーム要素を非表示にする
        gcGameMng.strSaveZmName = string.Empty;  //ズーム名を保存
        AudioManager.instance.playSE("commonClick");
        gcGameMng.bZm = false;
        gcGameMng.setFooterBtnZmOut();

        switch(strZmName){
            // After an error the idol's talk is ended with 2 before the door exit zoom opens.
            case "QuizPanelError":
                gcTalkMng.setIdolFullBodyTalkEnd(2);
                ctrlZmIn("DoorExit");
                break;

            case "QuizPanel":
                ctrlZmIn("DoorExit");
                break;

            default:
                break;
        }

    }



    /// <summary>
    /// Only goZm itself is hidden, since no zoom children are cached for this room.
    /// </summary>
    private void setZmInactive(){
  
        gcGameMng.goZm.gameObject.SetActive(false);
    }

    #endregion

    #region Room gimmick

    #endregion

    #region Talk

    #endregion

}
