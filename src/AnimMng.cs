/*
 * Runs the follow-up steps when animations end: enabling the manager's bcIdolTalk, passing a
 * Battery argument on to the talk manager, telling Room5 a swing finished, or loading the Ending
 * scene. Scene objects are found in Awake, and the sibling managers are read from GameMng in
 * Start.
 */
using UnityEngine;

public class AnimMng : MonoBehaviour {
    private GameObject goManager;
    private GameObject goUIRoot;

    private GameMng gcGameMng;
    private ItemMng gcItemMng;
    private PPMng gcPPMng;
    private TalkMng gcTalkMng;

	void Awake () {
        goManager = GameObject.Find("Manager").gameObject;
        goUIRoot = GameObject.Find("UI Root (2D)").gameObject;

        gcGameMng = goManager.GetComponent<GameMng>();
    }
    void Start() {
        gcItemMng = gcGameMng.gcItemMng;
        gcPPMng = gcGameMng.gcPPMng;
        gcTalkMng = gcGameMng.gcTalkMng;
    }	
	void Update () {
	
	}

    /*
     * AnimID別Anim開閉後の処理
     */
    void setAnimManholeOpenEnd() {
        goManager.GetComponent<GameMng>().bcIdolTalk.enabled = true;
    }

    void setAnimIdolReturnEnd(string strArgument = "")
    {
        // Only the argument Battery is forwarded, and any other string, including the empty
        // default, does nothing.
        switch (strArgument)
        {
            case "Battery":
                gcTalkMng.setAnimIdolEndCtrl(strArgument);
                break;
            default:
                break;
        }
    }

    void setAnimIdolLeaveEnd() {
    }

    void setRoom5StandSwingEnd() {
        goUIRoot.GetComponent<Room5>().setZmSwingEnd();
    }

    void animEndingSceneMove() {
        Application.LoadLevel("Ending");
    }
}
