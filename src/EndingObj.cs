/*
 * Base for Ending that holds the manager references and every scene object the ending uses.
 * objAwake takes GameMng from goManager and the other managers from GameMng's fields, then reads
 * the clear state from PPMng. It instantiates one of three prefab sets from Resources: state 2
 * loads from the Normal folder, state 3 from Happy, and any other value from Bad. Each object is
 * parented under gcGameMng.goView1, reset to unit local scale, and most are hidden. Ending calls
 * objAwake from its own Awake, so every field is set before Ending.Start reads it.
 */
using UnityEngine;

public class EndingObj : MonoBehaviour {
	
	/// <summary>
	/// Must be assigned in the Inspector; objAwake dereferences it first and throws if it is
	/// missing.
	/// </summary>
	public GameObject goManager;
    protected GameMng gcGameMng;
    protected ItemMng gcItemMng;
    protected PPMng gcPPMng;
    protected TalkMng gcTalkMng;
    protected AnimMng gcAnimMng;
    
    /// <summary>
    /// Set once in objAwake and never changed here; 2, 3 and every other value select the three
    /// prefab sets.
    /// </summary>
    protected int iCollectionClearState;
    
    /// <summary>
    /// The HideInInspector public fields below are filled at runtime by objAwake or by Ending, not
    /// in the Inspector.
    /// </summary>
    [HideInInspector] public GameObject goBg;
    protected GameObject goText;
    protected GameObject goDark;
    [HideInInspector] public GameObject goRank;
    [HideInInspector] public BoxCollider bcRank;

	/// <summary>
	/// Only the state-2 branch assigns these; in other states they stay null.
	/// </summary>
	[HideInInspector] public GameObject goImgCake;
	[HideInInspector] public TweenAlpha twaImgCake;
	
	/// <summary>
	/// The white image, last ending image and Man fields below are only assigned in the state-3
	/// branch.
	/// </summary>
	[HideInInspector] public GameObject goImgWhite;
	[HideInInspector] public UISprite uisImgWhite;
	[HideInInspector] public TweenAlpha twaImgWhite;
	
	[HideInInspector] public GameObject goImgLastEnding;
	[HideInInspector] public TweenAlpha twaImgLastEnding;
	
	[HideInInspector] public GameObject goMan;
	[HideInInspector] public GameObject goManBg;
	[HideInInspector] public GameObject goManBody;
	[HideInInspector] public GameObject goManMask;
	[HideInInspector] public TweenAlpha twaManMask;
	[HideInInspector] public GameObject goManFace;
	[HideInInspector] public UISprite uisManFace;

    /// <summary>
    /// goSoundBgm is assigned later by Ending's coroutine, and goSoundThema only in state 3.
    /// </summary>
    [HideInInspector] public GameObject goSoundBgm;
    [HideInInspector] public GameObject goSoundKouka;
    [HideInInspector] public GameObject goSoundThema;
    
