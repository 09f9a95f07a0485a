/*
 * Fills a queue with ten clones of the ball prefab, each reparented under this object, for other
 * scripts to take through the static Instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallController : MonoBehaviour 
{
	public static BallController Instance;

	public tk2dSpriteAnimator Prefab;

	public Queue<tk2dSpriteAnimator> Ball_Queue;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		Ball_Queue = new Queue<tk2dSpriteAnimator>(10);

		for(int i=0; i<10; i++)
		{
			tk2dSpriteAnimator clone = Instantiate(Prefab) as tk2dSpriteAnimator;
			clone.transform.parent = this.transform;
			Ball_Queue.Enqueue(clone);
		}
	}
}
