/*
 * Turns an NGUI click on this object into a SendMessage of functionName to goTarget, which falls
 * back to the Manager object when bManager is set and otherwise to the UI root.
 */
using UnityEngine;

public class GameBtnMng : MonoBehaviour {
	public bool bManager;
	public GameObject goTarget;
	public string functionName;
	public int intArgument;
	public string strArgument;
	
	GameObject goUIRoot;
	
	
	void Awake()
	{
		goUIRoot = GameObject.Find ("UI Root (2D)").gameObject;
	}
	
	//UIButtonの設定でAcceptedObjectが右クリック。プレハブに設定をコピーすればＯＫ
	void OnClick () {
		
		//関数名が空ならreturn;
		if( functionName == string.Empty )
		{
			return;
		}
		
		//player、manager接与判定
		if( bManager == true && goTarget == null)
		{
			// The found object is kept in goTarget, so later clicks skip the search.
			goTarget = GameObject.Find ("Manager").gameObject;
			
		}else
		{
			//ターゲット指定がない場合はuiRoot
			if ( goTarget == null)
			{
				goTarget = goUIRoot;
				
			}
				
		}
		
		//引数chk
		if ( intArgument != 0 && strArgument != string.Empty)
		{
			//配線に入れた全ての型にキャストできる、書くかのキャスト不要なobjct型の
			//配線に全部詰めて使用。
			string[] strArray ;
			string strIntArgument ;
			
			strIntArgument = intArgument.ToString ();
			
			// With both arguments set, the receiver gets one string array with the int text first:
			// 3 and "A" send {"3","A"}.
			strArray = new string[]{strIntArgument,strArgument};
			
			goTarget.SendMessage (functionName,strArray);
				
		}else if( intArgument != 0)
		{
			goTarget.SendMessage(functionName , intArgument);
			
		}else if ( strArgument != string.Empty)
		{
			goTarget.SendMessage(functionName , strArgument);
			
		}else
		{
			goTarget.SendMessage (functionName);
		}
		
	}
	
}
