using UnityEngine;

/// <summary>
/// The bowling game's sound manager. The first instance is kept across the three scenes; a later
/// copy destroys its own object, as EasySDK's does.
/// </summary>
public class Sg : MonoBehaviour
{
		public static Sg Instance;
		//声音开关
		public bool SoundState = true;
		//音效
		public AudioClip Title;
		public AudioClip Enter;
		public AudioClip InGame;
		public AudioClip Fire;
		public AudioClip Roll;
		public AudioClip Hit2;
		public AudioClip Hit3;

		void Awake ()
		{
				if (Instance == null) {
						Instance = this;
						DontDestroyOnLoad (this.gameObject);
				} else if (this != Instance) {
						Destroy (this.gameObject);
				}
		}

		public void Play_Title (AudioSource AS)
		{
				Play (AS, Title);
		}

		public void Play_Enter (AudioSource AS)
		{
				Play (AS, Enter);
		}

		public void Play_InGame (AudioSource AS)
		{
				Play (AS, InGame);
		}

		public void Play_Fire (AudioSource AS)
		{
				Play (AS, Fire);
		}

		public void Play_Roll (AudioSource AS)
		{
				Play (AS, Roll);
		}

		public void Play_Hit2 (AudioSource AS)
		{
				Play (AS, Hit2);
		}

		public void Play_Hit3 (AudioSource AS)
		{
				Play (AS, Hit3);
		}

		// Puts the clip on the source and plays it, only while the sound is on.
		private void Play (AudioSource AS, AudioClip clip)
		{
				if (SoundState) {
						AS.clip = clip;
						AS.Play ();
				}
		}
}
