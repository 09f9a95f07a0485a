/*
 * Instantiates one light sprite under this object and toggles its colour every 0.8 s. It also
 * subscribes to three game events, unsubscribing in OnDestroy.
 */
using UnityEngine;

public class LightController : MonoBehaviour 
{
	public tk2dSprite Prefab;
	tk2dSprite Light;

	// Use this for initialization
	void Start () 
	{
		Bt_GameEventManager.GamePause += this.Back_GP;
		Bt_GameEventManager.GameStart += this.Back_GS;
		Bt_GameEventManager.GameOver += this.Back_GO;

		Light = Instantiate(Prefab) as tk2dSprite;
		Light.transform.parent = this.transform;

		InvokeRepeating("LightCtrl", 0f, 0.8f);
	}

	void OnDestroy ()
	{
		Bt_GameEventManager.GamePause -= this.Back_GP;
		Bt_GameEventManager.GameStart -= this.Back_GS;
		Bt_GameEventManager.GameOver -= this.Back_GO;
	}

	void Back_GP ()
	{
		
	}
	
	void Back_GS ()
	{
		
	}
	
	void Back_GO ()
	{
		
	}

	void LightCtrl()
	{
		// Green at 1 means the light is white, so the next colour is the tint with green 0.286.
		if(Light.color.g == 1)
		{
			Light.color = new Color (1f, 0.286f, 1f, 1f);
		}
		else
		{
			Light.color = new Color (1f, 1f, 1f, 1f);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
