/*
 * Builds the stage-select grid at start and shows one page arrow at a time. Awake reads the clear
 * count before Start uses it, and Start instantiates an open or closed button for each numbered
 * room from loaded prefabs, places it in a three-column grid under the page's container and labels
 * and numbers only the open ones. Update picks the left or right arrow from the scroll panel's x
 * position each frame.
 */
using UnityEngine;

public class RoomSelectSceneController : MonoBehaviour {
    public GameObject ScrolItemGrid1;
    public GameObject ScrolItemGrid2;
    public GameObject goScrolPanel;

    public GameObject goRight;
    public GameObject goLeft;

    private int tmpClearStageNum;
    /// <summary>
    /// Pages are filled as 1 and 2; other page numbers would be created without a parent grid.
    /// </summary>
    private int roomSelectScrolPageNum = 2;
    private int pageViewRoomNum = 15;

    void Awake () {
        tmpClearStageNum = GameinfoScript.getClearStage ();
    }

    void Update() {

        // At x -450 or less the second page is showing, so only the arrow back is active; anywhere
        // to the right only the forward arrow is active.
        if (goScrolPanel.transform.localPosition.x <= -450) {
            goLeft.gameObject.SetActive (true);
            goRight.gameObject.SetActive (false);
        } else {
            goRight.gameObject.SetActive (true);
            goLeft.gameObject.SetActive (false);
        }
        
    }

    // Use this for initialization
    void Start () {
        

        int roomNum = 0;
        int offsetRoomNum = 0;
        bool isOpen = false;

        // Both prefabs are loaded once and reused for every button.
        GameObject goOpenBtn = (GameObject)Resources.Load ("Prefabs/RoomSelectScene/OpenButton", typeof(GameObject));
        GameObject goCloseBtn = (GameObject)Resources.Load ("Prefabs/RoomSelectScene/CloseButton", typeof(GameObject));
        for(int i = 1;i <= roomSelectScrolPageNum; i++){

            if (i >= 2) {
                // Page 2 numbering continues from page 1, so slotNum on page 2 is stage slotNum + 15.
                offsetRoomNum = (i - 1) * pageViewRoomNum;
            }

            for (int slotNum = 1; slotNum <= pageViewRoomNum; slotNum++) {
                roomNum = slotNum + offsetRoomNum;

                // Page 1 gives rooms 1-15 and page 2 gives 16-30, so with this limit only slots
                // 1-10 of page 1 get a button.
                if (roomNum <= 10) {

                    //ClearStageNumに応じて表示ボタンを変更
                    GameObject goStageBtn;
                    // A room opens when it is released and at most one past the cleared count:
                    // with 3 cleared and 10 released, rooms 1-4 open.
                    if (roomNum <= GameinfoScript.iReleaseStageNum && roomNum <= tmpClearStageNum + 1) {
                        isOpen = true;
                        // Spawned at this object's position and rotation; the parent and local
                        // position set below move it into the grid.
                        goStageBtn = (GameObject)Object.Instantiate (goOpenBtn, base.transform.position,
                     base.transform.rotation);
                    } else {
                        isOpen = false;
                        goStageBtn = (GameObject)Object.Instantiate (goCloseBtn, base.transform.position,
                     base.transform.rotation);
                    }
                    

                    switch(i){
                        case 1:
                            goStageBtn.transform.parent = ScrolItemGrid1.transform;
                            break;
                        case 2:
                            goStageBtn.transform.parent = ScrolItemGrid2.transform;
                            break;
                        default:
                            break;
                    }


                    // Slots fill three per row at x 0, 180 and 360, dropping 120 per row: slot 5
                    // is at (180, -120) and slot 13 at (0, -480).
                    switch(slotNum){
                        case 1:
                            goStageBtn.transform.localPosition = new Vector3(0,0,-500);
                            break;
                        case 2:
                            goStageBtn.transform.localPosition = new Vector3(180,0,-500);
                            break;
                        case 3:
                            goStageBtn.transform.localPosition = new Vector3(360,0,-500);
                            break;
                        case 4:
                            goStageBtn.transform.localPosition = new Vector3(0,-120,-500);
                            break;
                        case 5:
                            goStageBtn.transform.localPosition = new Vector3(180,-120,-500);
                            break;
                        case 6:
                            goStageBtn.transform.localPosition = new Vector3(360,-120,-500);
                            break;
                        case 7:
                            goStageBtn.transform.localPosition = new Vector3(0,-240,-500);
                            break;
                        case 8:
                            goStageBtn.transform.localPosition = new Vector3(180,-240,-500);
                            break;
                        case 9:
                            goStageBtn.transform.localPosition = new Vector3(360,-240,-500);
                            break;
                        case 10:
                            goStageBtn.transform.localPosition = new Vector3(0,-360,-500);
                            break;
                        case 11:
                            goStageBtn.transform.localPosition = new Vector3(180,-360,-500);
                            break;
                        case 12:
                            goStageBtn.transform.localPosition = new Vector3(360,-360,-500);
                            break;
                        case 13:
                            goStageBtn.transform.localPosition = new Vector3(0,-480,-500);
                            break;
                        case 14:
                            goStageBtn.transform.localPosition = new Vector3(180,-480,-500);
                            break;
                        case 15:
                            goStageBtn.transform.localPosition = new Vector3(360,-480,-500);
                            break;
                        default:
                            break;
                    }
                    // Assigning transform.parent keeps the world transform, so the local scale is
                    // reset to 1 afterwards.
                    goStageBtn.transform.localScale = new Vector3(1,1,1);

                    // Only open buttons get a number sprite and a stage; closed ones keep the
                    // prefab's default.
                    if (isOpen) {
                        GameObject goNumBase = goStageBtn.transform.FindChild ("RoomNum").gameObject;
                        UISprite uisNum = (UISprite)goNumBase.GetComponent ("UISprite");
                    
                        // The "00" format gives "icon_stageselect_07" for room 7.
                        uisNum.spriteName = "icon_stageselect_" + roomNum.ToString("00");
                        BtnRoomMoveController BtnRoomMoveControllerInstance = goStageBtn.GetComponent<BtnRoomMoveController> ();
                        BtnRoomMoveControllerInstance.stageNum = roomNum;
                    }

                }
            }
        }
	}
}
