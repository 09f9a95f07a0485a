/*
 * Bobs an object along its local x axis by 0.04 per frame: between 12 and 14 if it starts at a
 * positive x, and between -14 and -12 if it starts at a negative x.
 */
using UnityEngine;

public class ArrowAnim : MonoBehaviour
{
		//移动速度
		private float speed;
		//原始位置
		private float Og_Position;

		// Use this for initialization
		void Start ()
		{
				speed = 0.04f;
				Og_Position = transform.localPosition.x;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Og_Position > 0) {
						transform.localPosition += new Vector3 (speed, 0, 0);
						if (transform.localPosition.x > 14f) {
								speed = -0.04f;
						} else if (transform.localPosition.x < 12f) {
								speed = 0.04f;
						}
				} else if (Og_Position < 0) {
						// This side subtracts speed, so the signs are mirrored: a speed of 0.04
						// moves it left.
						transform.localPosition -= new Vector3 (speed, 0, 0);
						if (transform.localPosition.x > -12f) {
								speed = 0.04f;
						} else if (transform.localPosition.x < -14f) {
								speed = -0.04f;
						}
				}
		}
}
