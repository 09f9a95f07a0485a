/*
 * Flashes lightning every 2 s: L1 shows for 0.1 s, then L2 for 0.2 s, each step scheduled by the
 * one before.
 */
using UnityEngine;

public class LightingController : MonoBehaviour 
{
	public tk2dSprite L1;
	public tk2dSprite L2;

	// Use this for initialization
	void Start () 
	{
		InvokeRepeating("Lighting",0f,2f);
	}
	
	void Lighting()
	{
		L1.gameObject.SetActive(true);
		Invoke("L1Over", 0.1f);
	}

	void L1Over()
	{
		L1.gameObject.SetActive(false);
		L2.gameObject.SetActive(true);
		Invoke("L2Over", 0.2f);
	}

	void L2Over()
	{
		L2.gameObject.SetActive(false);
	}
}
