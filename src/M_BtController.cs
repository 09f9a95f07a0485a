/*
 * Runs the in-game pause menu: pausing raises GamePause, slides M_Q1 to y 0 and then freezes time;
 * continuing restores time, slides the panel back to y 65 and raises GameStart; leaving fades M_Q2
 * in and loads InitialScene. Awake sets Instance so SceneCotroller can start the same fade.
 */
using UnityEngine;

public class M_BtController : MonoBehaviour 
{
	public static M_BtController Instance;
	
	public GameObject M_Q1;
	public GameObject M_Q2;
	public AudioSource AS1;
	public AudioSource AS2;
	
	public bool Shadow;
	private float Q_Alpha;
	
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable ()
	{
		GameEventManager.GamePause += BMusic_GP;
		GameEventManager.GameStart += BMusic_GS;
	}
	
	void OnDisable()
	{
		GameEventManager.GamePause -= BMusic_GP;
		GameEventManager.GameStart -= BMusic_GS;
	}
	
	void Start () 
	{
		// The two public sources are replaced by components added here, so inspector assignments
		// do not survive Start.
		AS1 = gameObject.AddComponent<AudioSource>();
		
		AS2 = gameObject.AddComponent<AudioSource>();
		
		Shadow = false;
		Q_Alpha = 0;
	}
	
	void BMusic_GP()
	{
		if(Sg.Instance.SoundState && AS2.isPlaying)
		{
			AS2.Pause();
		}
	}
	
	void BMusic_GS()
	{
		if(Sg.Instance.SoundState)
		{
			AS2.Play();
		}
	}
	
	void Update()
	{
		if(Shadow)
		{
			M_Q2.SetActive(true);
			// Alpha rises 2 per second and reaches 1 after 0.5 s, which matches the 0.5 s delay
			// before the scene loads.
			Q_Alpha += Time.deltaTime * 2;
			M_Q2.renderer.material.color = new Color(1f, 1f, 1f, Q_Alpha);
		}
	}
	
	public void Pause_Onclick()
	{
		GameEventManager.TriggerGamePause();
		Sg.Instance.Play_Enter(AS1);
		iTween.MoveTo(M_Q1,iTween.Hash("y", 0, "time",0.1f, "easeType",iTween.EaseType.easeInSine,
			                             "oncomplete", "PauseTime", "oncompletetarget", gameObject));
	}
	
	void PauseTime()
	{
		Time.timeScale = 0f;
	}
	
	void Continue_OnClick()
	{
		Time.timeScale = 1f;
		Sg.Instance.Play_Enter(AS1);
		iTween.MoveTo(M_Q1,iTween.Hash("y", 65, "time",0.1f, "easeType",iTween.EaseType.easeInSine));	
		GameEventManager.TriggerGameStart();
	}
	
	void Main_Menu()
	{
		Time.timeScale = 1f;
		Sg.Instance.Play_Enter(AS1);
		Shadow = true;
		Invoke("Inv", 0.5f);
	}
	
	void Inv()
	{
		Application.LoadLevel("InitialScene");
	}

}
