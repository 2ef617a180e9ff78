/*
 * Base for EndingPre. objAwake fills the manager references, sets bEndingPreCollection, hides the
 * item icon, and takes goView1's Animator and its Ring child. objStart destroys the ring when
 * iTiaraGet is 0 or iRingGet is 1, so it remains only when iTiaraGet is nonzero and iRingGet is
 * not 1.
 */
using UnityEngine;

public class EndingPreObj : MonoBehaviour {
	
	public GameObject goManager;
    protected GameMng gcGameMng;
    protected ItemMng gcItemMng;
    protected PPMng gcPPMng;
    protected TalkMng gcTalkMng;
    protected AnimMng gcAnimMng;

    [HideInInspector] public Animator animView1;
    protected GameObject goRing;
    
    protected void objAwake () {
        gcGameMng = goManager.GetComponent<GameMng>();
        gcItemMng = gcGameMng.gcItemMng;
        gcPPMng = gcGameMng.gcPPMng;
        gcTalkMng = gcGameMng.gcTalkMng;
        gcAnimMng = gcGameMng.gcAnimMng;
        gcGameMng.bEndingPreCollection = true;
        gcGameMng.goItemIcon.SetActive(false);
        animView1 = gcGameMng.goView1.GetComponent<Animator>();
        // If goView1 has no child named Ring, the lookup returns null and .gameObject throws.
        goRing = gcGameMng.goView1.transform.FindChild("Ring").gameObject;
    }
    protected void objStart () {
    	if(gcPPMng.iTiaraGet == 0 || gcPPMng.iRingGet == 1){
    		Destroy(goRing);
		}
    }
    protected void objUpdate () {
    }
}
