using UnityEngine;

/// <summary>
/// Open stage button of the stage select. A click hands its stage number to the hint screen.
/// </summary>
public class BtnRoomMoveController : MonoBehaviour {
    public int stageNum;

    void OnClick () {
        GameinfoScript.challengeStageNum = stageNum;
        Application.LoadLevel ("HintScene");
    }
}
