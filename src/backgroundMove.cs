/*
 * Scrolls the level left while the static isGaming flag is set, and keeps the score, which other
 * scripts read through static fields. Two background tiles leapfrog each other, and each wrap
 * spawns a block as a child of this object so it scrolls along with it. endGame stops play, clears
 * the blocks and the stone, and shows the end panel. resetGame puts back positions, speed, score
 * and the arrow sprite, then leaves play paused until isGaming is set elsewhere.
 */
using UnityEngine;

public class backgroundMove : MonoBehaviour {
	public const float speed0 = 3.2f;

	public GameObject back1, back2;
	public GameObject[] objects;
	public GameObject root;
	private tk2dSpriteCollectionData arrowDefaultCollection; 
	public GameObject blockPrefab;

	public static float speed;
	public static Vector3 right = new Vector3(1f,0f,0f);
	public tk2dTextMesh scoreText;

	public static int score = 0;
	public static bool isGaming;

	public AudioClip loseMusic;
	// Use this for initialization
	void Start () {
		// The arrow's starting sprite collection is cached here so resetGame can put it back.
		arrowDefaultCollection = objects[3].GetComponent<tk2dSprite>().Collection;
		speed = speed0;
		pause();
		score = 0;
	}

	public void levelUp() {
		setScore(score + 1);
	}

	private void setScore(int score){
		backgroundMove.score = score;
		scoreText.text = score+"";
		scoreText.Commit();
	}

	public void pause() {
		isGaming = false;
	}

	public void resume() {
		isGaming = true;
	}

	public void endGame(){
		pause();
		GameObject obj = null;
		for(int i=0;i<transform.childCount;i++){
			obj = transform.GetChild(i).gameObject;
			if(obj.name == "block(Clone)"){
				Destroy(obj);
			}
		}
		
		if(root.transform.FindChild("stone(Clone)")!=null){
			Destroy(root.transform.FindChild("stone(Clone)").gameObject);
		}
		objects[0].SetActive(true);
		objects[0].SendMessage("setScore");
		objects[4].SetActive(false);
		musicController.play(loseMusic,true);
	}

	public void resetGame(){
		speed = speed0;
		setScore(0);

		objects[4].SetActive(true);
		transform.position = new Vector3(0f,0f,5f);
		back1.transform.position = new Vector3(7.68f,0f,5f);
		back2.transform.position = new Vector3(0f,0f,5f);
		objects[5].SendMessage("reset");
		GameObject arrow = objects[3];
		tk2dSprite sprite = arrow.GetComponent<tk2dSprite>(); 
		sprite.Collection = arrowDefaultCollection;
		sprite.spriteId = sprite.GetSpriteIdByName("arrow");
		arrow.transform.position = new Vector3(-1.1f,2.15f,1.1f);
		arrow.transform.eulerAngles = new Vector3(0f,0f,30f);
  
  		objects[0].SetActive(false);
		objects[6].SendMessage("reset");
		objects[4].SetActive(true);
		pause();
	}

	// Update is called once per frame
	void Update () {
		if(isGaming){
			// Only this object is translated; blocks move with it because makeBlock parents them
			// here.
			transform.Translate(-right*speed*Time.deltaTime);
		}
		// A tile that reaches x = -7.68 jumps right by 15.36, twice that distance, so the two
		// tiles keep alternating, and every jump adds one block.
		if(back1.transform.position.x <= -7.68f){
			back1.transform.Translate(right*15.36f);
			makeBlock();
		}
		if(back2.transform.position.x <= -7.68f){
			back2.transform.Translate(right*15.36f);
			makeBlock();
		}
	}
	
	private void makeBlock(){
		GameObject block = Instantiate(blockPrefab) as GameObject;
		block.gameObject.transform.parent = transform;
		// A block spawns at x = 4 with a random height between -2.8 and -0.2; autoDelete removes
		// it at x <= -3.85.
		float y = Random.Range(-2.8f,-0.2f);
		block.transform.position = new Vector3(4f, y ,0f);
	}
}
