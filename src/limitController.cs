/*
 * Counts frames while the arrow stays inside this trigger during play, and holds its vertical
 * speed at zero meanwhile. After more than 60 such frames, it sends the arrow a hit with the
 * ground of the first spawned block. Leaving the trigger resets the count.
 */
using UnityEngine;

public class limitController : MonoBehaviour {

	private int time;
	public GameObject background;
	private GameObject arrow;
	
	// Update is called once per frame
	void Update () {
		if(backgroundMove.isGaming && arrow!=null){
			if(++time > 60){
				GameObject ground = background.transform.FindChild("block(Clone)").FindChild("ground").gameObject;
				arrow.SendMessage("OnTriggerEnter",ground.collider);
				arrow = null;
			}
			touchController.vY = 0f;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "arrow"){
			time = 0;
			arrow = other.gameObject;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.name == "arrow"){
			arrow = null;
			time = 0;
		}
	}
}
