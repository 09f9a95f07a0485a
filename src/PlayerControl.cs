/*
 * Moves this object sideways from the A and D keys in the editor, or from the first touch's
 * horizontal drag on phones, with no position limits. l and r gate each direction together with
 * TipCtrl.Tip_Start; GP and GS, subscribed to Bt_GameEventManager's GamePause and GameStart, clear
 * and set them.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour 
{
	public static PlayerControl Instance;
	
	public bool l;
	public bool r;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable ()
	{
		Bt_GameEventManager.GamePause += GP;
		Bt_GameEventManager.GameStart += GS;

	}
	
	void OnDisable()
	{
		Bt_GameEventManager.GamePause -= GP;
		Bt_GameEventManager.GameStart -= GS;
	}
	
	void GP()
	{
		l = r = false;
	}
	
	void GS()
	{
		l = r = true;
	}


	// Use this for initialization
	void Start () 
	{
		l = r = true;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (Application.platform == RuntimePlatform.WindowsEditor)
 		{
			if(Input.GetKey(KeyCode.A) && l && TipCtrl.Tip_Start)
			{
                transform.Translate(-0.8f, 0, 0);
			}
			if(Input.GetKey(KeyCode.D) && r && TipCtrl.Tip_Start)
			{
                transform.Translate(0.8f, 0, 0);
			}
		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
		{
			if (Input.touchCount > 0)
			{          
				if (Input.GetTouch(0).phase == TouchPhase.Moved) // Check finger 1 is sliding or not
				{
					// The drag delta is scaled by 0.1 and capped at 2.5 units per frame each way:
					// a 40-pixel drag gives 4, which moves as 2.5.
					float mov = Input.GetTouch(0).deltaPosition.x * 0.1f;
					
					if(mov > 0 && r && TipCtrl.Tip_Start)
					{
						if(mov>2.5f)
							mov=2.5f;
						transform.Translate(mov, 0, 0);
					}
					if(mov < 0 && l && TipCtrl.Tip_Start)
					{
						if(mov < -2.5f)
							mov=-2.5f;
						transform.Translate(mov, 0, 0);
					}
				}
			}
		}
	}

}
