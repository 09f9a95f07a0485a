/*
 * Start copies the inspector-assigned clip and this GameObject into static fields, so the static
 * showTitle can start menu music and reactivate the title.
 */
using UnityEngine;

public class ShowTitle : MonoBehaviour {

	public  AudioClip menuMusicRef;
	public static AudioClip menuMusic;
	public static GameObject title;
	// Use this for initialization
	void Start () {
		title = this.gameObject;
		menuMusic = menuMusicRef;
	
	}

	/// <summary>
	/// Start must have run first, or title is still null.
	/// </summary>
	public static void showTitle(){
		Debug.Log ("aaaaa");

		musicController.play (menuMusic, true);
		title.SetActive (true);

	}

}
