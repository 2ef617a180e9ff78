/*
 * Shows an interstitial ad once on load, then quits the app whenever Home, Escape or Menu is held
 * or the app is paused.
 */
using UnityEngine;

public class AndroidBackBtn : MonoBehaviour
{
	private AdfurikunUtility		au;
	private GameObject				goAdfurikun;
	
	// Use this for initialization
	void Awake ()
	{
		// アフリクンオブジェクトの取得
		goAdfurikun	= GameObject.Find("AdfurikunUtility");
		
		// コンポーネントの取得.
		au	= (AdfurikunUtility)goAdfurikun.GetComponent("AdfurikunUtility");
		// インターステキシャル広告の表示.
		au.showIntersAd(goAdfurikun, 0);
	}
	
	void Update ()
	{
		if (Input.GetKey (KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
		{
			Application.Quit ();
			return;
		}
	}
	
	void OnApplicationPause (bool pause)
	{
		if (pause)
		{
			Application.Quit ();
		}
	}
	
	void OnApplicationQuit()
	{
		Application.Quit();
	}
}
