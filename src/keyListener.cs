/*
 * Handles Escape, using the child objects help, title and pause to tell which screen is up. Other
 * scripts clear canBack during the death and intro animations, so Escape is ignored then. During
 * play, Escape ends and resets the round and shows the title. On the title it quits, and on help
 * it returns to the title.
 */
using UnityEngine;

public class keyListener : MonoBehaviour {

	public static bool canBack = true;

	// Update is called once per frame
	void Update () {
		if(!canBack){
			return;
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameObject help = transform.FindChild("help").gameObject;
			GameObject title = transform.FindChild("title").gameObject;
			GameObject pause = transform.FindChild("pause").gameObject;
			// With the pause panel up, Escape keeps the game paused instead of leaving the round.
			if(pause.activeSelf){
				backgroundMove.isGaming = false;
				musicController.pause();
				pause.SetActive(true);
				return;
			}
			if(!help.activeSelf && !title.activeSelf){
				GameObject background = transform.FindChild("background1").gameObject;
				background.SendMessage("endGame");
				background.SendMessage("resetGame");
				help.SetActive(false);
				title.SetActive(true);
			}else{
				if(title.activeSelf){
					Application.Quit();
				}else{
					title.SetActive(true);
					help.SetActive(false);
				}
			}
		}
	}
}
