/*
 * Destroys its object once it leaves the playfield, with a limit picked by the object's name:
 * "human" below y = -8, spawned blocks at x <= -3.85 and stones at x < -4. Objects with any other
 * name are never destroyed here.
 */
using UnityEngine;

public class autoDelete : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		bool willDelete = false;
		switch(gameObject.name){
		case "human":{
			willDelete = transform.position.y <= -8f;
			break;
		}
		case "block(Clone)":{
			willDelete = transform.position.x <= -3.85f;
			break;
		}
		case "stone(Clone)":{
			willDelete = transform.position.x < -4f;
			break;
		}
		}
		if(willDelete){
			Destroy(gameObject);
		}
	}
}
