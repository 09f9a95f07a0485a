/*
 * Routes UI clicks by the clicked object's name, so renaming a button changes what it does.
 * Restart and start raise clickHelp.isStart before showing help, so the next tap on help launches
 * a round. The help button clears the flag, so that tap returns to the title instead.
 */
using UnityEngine;

public class buttonClicked : MonoBehaviour {

	public GameObject help;
	public GameObject background;
	public GameObject pause;
	
	void OnClick(){
		switch(gameObject.name){
		case "fbButton":{
			break;
		}
		case "backButton":{
			if(pause!=null && pause.activeSelf){
				pause.SetActive(false);
			}
			// endGame must run before resetGame: it shows the end panel and clears blocks, and
			// resetGame then hides that panel and restores positions.
			background.SendMessage("endGame");
			background.SendMessage("resetGame");
			help.SetActive(false);
			musicController.showTitle();
			break;
		}
		case "restartButton":{
			clickHelp.isStart = true;
			help.SetActive(true);
			background.SendMessage("resetGame");
			help.transform.parent.FindChild("gameOver").gameObject.SetActive(false);
			break;
		}
		case "exitButton":{
			Application.Quit();
			break;
		}
		case "shareButton":{
			print("shareButton");
			break;
		}
		case "inviteButton":{
			print("inviteButton");
			shareAndSoOn.inviteGame();
			break;
		}
		case "helpButton":{
			clickHelp.isStart = false;
			help.SetActive(true);
			break;
		}
		case "topButton":{
			print("topRecord");
			shareAndSoOn.topRecord();
			break;
		}
		case "startButton":{
			clickHelp.isStart = true;
			help.SetActive(true);
			break;
		}
		case "pauseButton":{
			print("isGaming="+backgroundMove.isGaming);
			// Pausing and resuming move the music, the isGaming flag and the pause panel together.
			if(backgroundMove.isGaming){
				backgroundMove.isGaming = false;
				musicController.pause();
				pause.SetActive(true);
			}else{
				backgroundMove.isGaming = true;
				musicController.resume();
				pause.SetActive(false);
			}
			break;
		}
		case "musicButton":{
			print("music");
			tk2dSlicedSprite sprite = gameObject.transform.FindChild("ButtonGraphic").gameObject.GetComponent<tk2dSlicedSprite>();
			musicController.musicOn =! musicController.musicOn;
			// The setting is saved as 2 for on and 1 for off, the same values
			// musicController.Start reads back. The button graphic swaps between the "musicOn" and
			// "musicOff" sprites.
			sprite.spriteId = sprite.GetSpriteIdByName(musicController.musicOn?musicController.musicS:"musicOff");
			if(musicController.musicOn){
				PlayerPrefs.SetInt(musicController.musicS,2);
				musicController.play();
			}else{
				PlayerPrefs.SetInt(musicController.musicS,1);
				musicController.pause();
			}
			break;
		}
		}
	}
}
