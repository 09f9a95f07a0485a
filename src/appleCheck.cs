/*
 * Watches an apple as it scrolls left. While play is stopped, it halts the sibling human's
 * animation. Once the apple passes x = -1.1, it sends the arrow an OnTriggerEnter with
 * groundUtil's collider, then removes itself so this happens only once.
 */
using UnityEngine;

public class appleCheck : MonoBehaviour {
	private GameObject arrow;
	public GameObject groundUtil;
	// Update is called once per frame
	void Update () {
		if(!backgroundMove.isGaming){
			GameObject human = transform.parent.FindChild("human").gameObject;
			human.GetComponent<tk2dSpriteAnimator>().Stop();
		}
		if(transform.position.x < -1.1f){
			arrow = transform.parent.parent.parent.FindChild("arrow").gameObject;
			arrow.SendMessage("OnTriggerEnter",groundUtil.collider);
			Destroy(this.GetComponent("appleCheck"));
		}
	}
}
