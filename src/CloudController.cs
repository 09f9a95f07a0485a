/*
 * Moves clouds across the sky from a pool of four, alternating between the two prefabs. Every 4 s
 * CloudCtrl takes one from the queue, places it at the left edge with a random height and scale,
 * and sends it right at 10 units per second. AnimEnd hides it and returns it to the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CloudController : MonoBehaviour 
{
	public tk2dSprite Prefab1;
	public tk2dSprite Prefab2;

	Queue<tk2dSprite> Cloud_Queue;

	// Use this for initialization
	void Start () 
	{
		Cloud_Queue = new Queue<tk2dSprite>(4);

		for (int i=0; i<4; i++)
		{
			tk2dSprite obj;
			if(i%2 == 0)
			{
				obj = Instantiate(Prefab1) as tk2dSprite;
			}
			else
			{
				obj = Instantiate(Prefab2) as tk2dSprite;
			}
			obj.transform.parent = this.transform;
			Cloud_Queue.Enqueue(obj);
		}

		InvokeRepeating("CloudCtrl",0f,4f);
	}

	Vector3[] path;
	void CloudCtrl()
	{
		// Integer Range, so the height is a whole number from 20 to 26.
		float RanHight = UnityEngine.Random.Range(20,27);
		tk2dSprite cloud = Cloud_Queue.Dequeue();
		cloud.transform.localPosition = new Vector3(-27f, RanHight, -0.8f);
		cloud.transform.localScale = new Vector3(UnityEngine.Random.Range(0.5f,1f), UnityEngine.Random.Range(0.5f,1f), 1f);
		cloud.gameObject.SetActive(true);

		path = new Vector3[2];
		path[0] = new Vector3(0f, RanHight, -0.8f);
		path[1] = new Vector3(27f, RanHight, -0.8f);

		iTween.MoveTo(cloud.gameObject,iTween.Hash("path", path, "speed", 10, "easeType", iTween.EaseType.linear, "oncomplete", "AnimEnd", "oncompleteparams", cloud,  "oncompletetarget", this.gameObject));
	}

	void AnimEnd(tk2dSprite cloud)
	{
		cloud.gameObject.SetActive(false);
		Cloud_Queue.Enqueue(cloud);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
