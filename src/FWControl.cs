/*
 * Pulses the record panel's scale between about 0.7 and 0.9 while it is active. If
 * Statistic.Celebrate is already set when Start runs, it also fires two pooled firework animations
 * every second. Each finished animation hides itself and goes back into the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FWControl : MonoBehaviour
{
		//烟花预设体
		public tk2dSpriteAnimator Prefab;
	//记录面板
		public Transform Recoard;
		//循环使用的容器
		private Queue<tk2dSpriteAnimator> Fw_Queue;
		//参与缩放的速度参数，这个变量视算法而定
		private float speed;

		//缩放的大小限定
		//0.9,0.7

		// Use this for initialization
		void Start ()
		{
				speed = 0.003f;
				Fw_Queue = new Queue<tk2dSpriteAnimator> (5);
				for (int i = 0; i < 5; i++) {
						tk2dSpriteAnimator temp = Instantiate (Prefab)as tk2dSpriteAnimator;
						temp.transform.parent = this.transform;
						temp.AnimationCompleted = Anim_End;
						Fw_Queue.Enqueue(temp);

				}

				if (Statistic.Celebrate) {
						InvokeRepeating("PlayFire",1f,1f);
				}

		}

		private void Anim_End (tk2dSpriteAnimator sa, tk2dSpriteAnimationClip sac)
		{
				sa.gameObject.SetActive (false);
				Fw_Queue.Enqueue (sa);


		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Recoard.gameObject.activeSelf) {
						Recoard.gameObject.transform.localScale -= new Vector3 (speed, speed, 0);

						if (Recoard.gameObject.transform.localScale.x < 0.7f) {
								speed=-0.003f;
						}

						if (Recoard.gameObject.transform.localScale.x > 0.9f) {
								speed=0.003f;
						}
				}
		}

		private void PlayFire ()
		{
				for(int i=0;i<2;i++){
					// Dequeue throws on an empty queue. Five fireworks are pooled and two leave
					// each second, so each clip must finish within about two seconds.
					tk2dSpriteAnimator temp=Fw_Queue.Dequeue();
					//随机烟花的位置
					temp.gameObject.transform.localPosition = new Vector3 (Random.Range (-17, 17), Random.Range (0, 30), -3f);
					temp.gameObject.SetActive(true);
					temp.Play();
				}

		}
}
