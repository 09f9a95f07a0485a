/*
 * Tints the sprite on this object back and forth while the game runs and TipCtrl.Tip_Start is set;
 * pause and game over stop it, and start resumes it.
 */
using UnityEngine;

public class LightConroller : MonoBehaviour 
{
	private tk2dSprite L;
	private float Elap;
	private float speed;
	private bool op;
	
	void OnEnable ()
	{
		GameEventManager.GamePause += Light_GP;
		GameEventManager.GameStart += Light_GS;
		GameEventManager.GameOver += Light_GO;
	}
	
	void OnDisable()
	{
		GameEventManager.GamePause -= Light_GP;
		GameEventManager.GameStart -= Light_GS;
		GameEventManager.GameOver -= Light_GO;
	}

	// Use this for initialization
	void Start () 
	{
		L = GetComponent<tk2dSprite>();
		Elap = 0;
		speed = 0.1f;
		op = true;
	}
	
	void Light_GP()
	{
		op = false;
	}
	
	void Light_GS()
	{
		op = true;
	}
	
	void Light_GO()
	{
		op = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if(op && TipCtrl.Tip_Start)
		{	
			// Elap moves 0.1 per frame between 0 and 8, about 80 frames each way, and the colour
			// changes only at each turnaround.
			Elap+=speed;
			if(Elap>8)
			{
				L.color = new Color(1f, 0.6f, 1f);
				speed = -0.1f;
			}
			else if(Elap<0)
			{
				L.color = new Color(1f, 1f, 1f);
				speed = 0.1f;
			}
		}
	}
}
