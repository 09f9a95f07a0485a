/*
 * Moves the player sideways within limits that widen as the G sprites' colliders are turned off.
 * Each frame it derives l_bound and r_bound from which of G1 to G10 still have enabled colliders.
 * It then applies the A/D keys in the editor or the first touch's drag on phones. The static
 * canMove flags, cleared on pause and game over and set on start, gate all movement together with
 * TipCtrl.Tip_Start.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	/// <summary>
	/// Static, so every instance shares them and the last event received decides.
	/// </summary>
	public static bool canMoveRight;
	public static bool canMoveLeft;
	
	public float l_bound;
	public float r_bound;
	
	public tk2dSprite G1;
	public tk2dSprite G2;
	public tk2dSprite G3;
	public tk2dSprite G4;
	public tk2dSprite G5;
	public tk2dSprite G6;
	public tk2dSprite G7;
	public tk2dSprite G8;
	public tk2dSprite G9;
	public tk2dSprite G10;
	
	private float speed;
	
	void OnEnable()
	{
		GameEventManager.GamePause += Player_Pause;
		GameEventManager.GameStart += Player_Start;
		GameEventManager.GameOver += Player_Over;
	}
	
	void OnDisable()
	{
		GameEventManager.GamePause -= Player_Pause;
		GameEventManager.GameStart -= Player_Start;
		GameEventManager.GameOver -= Player_Over;
	}
	
	void Start()
	{
		// The bounds set here are overwritten on the first Update.
		l_bound = 0;
		r_bound = 0;
		speed = 0.1f;
		canMoveRight = canMoveLeft = true;
	}
	
	void Player_Pause()
	{
		canMoveRight = canMoveLeft = false;
	}
	
	void Player_Start()
	{
		canMoveRight = canMoveLeft = true;
	}
	void Player_Over()
	{
		canMoveRight = canMoveLeft = false;
	}

	void Update()
	{
		
		// The first enabled collider in this chain sets the left limit; for example, with G7 and
		// G4 off but G8 on, l_bound is -12, and with all off it is -26.
		if (G7.gameObject.collider.enabled)
        {
            l_bound = -6f;
        }
        else if (G4.gameObject.collider.enabled)
        {
            l_bound = -9.5f;
        }
        else if (G2.gameObject.collider.enabled || G8.gameObject.collider.enabled)
        {
            l_bound = -12f;
        }
        else if (G1.gameObject.collider.enabled || G5.gameObject.collider.enabled)
        {
            l_bound = -16f;
        }
        else if (G3.gameObject.collider.enabled || G9.gameObject.collider.enabled)
        {
            l_bound = -19f;
        }
        else if (G6.gameObject.collider.enabled)
        {
            l_bound = -22f;
        }
        else
        {
            l_bound = -26f;
        }

        // Mirror chain for the right limit, starting from G10; for example, G10 and G6 off with G9
        // on gives 13.
        if (G10.gameObject.collider.enabled)
        {
            r_bound = 6f;
        }
        else if (G6.gameObject.collider.enabled)
        {
            r_bound = 9.5f;
        }
        else if (G3.gameObject.collider.enabled || G9.gameObject.collider.enabled)
        {
            r_bound = 13f;
        }
        else if (G1.gameObject.collider.enabled || G5.gameObject.collider.enabled)
        {
            r_bound = 16f;
        }
        else if (G2.gameObject.collider.enabled || G8.gameObject.collider.enabled)
        {
            r_bound = 19f;
        }
        else if (G4.gameObject.collider.enabled)
        {
            r_bound = 22f;
        }
        else
        {
            r_bound = 26f;
        }

		
		
		if (Application.platform == RuntimePlatform.WindowsEditor)
        {
		
			if(Input.GetKey(KeyCode.A) && canMoveLeft && TipCtrl.Tip_Start)
			{
				// The bound is checked before the 0.8 step, so the position can end up to 0.8 past
				// it.
				if(transform.localPosition.x > l_bound)
				{
					transform.localPosition += new Vector3(-0.8f, 0f, 0);
				}
			}
			if(Input.GetKey(KeyCode.D) && canMoveRight && TipCtrl.Tip_Start)
			{
				if(transform.localPosition.x < r_bound)
				{
					transform.localPosition += new Vector3(0.8f, 0f, 0);
				}
			}
			
		} 
		else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player 
			|| Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
	 	    {          
		        if (Input.GetTouch(0).phase == TouchPhase.Moved) // Check finger 1 is sliding or not
		        {
			         // speed is 0.1 and the result is capped at 2 units per frame; Translate moves
			         // along local axes, while the editor branch edits localPosition.
			         float mov = Input.GetTouch(0).deltaPosition.x * speed;
					
			         if(mov > 0f && canMoveRight && TipCtrl.Tip_Start)
			         {
						if(mov>2)
							mov=2;
						
						if(transform.localPosition.x < r_bound)
				        {
                           transform.Translate(mov, 0, 0);
					    }
			        }
			         if(mov < 0f && canMoveLeft && TipCtrl.Tip_Start)
			         {
						if(mov < -2)
							mov=-2;
						if(transform.localPosition.x > l_bound)
				        {
                            transform.Translate(mov, 0, 0);	
				        }
			         }			
					
			    }
	        }
		}
	}

	
	void OnGUI()
	{
	}


}
