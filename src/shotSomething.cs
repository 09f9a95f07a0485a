/*
 * Reacts to what the arrow touches, keyed on the other object's name. Hitting an apple pops it,
 * plays an explosion and raises the score. Hitting the human or the ground plays the arrow's death
 * animation, pauses scrolling and blocks Escape until that animation finishes. After a ground hit
 * the round ends at once. After a human hit, the human and apple first drop, and then the round
 * ends.
 */
using UnityEngine;
using System.Collections;

public class shotSomething : MonoBehaviour {
	public GameObject background;
	public GameObject badApplePre;
	public GameObject appleExplorePre;

	private Transform human;
	private Transform apple;

	public AudioClip shotSound;
	public AudioClip hitSound;

	void OnTriggerEnter(Collider other) {
		switch(other.gameObject.name){
		case "apple":{
			musicController.playSound(shotSound);
			GameObject apple = other.gameObject;
			// Removing the collider and appleCheck stops the apple from being hit again or ending
			// the round once it passes x = -1.1. The transparent color leaves only the added
			// effects visible.
			Destroy(apple.GetComponent<CapsuleCollider>());
			Destroy(apple.GetComponent("appleCheck"));
			apple.GetComponent<tk2dSprite>().color = new Color(0f,0f,0f,0f);

			GameObject badApple = Instantiate(badApplePre) as GameObject;
			badApple.transform.parent = apple.transform;
			badApple.transform.localPosition = new Vector3(0f,0f,0f);
			// When the bad-apple animation completes, explodeCompleteDelegate destroys the apple
			// along with both effect children.
			badApple.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = explodeCompleteDelegate;
			GameObject appleExplore = Instantiate(appleExplorePre) as GameObject;
			appleExplore.transform.parent = apple.transform;
			appleExplore.transform.localPosition = new Vector3(0f,0f,0f);
			background.SendMessage("levelUp");
			break;
		}
		case "human":{
			arrowDie(true);
			print("play");
			other.gameObject.GetComponent<tk2dSpriteAnimator>().Play("die");
			break;
		}
		case "ground":{
			arrowDie(false);
			break;
		}
		}
	}

	private void arrowDie(bool isHuman){
		musicController.playSound(hitSound);
		keyListener.canBack = false;
		tk2dSpriteAnimator animator = GetComponent<tk2dSpriteAnimator>();
		animator.Play("die");
		if(isHuman){
			animator.AnimationCompleted = humanDeadCompleteDelegate;
		}else{	
			animator.AnimationCompleted = shotCompleteDelegate;
		}
		background.SendMessage("pause");
	}

	private void shotCompleteDelegate(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
		background.SendMessage("endGame");
		keyListener.canBack = true;
	}

	private void humanDeadCompleteDelegate(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
		// Only the first child named block(Clone) is searched; if none exists, nothing drops and
		// no endGame is sent from here.
		Transform block = background.transform.FindChild("block(Clone)");
		if(block != null){
			human = block.FindChild("human");
			apple = block.FindChild("apple");
			StartCoroutine(humanDrop());
			if(apple!=null){
				// With its collider and appleCheck gone, the falling apple cannot trigger
				// anything.
				Destroy(apple.gameObject.GetComponent<CapsuleCollider>());
				Destroy(apple.gameObject.GetComponent("appleCheck"));
			}
		}
		keyListener.canBack = true;
	}
	// Use this for initialization
	void Start () {
		human = null;
	}
	
	/// <summary>
	/// Moves the human, and the apple if present, down at 5 units per second for 30 frames, about
	/// 2.5 units at 60 fps, then ends the round.
	/// </summary>
	private IEnumerator humanDrop(){
		for(int i=0;i<30;i++){
			human.Translate(touchController.up*-5*Time.deltaTime, Space.World);
			if(apple!=null){
				apple.Translate(touchController.up*-5*Time.deltaTime, Space.World);
			}
			yield return 0;
		}
		background.SendMessage("endGame");
	}

	private IEnumerator fadeOut(GameObject target){
		while (target.renderer.material.color.a > 0){
				Color color = target.renderer.material.color;
				color.a--;
				target.renderer.material.color = color;
			yield return 1;
		}
	}

	/// <summary>
	/// The animator belongs to the bad-apple child, so its parent is the apple object.
	/// </summary>
	private void explodeCompleteDelegate(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
		Destroy(animator.transform.parent.gameObject);
	}
}
