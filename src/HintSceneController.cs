/*
 * Sets up the hint screen for the stage in GameinfoScript.challengeStageNum, or goes back to
 * TopScene when that stage is above the released count. Stages are grouped in blocks of six, each
 * with its own atlas that atlHint is redirected to, and the sprite inside it is picked by the
 * two-digit stage number.
 */
using UnityEngine;

public class HintSceneController : MonoBehaviour {
    public GameObject goHintImg;

    protected UISprite uisHintImg;

    public UIAtlas atlHint;
    public UIAtlas hint1kara6;
    public UIAtlas hint7kara12;
    public UIAtlas hint13kara18;
    public UIAtlas hint19kara24;
    public UIAtlas hint25kara30;

    

    void Start () {

        // Only released stages get a hint; a higher stage number leaves this scene at once.
        if (GameinfoScript.challengeStageNum <= GameinfoScript.iReleaseStageNum) {
            GameinfoScript.startAnimBlackFlg = true;

            uisHintImg = goHintImg.GetComponent<UISprite> ();

            // Blocks are 1-6, 7-12, 13-18, 19-24 and 25-30; for stage 7 atlHint is redirected to
            // hint7kara12. Stages above 30 leave the replacement as it was.
            if (GameinfoScript.challengeStageNum <= 6) {
                atlHint.replacement = hint1kara6;
            } else if (GameinfoScript.challengeStageNum <= 12) {
                atlHint.replacement = hint7kara12;
            } else if (GameinfoScript.challengeStageNum <= 18) {
                atlHint.replacement = hint13kara18;
            } else if (GameinfoScript.challengeStageNum <= 24) {
                atlHint.replacement = hint19kara24;
            } else if (GameinfoScript.challengeStageNum <= 30) {
                atlHint.replacement = hint25kara30;
            }
            // The "00" format pads to two digits, so stage 7 gives "hint_07" and stage 12 gives
            // "hint_12".
            uisHintImg.spriteName = "hint_" + GameinfoScript.challengeStageNum.ToString("00");

        } else {
            Application.LoadLevel ("TopScene");
        }
	}
}
