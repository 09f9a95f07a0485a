/*
 * Drives the title screen. It shows the stored best score for each mode, keeps the title music
 * playing and matches the sound buttons to the shared sound state. Each start button saves its
 * mode number, fades in a dark overlay and loads MainScene half a second later. Mode_OnClick
 * slides two button panels in and out, and the share and feedback buttons hand off to EasySDK.
 */
using UnityEngine;

public class BtControl : MonoBehaviour
{
		//音效组件
		AudioSource AS_Button;
		AudioSource AS_Back;
		//最高消灭数
		public tk2dTextMesh TM;
		public tk2dTextMesh TM2;
		public tk2dSlicedSprite Normal_pic;
		public tk2dSlicedSprite Super_pic;
		//黑色阴影和边界
		public GameObject I_Q1;
		//黑色渐变速率
		private float Q_Alpha;
		//阴影开关
		private bool Shadow;
		public Transform B1;
		public Transform B2;

		void Awake ()
		{
		}

		// Use this for initialization
		void Start ()
		{
				AS_Button = gameObject.AddComponent<AudioSource> ();
				AS_Back = gameObject.AddComponent<AudioSource> ();
				Q_Alpha = 0;
				Shadow = false;

				//记录最高数据
				int Num = PlayerPrefs.GetInt ("Top1");
				// GetInt yields 0 for a missing key, and this check also turns a negative stored
				// score into 0.
				if (Num <= 0)
						Num = 0;
				TM.text = "best:" + Num;

				int Num2 = PlayerPrefs.GetInt ("BT_Top1");
				if (Num2 <= 0)
						Num2 = 0;
				TM2.text = "best:" + Num2;

		}
	
		// Update is called once per frame
		void Update ()
		{
				// Asks Sg to play the title track on AS_Back on every frame where that source is
				// silent, including the first frame after Start.
				if (!AS_Back.isPlaying) {
						Sg.Instance.Play_Title (AS_Back);
				}
		
				if (Sg.Instance.SoundState) {
						Super_pic.spriteId = Normal_pic.spriteId = 16;
				} else {
						Super_pic.spriteId = Normal_pic.spriteId = 17;
				}
		
				if (Shadow) {
						I_Q1.SetActive (true);
			
						// Alpha grows by 2 per second, so the overlay is opaque about 0.5 s after
						// a start button is pressed, which is the delay before MainScene loads.
						Q_Alpha += Time.deltaTime * 2f;
						I_Q1.renderer.material.color = new Color (1f, 1f, 1f, Q_Alpha);
				}
				if (Input.GetKey (KeyCode.Escape)) {
						Application.Quit ();
				}
		}

		//声音开关
		public void SoundControl ()
		{
				if (Sg.Instance.SoundState) {

						Sg.Instance.SoundState = false;
						AS_Button.mute = true;
						AS_Back.mute = true;

						
				
				} else {

						Sg.Instance.SoundState = true;
						AS_Button.mute = false;
						AS_Back.mute = false;
				
				}
		}

		public void Start_OnClick ()
		{
				// Statistic reads this key to rank the run under the normal keys (1) or the BT_
				// keys (2).
				PlayerPrefs.SetInt ("scene", 1);
				Sg.Instance.Play_Enter (AS_Button);
				Shadow = true;
				Invoke ("_Inv", 0.5f);
		}

		private void _Inv ()
		{
				Application.LoadLevel ("MainScene");
		}

		public void Start2_OnClick ()
		{
				PlayerPrefs.SetInt ("scene", 2);
				Sg.Instance.Play_Enter (AS_Button);
				Shadow = true;
				Invoke ("_Inv2", 0.5f);
		}
	
		private void _Inv2 ()
		{
				Application.LoadLevel ("MainScene");
		}

		//选项开关
		public void End_OnClick ()
		{
				Sg.Instance.Play_Enter (AS_Button);
				Application.Quit ();
		}

		public void Mode_OnClick ()
		{
				Sg.Instance.Play_Enter (AS_Button);
				if (B1.localPosition.x == 0) {
						iTween.MoveTo (B1.gameObject, iTween.Hash ("x", -48.7f, "time", 0.5f, "easeType", iTween.EaseType.easeInSine));
						iTween.MoveTo (B2.gameObject, iTween.Hash ("x", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInSine));
				} else if (B1.localPosition.x < 0) {
						iTween.MoveTo (B1.gameObject, iTween.Hash ("x", 0f, "time", 0.5f, "easeType", iTween.EaseType.easeInSine));
						iTween.MoveTo (B2.gameObject, iTween.Hash ("x", 48.7f, "time", 0.5f, "easeType", iTween.EaseType.easeInSine));
				}
		}

		public void ShowShare(){
				EasySDK.CallShare("#逆反保龄球#,小伙伴们,快来和我一起玩魔球吧~");
		}

		public void ShowFeedback(){
				EasySDK.CallFeedBack();
		}
}
