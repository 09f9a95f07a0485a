/*
 * Reacts to the pooled balls that SceneCotroller launches, which are named "haha" while in flight.
 * Each frame it plays a sweat animation once when such a ball is above this object and within 10
 * units. When one enters its trigger, it hides the sweat, turns off its own renderer and collider,
 * shows the Crack and G_Anim effects and tweens itself off to one side until MoveEnd deactivates
 * it. GameEventManager's pause and start events pause and resume the three animators.
 */
using UnityEngine;

public class GEventController : MonoBehaviour 
{
	public tk2dSpriteAnimator Crack;
	public tk2dSpriteAnimator G_Anim;
	public tk2dSpriteAnimator Sweat;
	/// <summary>
	/// Gates the sweat effect: Update clears it when the sweat starts and only SweatEnd sets it
	/// again, so one warning plays at a time.
	/// </summary>
	private bool sw_enable;
	private AudioSource AS_Crack;
	
	void OnEnable ()
	{
		GameEventManager.GamePause += GEvent_GP;
		GameEventManager.GameStart += GEvent_GS;
	}
	
	void OnDisable()
	{
		GameEventManager.GamePause -= GEvent_GP;
		GameEventManager.GameStart -= GEvent_GS;
	}
	
	void Start()
	{
		AS_Crack = gameObject.AddComponent<AudioSource>();
		sw_enable = true;
		
		Sweat.AnimationCompleted = SweatEnd;
	}
	
	void MoveEnd()
	{
		gameObject.SetActive(false);
	}
	
	void SweatEnd(tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
	{
		Sweat.gameObject.SetActive(false);
		sw_enable = true;
	}
	
	void GEvent_GP()
	{
		// Only animators currently playing their named clip are paused, while GEvent_GS resumes
		// all three regardless.
		if(Crack.IsPlaying("Crack"))
		{
			Crack.Pause();
		}
		if(G_Anim.IsPlaying("G"))
		{
			G_Anim.Pause();
		}
		if (Sweat.IsPlaying("Sweat"))
		{
			Sweat.Pause();
		}
	}
	
	void GEvent_GS()
	{
		Sweat.Resume();
		G_Anim.Resume();
		Crack.Resume();
	}
	
	void Update()
	{
		if(SceneCotroller.Instance!=null)
		{
	        for (int i = 0; i < 10; i++)
	        {
	            // Relies on Ball_List holding at least ten entries, which SceneCotroller.Start
	            // creates.
	            if (SceneCotroller.Instance.Ball_List[i].name == "haha")
	            {
					tk2dSpriteAnimator ball = SceneCotroller.Instance.Ball_List[i];
					if(ball.gameObject.transform.position.y > gameObject.transform.position.y)
					{
						float x = Vector3.Distance(gameObject.transform.position, ball.transform.position);
						if(x<=10f && sw_enable)
						{
							// Integer Random.Range excludes its upper bound, so ran is 1 or 2: the
							// sweat sits on the right, or on the left mirrored by a negative x
							// scale.
							int ran = Random.Range(1,3);
							switch(ran)
							{
								case 1:
								{
									Sweat.gameObject.transform.localPosition = new Vector3(4f, 5f, -0.1f);
									Sweat.gameObject.transform.localScale = new Vector3(1f,1f,1f);
								}
								break;
								case 2:
								{
									Sweat.gameObject.transform.localPosition = new Vector3(-4f, 5f, -0.1f);
									Sweat.gameObject.transform.localScale = new Vector3(-1f,1f,1f);
								}
								break;
							}
							Sweat.gameObject.SetActive(true);
							Sweat.Play();
							sw_enable = false;
						}
					}
	            }
       		}
		}
		
	}
	
	
	void OnTriggerEnter(Collider dest)
	{
		if(dest.gameObject.name == "haha")
		{
			Sg.Instance.Play_Hit2(AS_Crack);
			Sweat.gameObject.SetActive(false);
			int ran = Random.Range(1,3);
			switch(ran)
			{
				case 1:
				{
					Vector3[] to =
					new Vector3[2] { new Vector3(transform.localPosition.x - 15, transform.localPosition.y - 1, -2f), 
						 			new Vector3(transform.localPosition.x - 50, transform.localPosition.y - 10, -2f) };
							
					// The path is relative to the current local position: this case goes 15 and
					// then 50 units left while dropping 1 and then 10, and iTween calls MoveEnd on
					// this object when the 1.5 s tween ends.
					iTween.MoveTo(gameObject, iTween.Hash("easeType", iTween.EaseType.easeOutExpo, "time", 1.5f, "path", to,
				                                          "oncomplete", "MoveEnd"));	
				}
				break;
				case 2:
				{
					Vector3[] to =
					new Vector3[2] { new Vector3(transform.localPosition.x + 15, transform.localPosition.y - 1, -2f), 
						 			new Vector3(transform.localPosition.x + 50, transform.localPosition.y - 10, -2f) };
							
					iTween.MoveTo(gameObject, iTween.Hash("easeType", iTween.EaseType.easeOutExpo, "time", 1.5f, "path", to,
				                                          "oncomplete", "MoveEnd"));	
				}
				break;
			}
			renderer.enabled = false;
			// Turning the collider off stops repeat hits, and NumberOfG and PlayerController both
			// read enabled colliders.
			collider.enabled = false;
			Crack.gameObject.transform.localPosition += new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.8f, 1.8f), 0f);
			Crack.gameObject.SetActive(true);
			G_Anim.gameObject.SetActive(true);
			G_Anim.gameObject.transform.Rotate(0f,0f, Random.Range(-20f, 20f));
		}
	}
}
