/*
 * Drives the pre-ending scene on top of EndingPreObj, sending Awake, Start and Update to the base
 * hooks. It also provides item-pickup and zoom helpers that work through ItemMng and GameMng.
 * getItem skips empty names and, when getItemCommon succeeds, clears the item choice and zoomed
 * item. ctrlZmIn and ctrlZmOut toggle goZm, bZm, the saved zoom name and the footer buttons, and
 * play the click sound.
 */
using UnityEngine;

public class EndingPre : EndingPreObj {
	
	void Awake () {
		objAwake();	
	}
	void Start () {
		objStart();
	}
	
	void Update () {
		objUpdate();
	}
	
    public void setDoorClearGbm () {
    }
    
    void setMainView (int iViewNo = 0) {
    }
    
    // アイテム名が無い場合はreturn
    bool bChkItemName (string strItemName) {
        // Only an exact empty string is rejected; null is not equal to string.Empty, so a null
        // name returns true.
        if (strItemName == string.Empty) {
            return false;
        }
        else {
            return true;
        }
    }
    
    void setAllItemChoiceOff () {
        gcItemMng.setOffItemIconChoiceOtherBg(0);
        gcItemMng.setItemIconChoiceInit();
        // The control arguments are passed to ctrlZmItemOut as a two-element string array.
        string[] arrCtrl = new string[2]{"0", "all"};
        gcItemMng.ctrlZmItemOut(arrCtrl);
    }

    void getItem(string strItemName){
        if(bChkItemName(strItemName) == false){
            return;
        }
        if(gcItemMng.getItemCommon(strItemName)){
            setAllItemChoiceOff();
            switch(strItemName){
                // The switch has only a default case, so no item name gets its own action after
                // pickup.
                default :
                    break;
            }
        }
    }
    
    void ctrlZmIn (string strZmName) {
        setZmInactive();
        // The zoom name is saved before goZm is activated; ctrlZmOut clears it back to
        // string.Empty.
        gcGameMng.strSaveZmName = strZmName;
        AudioManager.instance.playSE("commonClick");
        gcGameMng.goZm.gameObject.SetActive(true);
        gcGameMng.bZm = true;
        gcGameMng.setFooterBtnZmIn(strZmName);
        switch (strZmName) {
            default:
                break;
        }
    }
    void ctrlZmOut (string strZmName = "") {
        setZmInactive();
        gcGameMng.strSaveZmName = string.Empty;
        AudioManager.instance.playSE("commonClick");
        gcGameMng.bZm = false;
        gcGameMng.setFooterBtnZmOut();
    }
    
    void setZmInactive () {
        gcGameMng.goZm.gameObject.SetActive(false);
    }
}
