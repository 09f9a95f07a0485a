/*
 * Randomly swaps which one of three ground sprites is shown while the score sits in the upper part
 * of each 20-point cycle, and stops swapping while the game is paused.
 */
using UnityEngine;

public class GroundController : MonoBehaviour 
{
	public tk2dSprite Ground1;
	public tk2dSprite Ground2;
	public tk2dSprite Ground3;
	
	private bool op;
	private int level;
	private float timer;
	
	
	void OnEnable ()
	{
		GameEventManager.GamePause += Ground_GP;
		GameEventManager.GameStart += Ground_GS;
	}
	
	void OnDisable()
	{
		GameEventManager.GamePause -= Ground_GP;
		GameEventManager.GameStart -= Ground_GS;
	}
	
	void Ground_GP()
	{
		op = false;
	}
	
	void Ground_GS()
	{
		op = true;
	}

	// Use this for initialization
	void Start () 
	{
		op = true;
		level = 0;
		timer = 0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(op)
		{
			// Score % 20 above 10 means scores 11 to 19, 31 to 39 and so on, the same stretch in
			// which SceneCotroller plays Fire.
			level = SceneCotroller.Instance.Score % 20;
	
			if(level>10)
			{
				// Advances a fixed 0.02 per frame rather than by Time.deltaTime, so the swap rate
				// follows the frame count.
				timer+=0.02f;

				if(timer>0.1f)
				{
					int ran = Random.Range(1,4);
					switch(ran)
					{
						case 1:
						{
							Ground1.gameObject.SetActive(true);
							Ground2.gameObject.SetActive(false);
							Ground3.gameObject.SetActive(false);
						}
						break;
						case 2:
						{
							Ground1.gameObject.SetActive(false);
							Ground2.gameObject.SetActive(true);
							Ground3.gameObject.SetActive(false);
						}
						break;
						case 3:
						{
							Ground1.gameObject.SetActive(false);
							Ground2.gameObject.SetActive(false);
							Ground3.gameObject.SetActive(true);
						}
						break;
						default:
						{
							Ground1.gameObject.SetActive(true);
							Ground2.gameObject.SetActive(false);
							Ground3.gameObject.SetActive(false);
						}
						break;
					}
					timer = 0f;
				}
			}
		}

	}
}
