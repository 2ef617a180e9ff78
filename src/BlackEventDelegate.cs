/*
 * Destroys GameMng's goBlackStart once a fade ends: Awake registers onFinishTweenAlpha as the
 * finish callback of the TweenAlpha on this same object.
 */
using UnityEngine;

public class BlackEventDelegate : MonoBehaviour {
    private GameObject goManager;

    private GameMng gcGameMng;
    private ItemMng gcItemMng;
    private PPMng gcPPMng;
    private TalkMng gcTalkMng;
    private TweenAlpha twaObj;

    void Awake ()
    {
        twaObj = gameObject.GetComponent<TweenAlpha>();

        goManager = GameObject.Find("Manager").gameObject;
        gcGameMng = goManager.GetComponent<GameMng>();
        gcItemMng = goManager.GetComponent<ItemMng>();
        gcPPMng = goManager.GetComponent<PPMng>();
        gcTalkMng = goManager.GetComponent<TalkMng>();
        // Set replaces any earlier finish callbacks rather than adding to them.
        EventDelegate.Set(twaObj.onFinished, this.onFinishTweenAlpha);
    }

    public void onFinishTweenAlpha()
    {
        Destroy(gcGameMng.goBlackStart);
    }
}
