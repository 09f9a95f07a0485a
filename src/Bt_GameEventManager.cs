/*
 * Static start, over and pause events for mode 2. Each Trigger method raises its event only when a
 * handler is subscribed, so triggering with none does nothing.
 */
using UnityEngine;

public static class Bt_GameEventManager 
{
	
	public delegate void GameEvent();
	
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
    public static event GameEvent GamePause;
	
	public static void TriggerGameStart()
	{
		if (GameStart != null)
		{
			GameStart();
 		}
	}
	
	public static void TriggerGameOver()
	{
		if (GameOver != null)
		{
			GameOver();
 		}
	}
	
	public static void TriggerGamePause()
	{
		if (GamePause != null)
		{
			GamePause();
 		}
	}
	
	
}
