/*
 * Holds static share, invite, other-game and top-record entry points, each with an empty body, so
 * calling them has no effect.
 */
using UnityEngine;

public class shareAndSoOn : MonoBehaviour {
	public static void shareGame(){
	}

	public static void inviteGame(){
	}

	public static void otherGame(){
	}

	public static void topRecord(){
	}
}
