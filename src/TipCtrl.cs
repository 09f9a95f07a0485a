/*
 * Freezes game time while the tip is shown. Clicking the tip hides it, restores normal time and
 * raises the static Tip_Start flag. It then passes a clip, chosen by the saved "scene" value, to
 * Sg.Instance.Play_InGame.
 */
using UnityEngine;

public class TipCtrl : MonoBehaviour {
	public Transform Tip;
	public static bool Tip_Start;
	// Use this for initialization
	void Awake () {
		Time.timeScale=0;
		Tip_Start=false;
	}
	void OnMouseDown()
	{
		Tip.gameObject.SetActive(false);
		Time.timeScale=1;
		Tip_Start=true;
		if (PlayerPrefs.GetInt ("scene")==1){
			Sg.Instance.Play_InGame(M_BtController.Instance.AS2);
		}
		else if (PlayerPrefs.GetInt ("scene")==2){
			Sg.Instance.Play_InGame(Bt_BtController.Instance.AS_Back);
		}
	}
}
