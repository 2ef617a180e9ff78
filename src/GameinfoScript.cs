/*
 * Static game-wide settings plus stored progress. The cleared-stage number is saved in PlayerPrefs
 * under clearStage and is capped by iReleaseStageNum on both write and read.
 */
using UnityEngine;

public class GameinfoScript : MonoBehaviour {
    public static int iReleaseStageNum = 10;    // 解禁URLFLAG用
    public static int iClearStageNum = 10;

	public static string gamefeatIphone = "GAMEFEAT_MEDIA_ID";

    private static bool AidFlg;

    private static int clearStage;
    public static int challengeStageNum;

    public static int adViewAndroidImId;
    public static bool bAdViewIm = false;
    public static bool startAnimBlackFlg = true;

    // Use this for initialization
	void Start () {
	
	}

    /* AID無IPA判定用Flg */
    public static void setAidFlg(bool disaAid) {
        AidFlg = disaAid;
    }
    public static bool getAidFlg ()
    {
        return AidFlg;
    }


    public static void setClearStage(int stageNum)
    {
        // Values above iReleaseStageNum are dropped and the stored value stays unchanged; with the
        // default of 10, saving 11 does nothing.
        if (stageNum <= iReleaseStageNum)
        {
            PlayerPrefs.SetInt ("clearStage", stageNum);
        }
        else
        {
            // エラー
        }
    }
    public static int getClearStage()
    {
        // GetInt returns 0 when the key was never saved, so a fresh install reports stage 0.
        int tmpStageInt = PlayerPrefs.GetInt ("clearStage");
        if (tmpStageInt <= iReleaseStageNum)
        {
            return tmpStageInt;
        }

        return iReleaseStageNum;
    }

    /* PlayerPorefsはまとめて保存されるのでタイミング注意 */
    public static void setAllPlayerPrefs()
    {
    }
}
