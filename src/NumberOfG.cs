/*
 * Watches ten G sprites and raises GameOver once none has an enabled collider; GEventController
 * turns its own collider off when hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class NumberOfG : MonoBehaviour 
{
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
   
    private List<tk2dSprite> G_List;
	
	void Start()
	{
		G_List = new List<tk2dSprite>();
		G_List.Add(G1);
		G_List.Add(G2);
		G_List.Add(G3);
		G_List.Add(G4);
		G_List.Add(G5);
		G_List.Add(G6);
		G_List.Add(G7);
		G_List.Add(G8);
		G_List.Add(G9);
		G_List.Add(G10);		
	}
	
	void Update() 
	{
	    int num = 0;
	    for (int i = 0; i < 10; i++)
	    {
	        if (G_List[i].gameObject.collider.enabled)
	        {
	            num++;
	        }
       	
	        
	    }
       
    	if (num == 0)
    	{
        	GameEventManager.TriggerGameOver();
        	// Disabling the component stops Update, so GameOver is raised only once even though
        	// the count stays at zero.
        	enabled = false;
    	}
	}
}
