/*
 * Watches balls and reacts to hits. Each frame it scans the scene controller's Active_List and
 * plays a sweat animation when a real ball is close above it. When any collider other than the two
 * limit bars enters its trigger, it plays a crack sound and raises game over. It then shows K_Anim
 * and a crack sprite, flies off sideways and deactivates.
 */
using UnityEngine;

public class KEventController : MonoBehaviour 
{
	public tk2dSpriteAnimator Crack;
	public tk2dSpriteAnimator K_Anim;
	public tk2dSpriteAnimator Sweat;

	private AudioSource AS_Crack;
	private tk2dSpriteAnimator AcBall;

	/// <summary>
	/// True while a sweat may start; it is cleared during playback and restored by Sweat_End, so
	/// one sweat plays at a time.
	/// </summary>
	private bool Sw_Enable;

	// Use this for initialization
	void Start () 
	{
		AS_Crack = gameObject.AddComponent<AudioSource>();

		Sw_Enable = true;
		Sweat.AnimationCompleted = Sweat_End;
	}

	void Sweat_End(tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
	{
		sa.gameObject.SetActive(false);
		Sw_Enable = true;

		sa.transform.localPosition = new Vector3(0f, 0f, -0.3f);
		sa.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	// Update is called once per frame
	void Update () 
	{
		for(int i = 0; i<Bt_SceneController.Instance.Active_List.Count; i++)
		{
			AcBall = Bt_SceneController.Instance.Active_List[i];
			
			// Skips the same ghost names that Update makes see-through and collider-less.
			if(AcBall.transform.name != "type5_2" && AcBall.transform.name != "type7_2" && AcBall.transform.name != "type7_3")
			{
				// Close means the ball is still higher than this object and under 8 units away.
				if(AcBall.transform.localPosition.y > transform.localPosition.y && Vector3.Distance(AcBall.transform.localPosition, transform.localPosition) < 8f && Sw_Enable)
				{
					switch(UnityEngine.Random.Range(1,3))
					{
					case 1:
						Sweat.transform.localPosition = new Vector3(5f,5f,-0.3f);
						Sweat.transform.localScale = new Vector3(1f,1f,1f);
						break;
					default:
						Sweat.transform.localPosition = new Vector3(-5f,5f,-0.3f);
						// Negative x scale mirrors the sweat for the left side; Sweat_End restores
						// it.
						Sweat.transform.localScale = new Vector3(-1f,1f,1f);
						break;
					}
					Sweat.gameObject.SetActive(true);
					Sweat.Play();
					Sw_Enable = false;
				}
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.name != "Limit_Bar_L" && col.transform.name != "Limit_Bar_R")
		{
			Sg.Instance.Play_Hit3(AS_Crack);
			Bt_GameEventManager.TriggerGameOver();

			Sweat.gameObject.SetActive(false);
			// Disabling the collider stops later collisions from raising game over again.
			this.transform.collider.enabled = false;
			this.transform.renderer.enabled = false;
			K_Anim.gameObject.SetActive(true);
			K_Anim.transform.Rotate(0f, 0f, UnityEngine.Random.Range(-15,15));

			Crack.transform.localPosition = new Vector3(UnityEngine.Random.Range(-1f,1f),UnityEngine.Random.Range(-1f,3f), -0.2f);
			Crack.gameObject.SetActive(true);

			switch(UnityEngine.Random.Range(1,3))
			{
			case 1:
				Vector3[] L = new Vector3[2];
				L[0] = new Vector3(this.transform.localPosition.x - 15, this.transform.localPosition.y - 1, -3f);
				L[1] = new Vector3(this.transform.localPosition.x - 50, this.transform.localPosition.y - 10, -3f);
		
				// Fixed 1 s time here, unlike the speed-based ball paths; MoveEnd then deactivates
				// this object.
				iTween.MoveTo(this.gameObject,iTween.Hash("path", L, "time", 1f, "easeType", iTween.EaseType.easeOutExpo, "oncomplete", "MoveEnd"));
				break;
			default:
				Vector3[] R = new Vector3[2];
				R[0] = new Vector3(this.transform.localPosition.x + 15, this.transform.localPosition.y - 1, -3f);
				R[1] = new Vector3(this.transform.localPosition.x + 50, this.transform.localPosition.y - 10, -3f);
				
				iTween.MoveTo(this.gameObject,iTween.Hash("path", R, "time", 1f, "easeType", iTween.EaseType.easeOutExpo, "oncomplete", "MoveEnd"));
				break;
			}
		}
	}

	void MoveEnd()
	{
		this.gameObject.SetActive(false);
	}

	void OnTriggerStay(Collider col)
	{
		// Flags are set only after a hit, once this collider is disabled.
		if(col.transform.name == "Limit_Bar_R" && transform.collider.enabled == false)
		{
			PlayerControl.Instance.r = true;
		}
		if(col.transform.name == "Limit_Bar_L" && transform.collider.enabled == false)
		{
			PlayerControl.Instance.l = true;
		}
	}
}
