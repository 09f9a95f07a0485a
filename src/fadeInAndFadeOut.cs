/*
 * Pulses the sprite's alpha for as long as it runs: fadeOut and fadeIn start each other in turn,
 * changing alpha by 0.01 per frame. Each fade therefore takes about 100 frames, and a fully
 * visible sprite holds for one second before fading again. Enabling starts with a fade-out.
 */
using UnityEngine;
using System.Collections;

public class fadeInAndFadeOut : MonoBehaviour {

	private tk2dSprite sprite;
	
	// Use this for initialization
	void OnEnable () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		StartCoroutine(fadeOut());
	}

	private Color setColor(Color c,bool add){
		return new Color(c.r, c.g, c.b, add ? c.a + 0.01f : c.a - 0.01f);
	}

	private IEnumerator fadeIn(){
		while (sprite.color.a < 1){
			sprite.color = setColor(sprite.color,true);
			yield return 0;
		}
		yield return new WaitForSeconds(1f);
		StartCoroutine(fadeOut());
	}

	private IEnumerator fadeOut(){
		while (sprite.color.a > 0){
			sprite.color = setColor(sprite.color,false);
			yield return 0;
		}
		yield return 10;
		StartCoroutine(fadeIn());
	}
}
