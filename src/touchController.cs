/*
 * Drives the arrow's vertical flight. Each frame of play, gravity G is added to vY, the arrow
 * moves by vY, and its tilt follows vY against the fixed forward speed vX. Pressing switches G
 * upward and releasing switches it back down, each time briefly damping vY. The gameStart message
 * plays an intro climb that hands control to the player by setting isGaming.
 */
using UnityEngine;
using System.Collections;

public class touchController : MonoBehaviour {
	public const float vX = 0.12f;
	public const float G0 = 0.185f;

	public GameObject arrow;
	public static Vector3 up = new Vector3(0f,1f,0f);
	/// <summary>
	/// G and vY are static, so limitController can zero vY from outside.
	/// </summary>
	public static float G,vY;

	public const int angleQuarterTop = 90;
	public const int angleQuarterBottom = 270;
	public const float tan75 = 3.732051f;
	private Vector3 angleTopLimit;
	private Vector3 angleBottomLimit;
	private float time;
	private float beginTime;
	private float v;
	private float vXScale;
	public AudioClip backMusic;
	// Use this for initialization
	void Start () {
		reset();
		angleTopLimit = new Vector3(0f,0f,75f);
		angleBottomLimit = new Vector3(0f,0f,angleQuarterBottom+15f);
	}

	private void reset(){
		// -0.15725 equals the released value, -0.85 × G0, so a reset arrow falls as if the player
		// had let go.
		G = -0.15725f;
		vY = 0f;
	}

	// Update is called once per frame
	void Update () {
		if(backgroundMove.isGaming){
			// vY is added to the position unscaled each frame, so it acts as a per-frame step,
			// while only G is scaled by frame time.
			vY += G*Time.deltaTime;
			arrow.transform.Translate(new Vector3(0f, vY), Space.World);
			arrow.transform.eulerAngles = new Vector3(0, 0, Mathf.Atan(vY/vX)*Mathf.Rad2Deg*1.5f);
			// eulerAngles.z reads back in the range 0..360, and the tilt stays within ±135. So nose-up
			// is clamped to 75 within (75, 180), and nose-down to 285 within (180, 285).
			if(arrow.transform.eulerAngles.z > angleTopLimit.z && arrow.transform.eulerAngles.z < 180){
				arrow.transform.eulerAngles = angleTopLimit;
			}
			if(arrow.transform.eulerAngles.z < angleBottomLimit.z && arrow.transform.eulerAngles.z > 180){
				arrow.transform.eulerAngles = angleBottomLimit;
			}
		}
	}
	
	private IEnumerator brake(){
		for(int i=0;i<12;i++){
			// Twelve frames at this factor leave vY at about 0.62 of its value, softening the
			// change of direction.
			vY *= 0.960688f;
			yield return 0;
		}
	}
	
	private void setG(bool up){
		StartCoroutine(brake());
		// Pressing gives 1.15 × 0.185 = 0.21275 upward; releasing gives -0.85 × 0.185 = -0.15725.
		G = (up?1.15f:-0.85f) * G0;
	}
	
	public virtual void OnMouseDown() {
		if(backgroundMove.isGaming){
			setG(true);
		}
	}
	
	public virtual void OnMouseUp() {
		if(backgroundMove.isGaming){
			setG(false);
		}
	}
	
	private IEnumerator gameBeginAnimate() {
		keyListener.canBack = false;
		v=1.5f;
		vXScale = 3.5f;
		GameObject background = transform.parent.parent.FindChild("background1").gameObject;
		GameObject water = transform.parent.parent.FindChild("background2").gameObject;
		int frameCount = 36;
		// v falls by 1.5/36 per frame and reaches 0 after 36 frames. vXScale shrinks by the 36th
		// root of 1/3 each frame, so the scroll boost eases from 3.5 to about 1.17.
		float g = v/frameCount;
		float vXScaleG = Mathf.Pow(1f/3f,1f/frameCount);
		for(int i=0;i<frameCount;i++){
			arrow.transform.Translate(up*v*Time.deltaTime, Space.World);
			arrow.transform.eulerAngles = new Vector3(0, 0, Mathf.Atan(v/backgroundMove.speed0)*Mathf.Rad2Deg*1.25f);
			v -= g;
			background.transform.Translate(-backgroundMove.right*backgroundMove.speed*vXScale*Time.deltaTime);
			water.transform.Translate(-backgroundMove.right*waterMove.speed*vXScale*Time.deltaTime);
			vXScale *= vXScaleG;
			yield return 0;		
		}
		// Play, and with it Escape, is enabled only after the climb ends.
		backgroundMove.isGaming = true;
		keyListener.canBack = true;
	}

	private IEnumerator gameStart(){
		StartCoroutine(gameBeginAnimate());
		// The climb runs in its own coroutine, so the game music starts half a second into it.
		yield return new WaitForSeconds(0.5f);
		musicController.play(backMusic,true);
	}
}
