/*
 * Runs the ball-throwing loop of the scene. Update counts time, and once Elap_Time has passed it
 * shows one of four enemy animators at random and plays it. When that animation completes,
 * Enemy_End calls Ball_Move, which takes balls from BallController's queue, names them by throw
 * kind and sends them along paths that MakePath built in Start. iTween then calls MoveEnd, which
 * resets each ball and queues it again. Meanwhile Update rescales and tints every ball in
 * Active_List by its height and drops balls that have been switched off. The GameOver event sets
 * over, which stops new enemies from appearing and stops Lun from counting.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bt_SceneController : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake so other components can reach this controller; KEventController, for example,
	/// reads Active_List through it. It holds the most recently awakened instance.
	/// </summary>
	public static Bt_SceneController Instance;

	/// <summary>
	/// Balls in flight. Ball_Move adds each launched ball, and Update removes a ball once MoveEnd
	/// has deactivated it.
	/// </summary>
	public List<tk2dSpriteAnimator> Active_List;
	public tk2dSpriteAnimator Enemy1;
	public tk2dSpriteAnimator Enemy2;
	public tk2dSpriteAnimator Enemy3;
	public tk2dSpriteAnimator Enemy4;
	public tk2dSpriteAnimator Fire;
	public tk2dTextMesh TM;

	/// <summary>
	/// Count of throws. TM shows it every frame, and Lun%10 from 5 to 9 marks the fast phase.
	/// </summary>
	public int Lun;
	public int Score;

	/// <summary>
	/// Enemy shown last. It is hidden before the next one is picked, and its object name chooses
	/// the throw kind in Ball_Move.
	/// </summary>
	private tk2dSpriteAnimator Cur_Enemy;
	private float timer;
	private float Elap_Time;

	/// <summary>
	/// Waypoint arrays at indices 0 to 20, filled once by MakePath. Ball_Move picks fixed index
	/// ranges for each throw kind.
	/// </summary>
	private List<Vector3[]> Path_Collections;	

	private AudioSource AS_Fire;
	private AudioSource AS_Roll;

	/// <summary>
	/// Set by GO when the GameOver event fires, and never cleared in this class.
	/// </summary>
	private bool over;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		// Paired with the unsubscribe in OnDisable so the static event does not call a disabled
		// controller.
		Bt_GameEventManager.GameOver += this.GO;
	}

	void OnDisable()
	{
		Bt_GameEventManager.GameOver -= this.GO;
	}

	void GO()
	{
		over = true;
	}

	// Use this for initialization
	void Start ()
	{
		// Two separate sources let the roll and fire sounds play at the same time.
		AS_Roll = gameObject.AddComponent<AudioSource>();
		AS_Fire = gameObject.AddComponent<AudioSource>();

		Active_List = new List<tk2dSpriteAnimator>();

		// With timer at 2 and Elap_Time at 2.5, the first enemy appears about 0.5 s after Start.
		timer = 2f;
		Elap_Time = 2.5f;
		Lun = 0;
		Score = 0;
		over = false;

		Path_Collections = new List<Vector3[]>();

		// Must run before any enemy animation can complete, because Ball_Move indexes
		// Path_Collections directly.
		MakePath();

		// All enemies share Enemy_End, so the throw that follows depends on Cur_Enemy's name, not
		// on which animator called back.
		Enemy1.AnimationCompleted = Enemy_End;
		Enemy2.AnimationCompleted = Enemy_End;
		Enemy3.AnimationCompleted = Enemy_End;
		Enemy4.AnimationCompleted = Enemy_End;
		Fire.AnimationCompleted = Fire_End;
	}

	void Fire_End(tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
	{
		sa.gameObject.SetActive(false);
	}

	void Enemy_End(tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
	{
		Ball_Move();
	}

	/// <summary>
	/// iTween calls this with the ball passed as oncompleteparams. Deactivating the ball lets
	/// Update drop it from Active_List. The name reset ends Update's per-type tinting. The collider
	/// and colour are restored because ghost balls had them turned off. At (0,12,-3), Update's
	/// scale formula gives 1.
	/// </summary>
	void MoveEnd(tk2dSpriteAnimator AcBall)
	{
		AcBall.gameObject.SetActive(false);
		AcBall.transform.name = "Bt_Ball(Clone)";
		AcBall.transform.localPosition = new Vector3(0f, 12f, -3f);
		AcBall.transform.localScale = new Vector3(1f, 1f, 1f);
		AcBall.transform.GetComponent<MeshCollider>().enabled = true;
		AcBall.transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
		
		// Returned to the same queue Ball_Move dequeues from, so balls are reused rather than
		// created.
		BallController.Instance.Ball_Queue.Enqueue(AcBall);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Refreshed every frame, though Lun changes only in Ball_Move.
		TM.text = Lun.ToString();

		timer += Time.deltaTime;
		// After game over, timer keeps growing but no enemy is shown.
		if(timer > Elap_Time && !over)
		{
			if(Cur_Enemy != null)
			{
				Cur_Enemy.gameObject.SetActive(false);
			}

			// Integer Range excludes its max, so this yields 1 to 4 with equal chance; default
			// takes 4.
			switch(UnityEngine.Random.Range(1,5))
			{
			case 1:
				Cur_Enemy = Enemy1;
				break;
			case 2:
				Cur_Enemy = Enemy2;
				break;
			case 3:
				Cur_Enemy = Enemy3;
				break;
			default:
				Cur_Enemy = Enemy4;
				break;
			}

			Cur_Enemy.gameObject.SetActive(true);
			Cur_Enemy.Play();

			// Fast phase: Lun 7 gives 7%10 = 7, so fire shows; Lun 12 gives 2, so it does not.
			// Fire_End hides the fire when its clip ends.
			if(Lun%10 > 4)
			{
				Fire.gameObject.SetActive(true);
				Fire.Play();
				Sg.Instance.Play_Fire(AS_Fire);
			}

			// Reset only when an enemy is shown, so the next enemy follows after the Elap_Time
			// that Ball_Move last set.
			timer = 0f;
		}

		for(int i=0; i<Active_List.Count; i++)
		{
			if(Active_List[i].gameObject.activeSelf)
			{
				float Cur_y = Active_List[i].transform.localPosition.y;
				// Balls grow as they fall: y 12 gives scale 1, y 0 gives 1.4, and y -35, where
				// every path ends, gives about 2.57.
				float Scale = (12 - Cur_y) / 30 + 1;
				Active_List[i].transform.localScale = new Vector3(Scale, Scale, 0f);
				if(Active_List[i].transform.name == "type1")
				{
					// Type1 balls fade in from above. Alpha is (y-7)/5: 1 at y 12, 0.5 at y 9.5
					// and 0 at y 7. Below 7 the formula goes negative until y drops under -2,
					// where alpha is forced back to 1.
					Active_List[i].gameObject.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, (Cur_y-7)/5);
					if(Cur_y < -2f)
					{
						Active_List[i].gameObject.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1);
					}
				}
				// Ghost balls of multi-ball throws get no collider and half transparency. This is
				// reapplied every frame, and MoveEnd undoes it.
				if(Active_List[i].transform.name == "type5_2" || Active_List[i].transform.name == "type7_2" || Active_List[i].transform.name == "type7_3")
				{
					Active_List[i].transform.GetComponent<MeshCollider>().enabled = false;
					Active_List[i].transform.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0.5f);
				}
			}
			else
			{
				// The i-- keeps the element that shifted into slot i from being skipped.
				Active_List.Remove(Active_List[i]);
				i--;
			}
		}
	}

	/// <summary>
	/// Increments Lun unless the game is over and sets the next enemy interval. It then launches
	/// one, two or three balls depending on whether Cur_Enemy's name is exactly Enemy1, Enemy2 or
	/// Enemy3; any other name takes the last branch. Each ball is dequeued, renamed for Update and
	/// KEventController, activated, added to Active_List and moved by iTween, with MoveEnd on this
	/// object as the callback.
	/// </summary>
	void Ball_Move()
	{
		if(!over)
		{
			Lun++;
		}

		// Same phase test as the fire in Update: in Lun 5 to 9 of each ten, the gap shortens to
		// 1.3 s.
		if(Lun % 10 > 4)
		{
			Elap_Time = 1.3f;
		}
		else
		{
			Elap_Time = 2.5f;
		}

		if(Cur_Enemy.transform.name == "Enemy1")
		{
			// Range(1,3) gives 1 or 2, so each throw kind has an even chance.
			switch(UnityEngine.Random.Range(1,3))
			{
			case 1:
				// 경로공유때리기: 앞으로 || 뒤로 -> 화면중앙 y10 위
				Vector3[] FB = Path_Collections[UnityEngine.Random.Range(0,4)];
				float FB_Speed = 100f;
				iTween.EaseType FB_Ease = iTween.EaseType.linear;

				tk2dSpriteAnimator Ball1 = BallController.Instance.Ball_Queue.Dequeue();
				Ball1.transform.name = "type1";
				Ball1.gameObject.SetActive(true);
				Active_List.Add(Ball1);

				// iTween speed is distance per second, so a ball's travel time grows with its
				// path's length.
				iTween.MoveTo(Ball1.gameObject,iTween.Hash("path", FB, 
				                                         "speed", FB_Speed,
				                                         "easeType", FB_Ease,
				                                         "oncomplete", "MoveEnd",
				                                         "oncompleteparams", Ball1,
				                                         "oncompletetarget", this.gameObject));
				Sg.Instance.Play_Roll(AS_Roll);
				break;
			default:
				// 탁구공이 공처럼 빗겨가다가 튕겨나감: 옆으로 -> 화면 중앙 y0 위 / 튕겨나가다
				Vector3[] SP_S = Path_Collections[UnityEngine.Random.Range(4,7)];
				float SP_S_Speed = 70f;
				// easeInQuad starts slow and speeds up along the path.
				iTween.EaseType SP_S_Ease = iTween.EaseType.easeInQuad;

				tk2dSpriteAnimator Ball2 = BallController.Instance.Ball_Queue.Dequeue();
				Ball2.transform.name = "type2";
				Ball2.gameObject.SetActive(true);
				Active_List.Add(Ball2);

				iTween.MoveTo(Ball2.gameObject,iTween.Hash("path", SP_S, 
				                                         "speed", SP_S_Speed,
				                                         "easeType", SP_S_Ease,
				                                         "oncomplete", "MoveEnd",
				                                         "oncompleteparams", Ball2,
				                                         "oncompletetarget", this.gameObject));
				Sg.Instance.Play_Roll(AS_Roll);
				break;
			}			
		}

		else if(Cur_Enemy.transform.name == "Enemy2")
		{
			switch(UnityEngine.Random.Range(1,3))
			{
			case 1:
				// 배드민턴처럼 날라옴: 왼쪽으로 -> 화면수직 y20 위 / 또 나감
				Vector3[] U_S = Path_Collections[UnityEngine.Random.Range(7,10)];
				float U_S_Speed = 80f;
				iTween.EaseType U_S_Ease = iTween.EaseType.linear;

				tk2dSpriteAnimator Ball1 = BallController.Instance.Ball_Queue.Dequeue();
				Ball1.transform.name = "type3";
				Ball1.gameObject.SetActive(true);
				Active_List.Add(Ball1);

				iTween.MoveTo(Ball1.gameObject,iTween.Hash("path", U_S, 
				                                         "speed", U_S_Speed,
				                                         "easeType", U_S_Ease,
				                                         "oncomplete", "MoveEnd",
				                                         "oncompleteparams", Ball1,
				                                         "oncompletetarget", this.gameObject));
				Sg.Instance.Play_Roll(AS_Roll);
				break;
			default:
				// 탁구처럼 빗겨가기: 오른쪽
				Vector3[] T_S = Path_Collections[UnityEngine.Random.Range(10,12)];
				float T_S_Speed = 80f;
				iTween.EaseType T_S_Ease = iTween.EaseType.linear;

				tk2dSpriteAnimator Ball2 = BallController.Instance.Ball_Queue.Dequeue();
				Ball2.transform.name = "type4";
				Ball2.gameObject.SetActive(true);
				Active_List.Add(Ball2);

				iTween.MoveTo(Ball2.gameObject,iTween.Hash("path", T_S, 
				                                         "speed", T_S_Speed,
				                                         "easeType", T_S_Ease,
				                                         "oncomplete", "MoveEnd",
				                                         "oncompleteparams", Ball2,
				                                         "oncompletetarget", this.gameObject));
				Sg.Instance.Play_Roll(AS_Roll);
				break;
			}
		}

		else if(Cur_Enemy.transform.name == "Enemy3")
		{
			// Two balls: the first takes path 12 or 13 at random, and the second takes the other,
			// so both mirrored paths are used. Only the second, type5_2, becomes a ghost.
			int select = 0;

			for(int i=0; i<2; i++)
			{
				if(i == 0)
				{
					select = UnityEngine.Random.Range(12,14);
					Vector3[] Llr_S1 = Path_Collections[select];
					float Llr_S1_Speed = 70f;
					iTween.EaseType Llr_S1_Ease = iTween.EaseType.linear;

					tk2dSpriteAnimator Ball1 = BallController.Instance.Ball_Queue.Dequeue();
					Ball1.transform.name = "type5_1";
					Ball1.gameObject.SetActive(true);
					Active_List.Add(Ball1);
					
					iTween.MoveTo(Ball1.gameObject,iTween.Hash("path", Llr_S1, 
					                                         "speed", Llr_S1_Speed,
					                                         "easeType", Llr_S1_Ease,
					                                         "oncomplete", "MoveEnd",
					                                         "oncompleteparams", Ball1,
					                                         "oncompletetarget", this.gameObject));
					Sg.Instance.Play_Roll(AS_Roll);
				}
				else
				{
					// Swaps 12 and 13; select is always one of these after the first pass.
					if(select == 12)
					{
						select = 13;
					}
					else if(select == 13)
					{
						select = 12;
					}
					Vector3[] Llr_S2 = Path_Collections[select];
					float Llr_S2_Speed = 70f;
					iTween.EaseType Llr_S2_Ease = iTween.EaseType.linear;

					tk2dSpriteAnimator Ball2 = BallController.Instance.Ball_Queue.Dequeue();
					Ball2.transform.name = "type5_2";
					Ball2.gameObject.SetActive(true);
					Active_List.Add(Ball2);
					
					iTween.MoveTo(Ball2.gameObject,iTween.Hash("path", Llr_S2, 
					                                         "speed", Llr_S2_Speed,
					                                         "easeType", Llr_S2_Ease,
					                                         "oncomplete", "MoveEnd",
					                                         "oncompleteparams", Ball2,
					                                         "oncompletetarget", this.gameObject));
					Sg.Instance.Play_Roll(AS_Roll);
				}
			}
		}

		else
		{
			switch(UnityEngine.Random.Range(1,3))
			{
			case 1:
				// 화면 앞으로
				Vector3[] Power_S = Path_Collections[UnityEngine.Random.Range(14,18)];
				// Speed 250 makes this the fastest single throw.
				float Power_S_Speed = 250f;
				iTween.EaseType Power_S_Ease = iTween.EaseType.linear;
				
				tk2dSpriteAnimator Ball1 = BallController.Instance.Ball_Queue.Dequeue();
				Ball1.transform.name = "type6";
				Ball1.gameObject.SetActive(true);
				Active_List.Add(Ball1);
				
				iTween.MoveTo(Ball1.gameObject,iTween.Hash("path", Power_S, 
				                                         "speed", Power_S_Speed,
				                                         "easeType", Power_S_Ease,
				                                         "oncomplete", "MoveEnd",
				                                         "oncompleteparams", Ball1,
				                                         "oncompletetarget", this.gameObject));
				Sg.Instance.Play_Roll(AS_Roll);
				break;
			default:
				// 18 19 20 세 경로 모두 + 속도는 지정
				int otherL = 0;
				int otherR = 0;

				// otherL and otherR are the two indices from 18 to 20 not chosen. All three paths
				// get a ball, and the real type7_1 ball lands on a random one.
				int select2 = UnityEngine.Random.Range(18,21);
				if(select2 == 18)
				{
					otherL = 19;
					otherR = 20;
				}
				else if(select2 == 19)
				{
					otherL = 18;
					otherR = 20;
				}
				else if(select2 == 20)
				{
					otherL = 18;
					otherR = 19;
				}

				for(int i=0; i<3; i++)
				{
					if(i == 0)
					{
						Vector3[] AllThree1 = Path_Collections[select2];
						float AllThree1_Speed;
						// Speeds follow path length so the three balls land together. Path 18 is
						// 35 long, so 35/150 ≈ 0.233 s. Paths 19 and 20 are about 38.2 long (15.2
						// across, 35 down), so 38.2/164 ≈ 0.233 s.
						if(select2 == 18)
						{
							AllThree1_Speed = 150f;
						}
						else
						{
							AllThree1_Speed = 164f;
						}
						iTween.EaseType AllThree1_Ease = iTween.EaseType.linear;

						tk2dSpriteAnimator Ball7 = BallController.Instance.Ball_Queue.Dequeue();
						Ball7.transform.name = "type7_1";
						Ball7.gameObject.SetActive(true);
						Active_List.Add(Ball7);
						
						iTween.MoveTo(Ball7.gameObject,iTween.Hash("path", AllThree1, 
						                                         "speed", AllThree1_Speed,
						                                         "easeType", AllThree1_Ease,
						                                         "oncomplete", "MoveEnd",
						                                         "oncompleteparams", Ball7,
						                                         "oncompletetarget", this.gameObject));
						Sg.Instance.Play_Roll(AS_Roll);
					}
					else if(i == 1)
					{
						Vector3[] AllThree2 = Path_Collections[otherL];
						float AllThree2_Speed;
						if(otherL == 18)
						{
							AllThree2_Speed = 150f;
						}
						else
						{
							AllThree2_Speed = 164f;
						}
						iTween.EaseType AllThree2_Ease = iTween.EaseType.linear;
						
						tk2dSpriteAnimator Ball2 = BallController.Instance.Ball_Queue.Dequeue();
						Ball2.transform.name = "type7_2";
						Ball2.gameObject.SetActive(true);
						Active_List.Add(Ball2);
						
						iTween.MoveTo(Ball2.gameObject,iTween.Hash("path", AllThree2, 
						                                         "speed", AllThree2_Speed,
						                                         "easeType", AllThree2_Ease,
						                                         "oncomplete", "MoveEnd",
						                                         "oncompleteparams", Ball2,
						                                         "oncompletetarget", this.gameObject));
						Sg.Instance.Play_Roll(AS_Roll);
					}
					else
					{
						Vector3[] AllThree3 = Path_Collections[otherR];
						float AllThree3_Speed;
						if(otherR == 18)
						{
							AllThree3_Speed = 150f;
						}
						else
						{
							AllThree3_Speed = 164f;
						}
						iTween.EaseType AllThree3_Ease = iTween.EaseType.linear;
						
						tk2dSpriteAnimator Ball3 = BallController.Instance.Ball_Queue.Dequeue();
						Ball3.transform.name = "type7_3";
						Ball3.gameObject.SetActive(true);
						Active_List.Add(Ball3);
						
						iTween.MoveTo(Ball3.gameObject,iTween.Hash("path", AllThree3, 
						                                         "speed", AllThree3_Speed,
						                                         "easeType", AllThree3_Ease,
						                                         "oncomplete", "MoveEnd",
						                                         "oncompleteparams", Ball3,
						                                         "oncompletetarget", this.gameObject));
						Sg.Instance.Play_Roll(AS_Roll);
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Adds paths in a fixed order, and the group indices noted below are what Ball_Move's Range
	/// bounds rely on. Inserting or reordering a path shifts every later group. Every path uses z
	/// -3 and ends at y -35.
	/// </summary>
	void MakePath()
	{
		// type1 // 0 1 2 3
		Vector3[] a1= new Vector3[2];
		// Paths in each pair mirror each other in x; a1 and a2 differ only in the sign of x.
		a1[0] = new Vector3(-6.5f, 0f, -3f);
		a1[1] = new Vector3(23f, -35f, -3f);
		Path_Collections.Add(a1);
		Vector3[] a2= new Vector3[2];
		a2[0] = new Vector3(6.5f, 0f, -3f);
		a2[1] = new Vector3(-23f, -35f, -3f);
		Path_Collections.Add(a2);
		Vector3[] a3= new Vector3[2];
		a3[0] = new Vector3(-7f, 0f, -3f);
		a3[1] = new Vector3(9f, -35f, -3f);
		Path_Collections.Add(a3);
		Vector3[] a4= new Vector3[2];
		a4[0] = new Vector3(7f, 0f, -3f);
		a4[1] = new Vector3(-9f, -35f, -3f);
		Path_Collections.Add(a4);
		
		// type2 // 4 5 6
		Vector3[] b1= new Vector3[4];
		// The first three points of each type2 path coincide at (0,3); only the final point
		// differs.
		b1[0] = new Vector3(0f, 3f, -3f);
		b1[1] = new Vector3(0f, 3f, -3f);
		b1[2] = new Vector3(0f, 3f, -3f);
		b1[3] = new Vector3(25f, -35f, -3f);
		Path_Collections.Add(b1);
		Vector3[] b2= new Vector3[4];
		b2[0] = new Vector3(0f, 3f, -3f);
		b2[1] = new Vector3(0f, 3f, -3f);
		b2[2] = new Vector3(0f, 3f, -3f);
		b2[3] = new Vector3(-25f, -35f, -3f);
		Path_Collections.Add(b2);
		Vector3[] b3= new Vector3[4];
		b3[0] = new Vector3(0f, 3f, -3f);
		b3[1] = new Vector3(0f, 3f, -3f);
		b3[2] = new Vector3(0f, 3f, -3f);
		b3[3] = new Vector3(0f, -35f, -3f);
		Path_Collections.Add(b3);
		
		// type3 // 7 8 9
		Vector3[] c1= new Vector3[6];
		// Each type3 path goes from y 35 to y 5, repeats that point, then heads for one of three
		// final x values.
		c1[0] = new Vector3(0f, 35f, -3f);
		c1[1] = new Vector3(0f, 5f, -3f);
		c1[2] = new Vector3(0f, 5f, -3f);
		c1[3] = new Vector3(0f, 5f, -3f);
		c1[4] = new Vector3(0f, 5f, -3f);
		c1[5] = new Vector3(23f, -35f, -3f);
		Path_Collections.Add(c1);
		Vector3[] c2= new Vector3[6];
		c2[0] = new Vector3(0f, 35f, -3f);
		c2[1] = new Vector3(0f, 5f, -3f);
		c2[2] = new Vector3(0f, 5f, -3f);
		c2[3] = new Vector3(0f, 5f, -3f);
		c2[4] = new Vector3(0f, 5f, -3f);
		c2[5] = new Vector3(-23f, -35f, -3f);
		Path_Collections.Add(c2);
		Vector3[] c3= new Vector3[6];
		c3[0] = new Vector3(0f, 35f, -3f);
		c3[1] = new Vector3(0f, 5f, -3f);
		c3[2] = new Vector3(0f, 5f, -3f);
		c3[3] = new Vector3(0f, 5f, -3f);
		c3[4] = new Vector3(0f, 5f, -3f);
		c3[5] = new Vector3(0f, -35f, -3f);
		Path_Collections.Add(c3);
		
		// type4 // 10 11
		Vector3[] d1= new Vector3[5];
		// d2 is d1 mirrored in x.
		d1[0] = new Vector3(-1f, 2f, -3f);
		d1[1] = new Vector3(-6f, 6f, -3f);
		d1[2] = new Vector3(1f, 8f, -3f);
		d1[3] = new Vector3(5f, 1f, -3f);
		d1[4] = new Vector3(-13f, -35f, -3f);
		Path_Collections.Add(d1);
		Vector3[] d2= new Vector3[5];
		d2[0] = new Vector3(1f, 2f, -3f);
		d2[1] = new Vector3(6f, 6f, -3f);
		d2[2] = new Vector3(-1f, 8f, -3f);
		d2[3] = new Vector3(-5f, 1f, -3f);
		d2[4] = new Vector3(13f, -35f, -3f);
		Path_Collections.Add(d2);
		
		
		// type5 // 12 13
		Vector3[] e1= new Vector3[3];
		e1[0] = new Vector3(-5f, 8f, -3f);
		e1[1] = new Vector3(8f, 0f, -3f);
		e1[2] = new Vector3(-15f, -35f, -3f);
		Path_Collections.Add(e1);
		Vector3[] e2= new Vector3[3];
		e2[0] = new Vector3(5f, 8f, -3f);
		e2[1] = new Vector3(-8f, 0f, -3f);
		e2[2] = new Vector3(15f, -35f, -3f);
		Path_Collections.Add(e2);
		
		
		// type6 // 14 15 16 17
		Vector3[] f1= new Vector3[2];
		f1[0] = new Vector3(3f, 0f, -3f);
		f1[1] = new Vector3(12f, -35f, -3f);
		Path_Collections.Add(f1);
		Vector3[] f2= new Vector3[2];
		f2[0] = new Vector3(-3f, 0f, -3f);
		f2[1] = new Vector3(-12f, -35f, -3f);
		Path_Collections.Add(f2);
		Vector3[] f3= new Vector3[2];
		f3[0] = new Vector3(5.6f, 0f, -3f);
		f3[1] = new Vector3(22f, -35f, -3f);
		Path_Collections.Add(f3);
		Vector3[] f4= new Vector3[2];
		f4[0] = new Vector3(-5.6f, 0f, -3f);
		f4[1] = new Vector3(-22f, -35f, -3f);
		Path_Collections.Add(f4);
		
		// type7
		// 18 19 20
		Vector3[] g1= new Vector3[2];
		// g1 runs straight down, while g2 and g3 mirror each other, so Ball_Move gives them equal
		// speeds.
		g1[0] = new Vector3(0f, 0f, -3f);
		g1[1] = new Vector3(0f, -35f, -3f);
		Path_Collections.Add(g1);
		Vector3[] g2= new Vector3[2];
		g2[0] = new Vector3(5.3f, 0f, -3f);
		g2[1] = new Vector3(20.5f, -35f, -3f);
		Path_Collections.Add(g2);
		Vector3[] g3= new Vector3[2];
		g3[0] = new Vector3(-5.3f, 0f, -3f);
		g3[1] = new Vector3(-20.5f, -35f, -3f);
		Path_Collections.Add(g3);
		
	}

	/// <summary>
	/// Set in the Inspector to preview a path; OnDrawGizmos draws it in the Scene view through
	/// iTween.DrawPath.
	/// </summary>
	public Vector3[] test;
	void OnDrawGizmos()
	{
		if(test != null && test.Length>0)
		{
			iTween.DrawPath(test);
		}
	}
}
