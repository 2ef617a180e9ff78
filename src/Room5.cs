/*
 * Drives room 5, with view switching, item pickup, the zoomed stand and its 25-piece puzzle, on
 * top of the objects Room5Obj looks up. Awake must run objAwake before Start uses the cached
 * managers; Start restores the saved view, shows the title effect on the first visit only and
 * keeps the room-change button hidden. The puzzle counts correct pieces in setPieceCorrect and,
 * once all are placed, plays the stand tween; setZmSwingEnd then closes the zoom, reveals the
 * tiara and starts a balloon talk.
 */
using UnityEngine;

public class Room5 : Room5Obj {
    private string[] arrTalk;

    #region OnClick

    void Awake () {
        objAwake();
    }

	// Use this for initialization
	void Start () {

        objStart();
        // Stored so the top screen's continue path can reload this room by number.
        gcPPMng.iLastRoomNo = 5;
        //iLastViewNo チェック
        if(gcPPMng.iLastViewNo != 1 && gcPPMng.iLastViewNo != 2){ //1 or 2以外は1
            gcPPMng.iLastViewNo = 1;                            //3は使用しない
        }

        setMainView(gcPPMng.iLastViewNo);

        //ゲームスタートチェック
        if(gcPPMng.iLateRoom5 == 0){  //チェック
            gcPPMng.setPPEtcData("iLateRoom5", 1);
            gcGameMng.goTitleEffect.SetActive(true);
            gcGameMng.goNoCollision.gameObject.SetActive(true);
            gcGameMng.setFooterBtnActive(false);
        }

        gcGameMng.setFooterRoomChangeBtnNonActive();  //ルームチェンジ非表示
        // Runs after setMainView, so the click sound that setMainView plays also falls under this
        // stop call.
        AudioManager.instance.stopSound();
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
    /// Stores the view, lets GameMng apply it, then hands the left and right buttons the method
    /// name setMainView with a target view that wraps around. With iMaxViewNum 2 and view 1, left
    /// gets 2 (since 0 is below 1) and right gets 2; from view 2 right wraps to 1.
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
        // Called last so the saved view number is the one already stored at the top of this
        // method.
        gcPPMng.setLastViewData();

    }

    #endregion

    #region Items

    /// <summary>
    /// Only the empty string is rejected; null is not equal to string.Empty and returns true.
    /// </summary>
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
        // Passes "0" and "all" as the argument array to ItemMng's item zoom close.
        gcItemMng.ctrlZmItemOut(new string[] { "0", "all" });
    }

    /// <summary>
    /// Selection is cleared only when ItemMng reports that getItemCommon succeeded; the switch
    /// after it has no room-specific case yet.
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
    /// Hides every zoom element before showing the requested one, so only one zoom group is ever
    /// active after this call.
    /// </summary>
    private void ctrlZmIn(string strZmName){
        setZmInactive();                         //一旦ズーム要素を非表示にする
        gcGameMng.strSaveZmName = strZmName;     //ズーム名を保存
        AudioManager.instance.playSE("commonClick");
        gcGameMng.goZm.gameObject.SetActive(true);
        gcGameMng.bZm = true;
        gcGameMng.setFooterBtnZmIn(strZmName);

        switch (strZmName) {
            // "Stand" shows the dark overlay and the stand close-up together; other names open
            // goZm with nothing extra inside.
            case "Stand":
            goImgDark1.SetActive(true);
            goZmStand.SetActive(true);
                break;

            default:
            break;
        }
    }

    /// <summary>
    /// Clears the saved zoom name and hides all zoom objects whatever name is passed.
    /// </summary>
    private void ctrlZmOut(string strZmName = ""){
        setZmInactive();                         //一旦ズーム要素を非表示にする
        gcGameMng.strSaveZmName = string.Empty;  //ズーム名を保存
        AudioManager.instance.playSE("commonClick");
        gcGameMng.bZm = false;
        gcGameMng.setFooterBtnZmOut();
        // Repeated here because zooming out would otherwise leave the room-change button in
        // whatever state setFooterBtnZmOut sets.
        gcGameMng.setFooterRoomChangeBtnNonActive();

    }



    private void setZmInactive(){
        goZmStand.SetActive(false);
        goImgDark1.SetActive(false);
        gcGameMng.goZm.gameObject.SetActive(false);
    }

    #endregion

    #region Room gimmick

    /// <summary>
    /// Checks with == after each increment, so the clear fires exactly once, on the 25th call;
    /// later calls count past iPieceNum and do nothing.
    /// </summary>
    public void setPieceCorrect () {
        iCorrectPieceNum++;
        if (iCorrectPieceNum == iPieceNum) {
            // Saves the clear for this gimmick first, so objStart shows the solved stand on later
            // visits even if the scene is left mid-tween.
            gcPPMng.setPPGimmickClear(1, true, 5);
            goZmStandPuzzlePiece.SetActive(false);
            goImgZmStandCorrect.SetActive(true);
            goStandBtn.SetActive(false);
            twpZmStand.enabled = true;
            // All buttons are turned off while the stand tween plays; setZmSwingEnd is the step
            // that follows it.
            gcGameMng.setAllBtnActive(false);//BG非アクティブ化
        }
    }

    /// <summary>
    /// Closes the zoom, starts the background animation and tiara fade, and shows the tiara before
    /// the talk begins.
    /// </summary>
    public void setZmSwingEnd () {
        ctrlZmOut("all");
        goStandBtn.SetActive(false);
        animView1Bg.enabled = true;
        twaTiara.enabled = true;
        goTiara.SetActive(true);
        // Room and talk identifiers passed to TalkMng; arrTalk is overwritten on each call.
        arrTalk = new string[] {"5", "1"};
        gcTalkMng.setIdolBalloonTalk(arrTalk);
    }

    #endregion

    #region Talk

    #endregion

}