    /// <summary>
    /// The order matters: gcPPMng must be set before the clear state is read, and the state must be
    /// known before any prefab is chosen.
    /// </summary>
    protected void objAwake () {
        gcGameMng = goManager.GetComponent<GameMng>();
        gcItemMng = gcGameMng.gcItemMng;
        gcPPMng = gcGameMng.gcPPMng;
        gcTalkMng = gcGameMng.gcTalkMng;
        gcAnimMng = gcGameMng.gcAnimMng;
        
        iCollectionClearState = gcPPMng.getCollectionClearState();
        
        if(iCollectionClearState == 2){
        	goBg = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/ImgBgNormal")) as GameObject;
        	goText = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/ImgTextNormal")) as GameObject;
        	goDark = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/ImgDarkNormal")) as GameObject;
        	goRank = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/ImgRankNormal")) as GameObject;
        	goSoundKouka = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/SoundNormalKouka")) as GameObject;
        	
        	goImgCake = Instantiate(Resources.Load("Prefabs/Game/Ending/Normal/ImgCake")) as GameObject;
        	// The cake image and its alpha tween both start off, so the tween does not play while
        	// the image is hidden.
        	twaImgCake = goImgCake.GetComponent<TweenAlpha>();
        	goImgCake.SetActive(false);
        	twaImgCake.enabled = false;
        	// Setting transform.parent keeps the world scale, so the local scale is reset to 1
        	// afterward so the prefab shows at its own size inside goView1.
        	goImgCake.transform.parent = gcGameMng.goView1.transform;
        	goImgCake.transform.localScale = new Vector3(1, 1, 1);
        }
        else if(iCollectionClearState == 3){
        	goBg = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/ImgBgHappy")) as GameObject;
        	goText = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/ImgTextHappy")) as GameObject;
        	goDark = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/ImgDarkHappy")) as GameObject;
        	goRank = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/ImgRankHappy")) as GameObject;
        	goSoundKouka = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/SoundHappyKouka")) as GameObject;
        	goSoundThema = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/SoundThemaBgm")) as GameObject;
        	
        	goMan = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/Man")) as GameObject;
        	goMan.transform.parent = gcGameMng.goView1.transform;
        	goMan.transform.localScale = new Vector3(1, 1, 1);
        	// Man is deactivated before its children are looked up; Transform lookup by name still
        	// finds inactive children, but a missing name makes .gameObject throw.
        	goMan.SetActive(false);
        	goManBg = goMan.transform.FindChild("ImgBg").gameObject;
        	goManBody = goMan.transform.FindChild("ImgBody").gameObject;
        	goManFace = goMan.transform.FindChild("ImgFace").gameObject;
        	uisManFace = goManFace.GetComponent<UISprite>();
        	goManMask = goMan.transform.FindChild("ImgMask").gameObject;
        	twaManMask = goManMask.GetComponent<TweenAlpha>();
        	
        	// Unlike the other images, goImgWhite is not set inactive here and keeps the prefab's
        	// own active state until setTalkEndEffect activates it.
        	goImgWhite = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/ImgWhite")) as GameObject;
        	goImgWhite.transform.parent = gcGameMng.goView1.transform;
        	goImgWhite.transform.localScale = new Vector3(1, 1, 1);
        	twaImgWhite = goImgWhite.GetComponent<TweenAlpha>();
        	uisImgWhite = goImgWhite.GetComponent<UISprite>();
        	
        	goImgLastEnding = Instantiate(Resources.Load("Prefabs/Game/Ending/Happy/ImgLastEnding")) as GameObject;
        	goImgLastEnding.transform.parent = gcGameMng.goView1.transform;
        	goImgLastEnding.transform.localScale = new Vector3(1, 1, 1);
        	twaImgLastEnding = goImgLastEnding.GetComponent<TweenAlpha>();
        }
        else{
        	goBg = Instantiate(Resources.Load("Prefabs/Game/Ending/Bad/ImgBgBad")) as GameObject;
        	goText = Instantiate(Resources.Load("Prefabs/Game/Ending/Bad/ImgTextBad")) as GameObject;
        	goDark = Instantiate(Resources.Load("Prefabs/Game/Ending/Bad/ImgDarkBad")) as GameObject;
        	goRank = Instantiate(Resources.Load("Prefabs/Game/Ending/Bad/ImgRankBad")) as GameObject;
        	goSoundKouka = Instantiate(Resources.Load("Prefabs/Game/Ending/Bad/SoundBadKouka")) as GameObject;
        }
    	bcRank = goRank.GetComponent<BoxCollider>();
    	
        // The shared setup below covers only the objects that every branch creates.
        goBg.transform.parent = gcGameMng.goView1.transform;
        goBg.transform.localScale = new Vector3(1, 1, 1);
        
        goText.SetActive(false);
        goText.transform.parent = gcGameMng.goView1.transform;
        goText.transform.localScale = new Vector3(1, 1, 1);
        goDark.SetActive(false);
        goDark.transform.parent = gcGameMng.goView1.transform;
        goDark.transform.localScale = new Vector3(1, 1, 1);

        goRank.SetActive(false);
        goRank.transform.parent = gcGameMng.goView1.transform;
        goRank.transform.localScale = new Vector3(1, 1, 1);
        // The rank image stays hidden with its collider off, so it takes no input until it is
        // enabled.
        bcRank.enabled = false;
        
        goText.SetActive(false);
        
        // Turned on as the last setup step, after every ending object is built and parented.
        gcGameMng.goBlackStart.SetActive(true);
    }
    /// <summary>
    /// Empty hooks that Ending calls from Start and Update.
    /// </summary>
    protected void objStart () {
    }
    protected void objUpdate () {
    }
    
}
