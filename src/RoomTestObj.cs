/*
 * Caches the game managers for RoomTest from the GameMng on goManager; objStart and objUpdate are
 * empty hooks called from the room's Start and Update.
 */
using UnityEngine;

public class RoomTestObj : MonoBehaviour{

    public GameObject goManager;
    protected GameMng gcGameMng;
    protected ItemMng gcItemMng;
    protected PPMng gcPPMng;
    protected TalkMng gcTalkMng;
    protected AnimMng gcAnimMng;

    protected GameObject goImg1;
    protected TweenAlpha twaImg1;
    protected GameObject goImg2;
    protected TweenAlpha twaImg2;

    #region OnClick

    protected void objAwake () {
        gcGameMng = this.goManager.GetComponent<GameMng>();
        gcItemMng = gcGameMng.gcItemMng;
        gcPPMng = gcGameMng.gcPPMng;
        gcTalkMng = gcGameMng.gcTalkMng;
        gcAnimMng = gcGameMng.gcAnimMng;
 
    }

    protected void objStart () {

    }

    protected void objUpdate(){
    }

    #endregion
}
