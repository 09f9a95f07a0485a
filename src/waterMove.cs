/*
 * Scrolls the water at its own speed of 5 while play runs, leapfrogging two tiles: a tile that
 * reaches x = -6.4 jumps right by 12.8. reset restores the starting positions stored in Start.
 */
using UnityEngine;

public class waterMove : MonoBehaviour {

	public static float speed = 5f;

	public GameObject water1,water2;
	private Vector3 p0,p1,p2;
	// Use this for initialization
	void Start () {
		p0 = new Vector3(0f,-3.95f,1f);
		p1 = new Vector3(0f,-3.95f,1f);
		p2 = new Vector3(6.4f,-3.95f,1f);
	}
	
	// Update is called once per frame
	void Update () {
		if(backgroundMove.isGaming){
			transform.Translate(-backgroundMove.right*speed*Time.deltaTime);
		}
		if(water1.transform.position.x <= -6.4f){
			water1.transform.Translate(backgroundMove.right*12.8f);
		}
		if(water2.transform.position.x <= -6.4f){
			water2.transform.Translate(backgroundMove.right*12.8f);
		}
	}

	private void reset(){
		transform.position = p0;
		water1.transform.position = p1;
		water2.transform.position = p2;
	}
}
