/*
 * A draggable puzzle piece. Awake stores the piece's placed position as the correct spot, then
 * moves it to a random x and y and a random quarter-turn rotation. A click turns it a quarter
 * turn, and dragging makes it follow the touch. On release it snaps into place only if it is close
 * enough and upright; it then locks and tells Room5 on goUIRoot. The sprite depth is 104 while
 * held, 103 at rest and 102 once placed.
 */
using UnityEngine;

public class PieceControl : MonoBehaviour {
	
	/// <summary>
	/// Static, so every piece shares one snap distance in world units.
	/// </summary>
	static float fSnapDistance = 0.03f;
	
	public GameObject goUIRoot;
	private BoxCollider bcObj;
	private float fShufleRangeX = 0.5f;
	private float fShufleRangeY = 0.5f;
	
	private UISprite uisObj;
	/// <summary>
	/// Once true, every input handler below ignores the piece.
	/// </summary>
	private bool bClear;
	
	private Vector3 v3CorrectPos;
	
	private float fShufleX;
	private float fShufleY;
	private int iShufleRotateNum;
	
	void Awake () {
		bcObj = gameObject.GetComponent<BoxCollider>();
		uisObj = gameObject.GetComponent<UISprite>();
		v3CorrectPos = transform.position;
		// x and y are each drawn from -0.5 to 0.5, while the original z is kept.
		fShufleX = Random.Range(- fShufleRangeX, fShufleRangeX);
        fShufleY = Random.Range(- fShufleRangeY, fShufleRangeY);
        gameObject.transform.position = new Vector3(fShufleX, fShufleY, v3CorrectPos.z);
        // The integer Random.Range excludes its maximum, so this yields 1 to 4; count 4 gives -360
        // degrees, which is the upright, solvable orientation.
        iShufleRotateNum = Random.Range(1, 5);
		gameObject.transform.rotation = Quaternion.Euler(0, 0, iShufleRotateNum * -90);
	}
	
	void OnDrag (Vector2 delta) {
		if(!bClear){
			uisObj.depth = 104;
			
			Vector2 v2CurrentPos      = UICamera.lastTouchPosition;
            // The Vector2 becomes a Vector3 with z 0 for the conversion; only x and y are used,
            // and the piece keeps its own z.
            Vector2 v2NewPosition = UICamera.currentCamera.ScreenToWorldPoint(v2CurrentPos);
            
	        transform.position = new Vector3(v2NewPosition.x, v2NewPosition.y, transform.position.z);
		}
	}
	void OnClick() {
		if(!bClear){
			uisObj.depth = 103;
			// Cycles 1, 2, 3, 4, 1, keeping the count in the range that chkSnapRange tests for 4.
			if(iShufleRotateNum >= 4){
				iShufleRotateNum = 1;
			}
			else{
				iShufleRotateNum ++;
			}
	    	gameObject.transform.rotation = Quaternion.Euler(0, 0, iShufleRotateNum * -90);
		}
	}
	
	void OnPress(bool isDown){
		if(!bClear){
	    	if(!isDown){
		    	uisObj.depth = 103;
		    	if(chkSnapRange()){
			    	bClear = true;
			    	uisObj.depth = 102;
					gameObject.transform.position = v3CorrectPos;
					gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
					bcObj.enabled = false;
					goUIRoot.GetComponent<Room5>().setPieceCorrect();
				}
		    }
		    else{
		    	uisObj.depth = 104;
		    }
	    }
	}
	
	bool chkSnapRange () {
		// Both parts must hold: a piece 0.02 away with count 3 does not snap, and neither does one
		// that is upright but 0.05 away.
		if(Vector3.Distance(transform.position, v3CorrectPos) < fSnapDistance && iShufleRotateNum == 4){
	    	return true;
	    }
		return false;
	}
}
