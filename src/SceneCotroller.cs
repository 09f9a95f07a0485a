/*
 * Runs the throwing loop. Every Group_Elap seconds, Update hides the previous enemy and plays one
 * of four at random. When that animation completes, Ball_Move raises Score and Display and
 * launches one to three balls from a pool of ten along random iTween paths, naming them "haha"
 * until MoveEnd returns them. GameOver stops new enemies and scoring, starts the shadow fade and
 * loads EndScene half a second later.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneCotroller : MonoBehaviour 
{
	public static SceneCotroller Instance;
	
	public tk2dSpriteAnimator Enemy1;
	public tk2dSpriteAnimator Enemy2;
	public tk2dSpriteAnimator Enemy3;
	public tk2dSpriteAnimator Enemy4;
	
	public tk2dSpriteAnimator Fire;
	
	public tk2dSpriteAnimator Prefab;
	public Transform Ball;
	
	public Vector3[] test;

	public tk2dTextMesh TM;

	
	/// <summary>
	/// Ball_Queue holds only idle balls, while Ball_List keeps all ten in creation order for the
	/// per-frame scans.
	/// </summary>
	public Queue<tk2dSpriteAnimator> Ball_Queue;
	public List<tk2dSpriteAnimator> Ball_List;

	public int Score;
	public int Display;
	
	private tk2dSpriteAnimator Cur_Enemy;
	
    private float Group_Elap;
	private float Timer;
	private bool over;
	
	private AudioSource AS_Roll;
	private AudioSource AS_Fire;
	
	private static Dictionary<string, int> bg;
	
	void Awake()
	{
		Instance = this;
	}
	
	
	
	void OnEnable ()
	{
		GameEventManager.GameOver += Scene_GO;
	}
	
	void OnDisable()
	{
		GameEventManager.GameOver -= Scene_GO;
	}
	
	void Scene_GO()
	{
		// A large negative timer pushes the next spawn check well past the 0.5 s before EndScene
		// loads, and over blocks new enemies and scoring meanwhile.
		Timer = -10f;
		over = true;
		
		StartCoroutine(GOver());
	}
	
	System.Collections.IEnumerator GOver()
	{
		M_BtController.Instance.Shadow = true;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("EndScene");
	}
	
	void Start()
	{
		AS_Roll = gameObject.AddComponent<AudioSource>();
		AS_Fire = gameObject.AddComponent<AudioSource>();
		
		Display = 0;
		Score = 0;
		
		Group_Elap = 2f;
		// Timer starts at 1.5 against 2, so the first enemy appears after about half a second.
		Timer = 1.5f;
		over = false;
		
		Ball_Queue = new Queue<tk2dSpriteAnimator>(10);
		Ball_List = new List<tk2dSpriteAnimator>(10);
		
		for(int i=0; i<10; i++)
		{
			tk2dSpriteAnimator clone = Instantiate(Prefab) as tk2dSpriteAnimator;
			clone.transform.parent = Ball;
			Ball_List.Add(clone);
			Ball_Queue.Enqueue(clone);			
		}
		
		// Balls are thrown only when an enemy animation finishes, so one throw follows each enemy
		// appearance.
		Enemy1.AnimationCompleted = Enemy_AnimEnd;
		Enemy2.AnimationCompleted = Enemy_AnimEnd;
		Enemy3.AnimationCompleted = Enemy_AnimEnd;
		Enemy4.AnimationCompleted = Enemy_AnimEnd;
		Fire.AnimationCompleted = Fire_AnimEnd;
	}
	
	void Fire_AnimEnd(tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
	{
		Fire.gameObject.SetActive(false);
	}
	
	void Enemy_AnimEnd(tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
	{
		Ball_Move();
	}
	
	void MoveEnd(tk2dSpriteAnimator sa)
	{
		// Dropping the "haha" name stops the scaling loop here and GEventController from treating
		// the ball as in flight; scale and position are reset for the next throw.
		sa.gameObject.name = "Ball_Anim2(Clone)";
		sa.gameObject.transform.localScale = new Vector3(1f,1f,1f);

		sa.gameObject.transform.localPosition = new Vector3(0f, 12.5f, -2f);
		sa.gameObject.SetActive(false);
		Ball_Queue.Enqueue(sa);
	}

	// Update is called once per frame
	void Update () 
	{
		TM.text = Display.ToString();
		Timer+=Time.deltaTime;
		
		if(Timer >Group_Elap)
		{
		    if (Cur_Enemy != null)
		    {
		        Cur_Enemy.gameObject.SetActive(false);
		    }
		    switch(Random.Range(1,5))
			{
				case 1:
				{		
					Cur_Enemy = Enemy1;
				}
				break;
				case 2:
				{
					Cur_Enemy = Enemy2;
					
				}
				break;
				case 3:
				{
					Cur_Enemy = Enemy3;
				}
				break;
				case 4:
				{
					Cur_Enemy = Enemy4;
				}
				break;
				default:
				{
					Cur_Enemy = Enemy1;
				}
				break;
			}
			int level = Score % 20;
			if(level>10)	
			{
			    Fire.gameObject.SetActive(true);
				Fire.Play();
				Sg.Instance.Play_Fire(AS_Fire);
			}
			if (!over)
			{
			    Cur_Enemy.gameObject.SetActive(true);
			    Cur_Enemy.Play();
			}
			
			Timer = 0;
		}
		
		for (int i = 0; i < 10; i++)
   		{
       		if (Ball_List[i].gameObject.name == "haha")
        	{
				
				tk2dSpriteAnimator Ball = Ball_List[i];

				float h = Ball.gameObject.transform.localPosition.y;
				// Balls grow as they fall: y 12 gives scale 1, y -28 gives 2 and y -35 about 2.18.
				float scale = (12-h)/40+1f;
	
				Ball.gameObject.transform.localScale = new Vector3(scale, scale, 0);
        	}
   		
        }
	}
	
	void Ball_Move()
	{
		if(!over)
		{
			
			Score+=1;
		    int level = Score % 20;
		    int group = Score/20 + 1;
		
		    // group is 1 for Score 0 to 19, 2 for 20 to 59 and 3 from 60 on; it sets both the
		    // number of balls thrown and the Display step.
		    if(group==3)
			    group=2;
			if(group>3)
			    group=3;	
		    // Each formula continues the previous one: Score 19 shows 19, 20 shows 21, 59 shows 99
		    // and 60 shows 102.
		    if(group==1)
				Display = Score;
			if(group==2)
				Display = 19+(Score-19)*2;
			if(group==3)
				Display = 99+(Score-59)*3;
		
			Vector3 [][] path_list = new Vector3[group][];
	
			float dur = 2f;
			iTween.EaseType type = iTween.EaseType.linear;
	
	        // Higher levels within each 20-point cycle shorten both the flight time and the gap
	        // before the next enemy; for example, level 12 gives 1.3 s flights and 1.2 s spacing.
	        if (level>=0 && level<5)
	        {
	            dur = 1.9f;
	            Group_Elap = 1.9f;
	        }
            else if (level>=5 && level < 10)
            {
                dur = 1.7f;
                Group_Elap = 1.7f;
            }
           else if (level>=10)
            {                
                dur = 1.3f;
                Group_Elap = 1.2f;
            }
	
			for(int i=0;i<group;i++)
			{
				// The current enemy's object name picks a two- or three-point path, and Enemy4
				// also switches every ball of this throw to easeInOutQuad.
				switch(Cur_Enemy.gameObject.name)
				{
					case "Enemy1":
				    {
					    path_list[i] = MakePath(2);
				    }
				    break;
					case "Enemy2":
				    {
					    path_list[i] = MakePath(3);
				    }
					break;
					case "Enemy3":
				    {
					    path_list[i] = MakePath(3);
				    }
					break;
					case "Enemy4":
				    {
					    path_list[i] = MakePath(2);
					    type = iTween.EaseType.easeInOutQuad;
				    }
					break;
					default:
				    {
					   path_list[i] = MakePath(3);
				    }
					break;
					
				}
			  
			}
			
			for(int j=0;j<group;j++)
		    {
				// Dequeue throws on an empty queue, so the number of balls in flight must stay
				// within the ten in the pool.
				tk2dSpriteAnimator Ball = Ball_Queue.Dequeue();
				Ball.gameObject.SetActive(true);
				Ball.gameObject.name = "haha";
				Ball.gameObject.GetComponent<tk2dSprite>().SortingOrder = 0;
				// oncompletetarget sends MoveEnd to this controller, and oncompleteparams passes
				// the ball so it can be returned to the queue.
				iTween.MoveTo(Ball.gameObject,iTween.Hash("path", path_list[j], "time",dur, 
                                                     "easeType",type,"oncomplete", "MoveEnd", 
                                                     "oncompleteparams",Ball, "oncompletetarget", gameObject));
				Sg.Instance.Play_Roll(AS_Roll);
			}
		}
	}
	
	/// <summary>
	/// Builds random waypoints that end far below, around y -35. Below Score 10 the end x falls in
	/// 5..22 or -23..-7, away from the centre; from 10 on it may be anywhere in -23..22, since
	/// integer Random.Range excludes its upper bound.
	/// </summary>
	Vector3 [] MakePath(int count)
	{
		Vector3[] toPath = new Vector3 [count];
		float x;
		
		if(count == 2)
		{
			
			if(Score<10)
			{
				int next = Random.Range(1,3);
				switch(next)
				{
					case 1:
					{
						x = Random.Range(5,23);
						toPath[1] = new Vector3(x, -35f, -2f);
						// The middle point's x is 12/47 of the end x; for example, an end x of 20
						// gives about 5.1.
						x = 12*x/47;
						toPath[0] = new Vector3(x, Random.Range(-1, 1), -2f);
					}
					break;
					case 2:
					{
						x = Random.Range(-23,-6);
						toPath[1] = new Vector3(x, -35f, -2f);
						x = 12*x/47;
						toPath[0] = new Vector3(x, Random.Range(-1, 1), -2f);
					}
					break;
				}
			}
			else
			{
				x = Random.Range(-23, 23);
                toPath[1] = new Vector3(x, Random.Range(-36, -35), -2f);
                x = 12 * x / 47;
                toPath[0] = new Vector3(x, Random.Range(-1, 1), -2f);
			}
		}
		if(count == 3)
		{
			if(Score<10)
			{
				int next = Random.Range(1,3);
				switch(next)
				{
					case 1:
					{
						x = Random.Range(-5,5);
						toPath[0] = new Vector3(x, Random.Range(7,9), -2f);
						x = Random.Range(-9,9);
						toPath[1] = new Vector3(x, Random.Range(-1,0), -2f);
						x = Random.Range(5,23);
						toPath[2] = new Vector3(x, Random.Range(-36,-35), -2f);
					}
					break;
					case 2:
					{
						x = Random.Range(-5,5);
						toPath[0] = new Vector3(x, Random.Range(7,9), -2f);
						x = Random.Range(-9,9);
						toPath[1] = new Vector3(x, Random.Range(-1,0), -2f);
						x = Random.Range(-23,-6);
						toPath[2] = new Vector3(x, Random.Range(-36,-35), -2f);
					}
					break;
				}
			}
			else
			{
				x = Random.Range(-5,5);
				toPath[0] = new Vector3(x, Random.Range(7,9), -2f);
				x = Random.Range(-9,9);
				toPath[1] = new Vector3(x, Random.Range(-1,0), -2f);
				x = Random.Range(-23,23);
				toPath[2] = new Vector3(x, Random.Range(-36,-35), -2f);
			}
		}
		test = toPath;
		
	return toPath;
	}
	
	void OnDrawGizmos()
	{
		if (test != null && test.Length > 0)
        iTween.DrawPath(test);
	}
	
}
