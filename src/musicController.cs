/*
 * Shares one AudioSource through static methods for menu music, game music and one-shot sounds.
 * Start must run before any of them is used, since it stores the source, title object and menu
 * clip they rely on. The setting lives in PlayerPrefs under "musicOn": 0 means never set and
 * becomes 2, 1 is off, and 2 is on.
 */
using UnityEngine;

public class musicController : MonoBehaviour {

	public const string musicS = "musicOn";
	public static bool musicOn;

	public GameObject musicButtonGraphic;
	public static AudioSource musicSource;
	public AudioClip menuMusic;
	private static AudioClip menuMusicStatic;
	public GameObject title;
	private static GameObject titleStatic;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(musicS) == 0){
			PlayerPrefs.SetInt(musicS,2);
		}
		musicOn = !(PlayerPrefs.GetInt (musicS)==1);
		tk2dSlicedSprite sprite = musicButtonGraphic.GetComponent<tk2dSlicedSprite>();
		sprite.spriteId = sprite.GetSpriteIdByName(musicOn ? musicS : "musicOff");

		musicSource = gameObject.GetComponent<AudioSource>();
		titleStatic = title;
		menuMusicStatic = menuMusic;
		showTitle();
	}

	public static void showTitle(){
		play(menuMusicStatic,true);
		titleStatic.SetActive(true);
	}

	public static bool resume(){
		if(musicOn && ! musicSource.isPlaying){
			musicSource.Play();
		}
		return musicSource.isPlaying;
	}

	public static void pause(){
		if(musicSource.isPlaying){
			musicSource.Pause();
		}
	}

	public static void playSound(AudioClip clip){
		if(musicOn){
			musicSource.PlayOneShot(clip);
		}
	}

	public static void play(AudioClip clip,bool isLoop){
		if(musicSource!=null && musicSource.isPlaying){
			musicSource.Stop();
		}
		// Stopping comes first, so play(null, ...) just silences the source.
		if(clip==null){
			return ;
		}
		// With music off, no new clip starts, though the current one has already been stopped.
		if(musicOn){
			musicSource.clip = clip;
			musicSource.loop = isLoop;
			musicSource.Play();
		}
	}

	public static void play(){
		// resume restarts a paused track; if nothing is playing after that, the menu music starts
		// instead.
		if(!resume()){
			play(menuMusicStatic,true);
		}
	}
}
