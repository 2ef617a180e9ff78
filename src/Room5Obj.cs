/*
 * Holds the scene objects and manager references for room 5 and sets them from the saved progress.
 * objAwake must run first: it gets GameMng from goManager, takes the other managers from it and
 * finds each child object by name, so a renamed child fails there. objStart then changes the
 * tiara, stand button and puzzle visuals according to two saved progress flags.
 */
using UnityEngine;

public class Room5Obj : MonoBehaviour{

    public GameObject goManager;
    protected GameMng gcGameMng;
    protected ItemMng gcItemMng;
    protected PPMng gcPPMng;
    protected TalkMng gcTalkMng;
    protected AnimMng gcAnimMng;
    /// <summary>
    /// Counts pieces placed correctly; Room5 compares it with iPieceNum to detect completion.
    /// </summary>
    [HideInInspector]
    public int iCorrectPieceNum;
    /// <summary>
    /// Number of pieces needed to finish the stand puzzle.
    /// </summary>
    protected int iPieceNum = 25;


    [HideInInspector]
    public GameObject goImgMemories;
    protected GameObject goView1Bg;
    protected Animator animView1Bg;
    protected GameObject goTiara;
    protected TweenAlpha twaTiara;
    [HideInInspector]
    public GameObject goStandBtn;
    protected GameObject goImgDark1;
    protected GameObject goZmStand;
    protected TweenPosition twpZmStand;
    protected GameObject goZmStandPuzzlePiece;
    protected GameObject goImgZmStandCorrect;

    #region OnClick

    protected void objAwake () {
        gcGameMng = this.goManager.GetComponent<GameMng>();
        gcItemMng = gcGameMng.gcItemMng;
        gcPPMng = gcGameMng.gcPPMng;
        gcTalkMng = gcGameMng.gcTalkMng;
        gcAnimMng = gcGameMng.gcAnimMng;

        // Transform.FindChild returns null for a missing name, so reading .gameObject here throws
        // rather than leaving the field null.
        goImgMemories = gcGameMng.goPanel.transform.FindChild("ImgMemories").gameObject;

        goView1Bg = gcGameMng.goView1.transform.FindChild("ImgBg").gameObject;
        goTiara = gcGameMng.goView1.transform.FindChild("Tiara").gameObject;

        goStandBtn = gcGameMng.goView1.transform.FindChild("StandBtn").gameObject;

        goImgDark1 = gcGameMng.goZm.transform.FindChild("ImgDark1").gameObject;

        goZmStand = gcGameMng.goZm.transform.FindChild("ZmStand").gameObject;

        goZmStandPuzzlePiece = goZmStand.transform.FindChild("PuzzlePiece").gameObject;
        goImgZmStandCorrect = goZmStand.transform.FindChild("ImgCorrect").gameObject;


        animView1Bg = goView1Bg.GetComponent<Animator>();
        twaTiara = goTiara.GetComponent<TweenAlpha>();

        twpZmStand = goZmStand.GetComponent<TweenPosition>();

        //進行暗転画像
        gcGameMng.goBlackStart.SetActive(true);
    }

    protected void objStart () {
        // A solved puzzle shows the correct image and the tiara without running its fade tween.
        if (gcPPMng.iGimmickClear5_1 == 1) {
            goZmStandPuzzlePiece.SetActive(false);
            goImgZmStandCorrect.SetActive(true);
            twaTiara.enabled = false;
            goTiara.SetActive(true);
            goStandBtn.SetActive(false);
        }

        // Runs after the puzzle check and overrides it: with both flags at 1 the tiara is hidden
        // and the stand button shown again.
        if (gcPPMng.iTiaraGet == 1) {
            goTiara.SetActive(false);
            goStandBtn.SetActive(true);
        }
    }

    protected void objUpdate(){
    }

    #endregion
}
