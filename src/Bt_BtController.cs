/*
 * Runs mode 2's pause panel and end fade. While enabled, it listens to Bt_GameEventManager: it
 * pauses and resumes the back music, and on game over it fades the shade in before loading
 * EndScene. Pause_Onclick slides the panel in and freezes time once the tween ends.
 */
using UnityEngine;

public class Bt_BtController : MonoBehaviour 
{
	public static Bt_BtController Instance;
	
	public GameObject Bt_Q1;
	public GameObject Bt_Q2;
	public AudioSource AS_Button;
	public AudioSource AS_Back;
	
	public bool Shadow;
	private float Q_Alpha;
	
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable ()
	{
		Bt_GameEventManager.GamePause += BMusic_GP;
		Bt_GameEventManager.GameStart += BMusic_GS;
		Bt_GameEventManager.GameOver += Scene_GO;
	}
	
	void OnDisable()
	{
		Bt_GameEventManager.GamePause -= BMusic_GP;
		Bt_GameEventManager.GameStart -= BMusic_GS;
		Bt_GameEventManager.GameOver -= Scene_GO;
	}
	
	void Start () 
	{
		AS_Button = gameObject.AddComponent<AudioSource>();
		
		AS_Back = gameObject.AddComponent<AudioSource>();
		
		Shadow = false;
		Q_Alpha = 0;
	}
	
	void BMusic_GP()
	{
		if(Sg.Instance.SoundState && AS_Back.isPlaying)
		{
			AS_Back.Pause();
		}
	}
	
	void BMusic_GS()
	{
		if(Sg.Instance.SoundState)
		{
			AS_Back.Play();
		}
	}
	
	// K is down: the shade fades in and the end scene follows, as in mode 1.
	void Scene_GO()
	{
		Shadow = true;
		Invoke("Inv_End", 0.5f);
	}
	
	void Update()
	{
		if(Shadow)
		{
			Bt_Q2.SetActive(true);
			// Alpha rises 2 per second, so the shade is opaque after 0.5 seconds, the same delay
			// both Invokes wait before a scene load.
			Q_Alpha += Time.deltaTime * 2;
			Bt_Q2.renderer.material.color = new Color(1f, 1f, 1f, Q_Alpha);
		}
	}
	
	public void Pause_Onclick()
	{
		Bt_GameEventManager.TriggerGamePause();
		Sg.Instance.Play_Enter(AS_Button);
		// Time stops only in the tween's oncomplete, so the 0.1-second slide can finish first.
		iTween.MoveTo(Bt_Q1,iTween.Hash("y", 0, "time",0.1f, "easeType",iTween.EaseType.easeInSine,
			                             "oncomplete", "PauseTime", "oncompletetarget", gameObject));
	}
	
	void PauseTime()
	{
		Time.timeScale = 0f;
	}
	
	void Continue_OnClick()
	{
		Time.timeScale = 1f;
		Sg.Instance.Play_Enter(AS_Button);
		iTween.MoveTo(Bt_Q1,iTween.Hash("y", 65, "time",0.1f, "easeType",iTween.EaseType.easeInSine));	
		Bt_GameEventManager.TriggerGameStart();
	}
	
	void Main_Menu()
	{
		// Time must run again before the Invoke, which counts scaled time and would never fire at
		// scale 0.
		Time.timeScale = 1f;
		Sg.Instance.Play_Enter(AS_Button);
		Shadow = true;
		Invoke("Inv", 0.5f);
	}
	
	void Inv()
	{
		Application.LoadLevel("InitialScene");
	}
	
	void Inv_End()
	{
		Application.LoadLevel("EndScene");
	}

}
