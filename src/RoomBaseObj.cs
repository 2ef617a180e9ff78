/*
 * Caches the game managers for RoomBase from the GameMng on goManager; objStart and objUpdate are
 * empty hooks the room calls from Start and Update.
 */
using UnityEngine;

public class RoomBaseObj : MonoBehaviour{

    public GameObject goManager;
    protected GameMng gcGameMng;
    protected ItemMng gcItemMng;
    protected PPMng gcPPMng;
    protected TalkMng gcTalkMng;
    protected AnimMng gcAnimMng;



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
