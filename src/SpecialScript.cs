/*
 * Reads the saved "scene" integer to pick which of two objects is active and which controller's
 * pause handler Escape triggers. Values other than 1 or 2 leave both objects as they were, and
 * Escape then does nothing.
 */
using UnityEngine;

public class SpecialScript : MonoBehaviour {

	public GameObject Sc1;
	public GameObject Sc2;

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt ("scene")==1)
		{
				Sc1.gameObject.SetActive (true);		
				Sc2.gameObject.SetActive (false);	
		}
		else if (PlayerPrefs.GetInt ("scene")==2)
		{
				Sc1.gameObject.SetActive (false);		
				Sc2.gameObject.SetActive (true);		
		}
	}
		
	// Update is called once per frame
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (PlayerPrefs.GetInt ("scene")==1){
				M_BtController.Instance.Pause_Onclick();
			}
			else if (PlayerPrefs.GetInt ("scene")==2){
				Bt_BtController.Instance.Pause_Onclick();
			}
		}

	}
}
