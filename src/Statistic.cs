/*
 * Ranks the finished run on the results screen. Start reads the mode saved by the title screen and
 * merges the run's score with that mode's three stored best scores. It saves the scores sorted and
 * fills the text meshes. It also sets the static Celebrate flag, which FWControl reads, and shows
 * the Recoard sprite when the run placed.
 */
using UnityEngine;

public class Statistic : MonoBehaviour
{
		//准备好的显示面板
		public tk2dTextMesh Top1;
		public tk2dTextMesh Top2;
		public tk2dTextMesh Top3;
		public tk2dTextMesh Score;
		public tk2dSprite Recoard;
		//庆祝标识符
		public static bool Celebrate;
		//模式
		int mode;

		// Use this for initialization
		void Start ()
		{
				// This is reset first because the static flag outlives scenes; a mode other than 1
				// or 2 leaves it false and skips ranking.
				Celebrate = false;
				mode = PlayerPrefs.GetInt ("scene");

				if (mode == 1) {
						QS1 ();	
				} else if (mode == 2) {
						QS2 ();	
				}

		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
		//普通模式

		private void QS1 ()
		{
				int[] Max = new int[4];     
		
				if (PlayerPrefs.HasKey ("Top1")) {                                                                       			                    
						Max[0]= PlayerPrefs.GetInt ("Top1");
				} else {
						Max[0]=0;
				}


				if (PlayerPrefs.HasKey ("Top2")) {
						Max[1]= PlayerPrefs.GetInt ("Top2");
				} else {
						Max[1]=0;
				}


				if (PlayerPrefs.HasKey ("Top3")) {
						Max[2]= PlayerPrefs.GetInt ("Top3");
				} else {
						Max[2]=0;
				}


				Max[3]=SceneCotroller.Instance.Display;


				// Swaps whenever a later entry is larger, which leaves Max in descending order;
				// for example, stored 10, 8, 5 and a run of 9 give 10, 9, 8, 5.
				for (int i=0; i<4; i++) {
						for (int j =i+1; j<4; j++) {
								if (Max [i] < Max [j]) {
										int t = Max [i];
										Max [i] = Max [j];
										Max [j] = t;
								}
						}
				}
		
				PlayerPrefs.SetInt ("Top1", Max [0]);
				PlayerPrefs.SetInt ("Top2", Max [1]);
				PlayerPrefs.SetInt ("Top3", Max [2]);
				// Top4 keeps the value that dropped out of the top three.
				PlayerPrefs.SetInt ("Top4", Max [3]);
		
				Top1.text = "No1.       " + Max [0]+"球";
				Top2.text = "No2.       " + Max [1]+"球";
				Top3.text = "No3.       " + Max [2]+"球";

				Score.text = SceneCotroller.Instance.Display.ToString ();

				// Tying the best score also celebrates, and so does a first run of 0 when no
				// scores are stored.
				if (Max [0] == SceneCotroller.Instance.Display) {
						Celebrate=true;
				}

				// Max[3] is the lowest of the four, so the sprite shows when the run beat at least
				// one stored score. A run that ties the lowest, such as 5 against 10, 8, 5, does
				// not show it.
				if (Max[3] != SceneCotroller.Instance.Display) {
						Recoard.gameObject.SetActive (true);
				}
		}
		//百蹅模式
	
		private void QS2 ()
		{
				int[] Max = new int[4];     
				
				if (PlayerPrefs.HasKey ("BT_Top1")) {                                                                       			                    
						Max[0]= PlayerPrefs.GetInt ("BT_Top1");
				} else {
						Max[0]=0;
				}
				
				
				if (PlayerPrefs.HasKey ("BT_Top2")) {
						Max[1]= PlayerPrefs.GetInt ("BT_Top2");
				} else {
						Max[1]=0;
				}
				
				
				if (PlayerPrefs.HasKey ("BT_Top3")) {
						Max[2]= PlayerPrefs.GetInt ("BT_Top3");
				} else {
						Max[2]=0;
				}
				
				
				// Ranks the same way as QS1, using the BT_ keys and Lun as the run's score.
				Max[3]=Bt_SceneController.Instance.Lun;
				
				
				for (int i=0; i<4; i++) {
						for (int j =i+1; j<4; j++) {
								if (Max [i] < Max [j]) {
										int t = Max [i];
										Max [i] = Max [j];
										Max [j] = t;
								}
						}
				}
				
				PlayerPrefs.SetInt ("BT_Top1", Max [0]);
				PlayerPrefs.SetInt ("BT_Top2", Max [1]);
				PlayerPrefs.SetInt ("BT_Top3", Max [2]);
				PlayerPrefs.SetInt ("BT_Top4", Max [3]);
				
				Top1.text = "No1.       " + Max [0]+"球";
				Top2.text = "No2.       " + Max [1]+"球";
				Top3.text = "No3.       " + Max [2]+"球";
				
				Score.text = Bt_SceneController.Instance.Lun.ToString ();
				
				if (Max [0] == Bt_SceneController.Instance.Lun) {
						Celebrate=true;
				}

				if (Max[3] != Bt_SceneController.Instance.Lun) {
						Recoard.gameObject.SetActive (true);
				}
		}


}
