/*
 * Runs the help screen. Enabling it hides the title and stops the current music. A release on it
 * either starts a round or returns to the title. Starting a round spawns a stone whose shooter
 * animation, once complete, sends gameStart to the touch controller. Either way, the help's parent
 * is hidden afterwards.
 */
using UnityEngine;

public class clickHelp : MonoBehaviour {

	public GameObject background;
	public GameObject title;
	public GameObject stonePre;

	public static bool isStart = false;
	public AudioClip enter;

	public void OnEnable() {
		title.SetActive(false);
		musicController.play(null,true);
	}

	public virtual void OnMouseUp() {
		if(isStart){
			musicController.playSound(enter);
			GameObject stone = Instantiate(stonePre) as GameObject;
			stone.transform.position = new Vector3(-1.8f, -1.5f, 0f);
			stone.transform.parent = background.transform;
			tk2dSpriteAnimator animator = stone.transform.FindChild("shooter").gameObject.GetComponent<tk2dSpriteAnimator>();
			animator.Play("shoot");
			animator.AnimationCompleted = canShotCompleteDelegate;
			background.SendMessage("resetGame");
		}else{
			title.SetActive(true);
		}
		transform.parent.gameObject.SetActive(false);
	}


	private void canShotCompleteDelegate(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
		background.transform.parent.FindChild("tk2dCamera").FindChild("touchController").gameObject.SendMessage("gameStart");
	}
}
