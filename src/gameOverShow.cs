/*
 * Keeps the top three scores in the PlayerPrefs keys score0 to score2, highest first. setScore
 * ranks backgroundMove.score into that list, reloads it and fills four labels: the round's score,
 * then the three records.
 */
using UnityEngine;

public class gameOverShow : MonoBehaviour {

	public tk2dTextMesh[] scores;
	public GameObject scoreBoard;
	public static int[] score; 

	/// <summary>
	/// Missing keys read as 0, so an empty list ranks any score first.
	/// </summary>
	private void getScores(){
		if(score==null){
			score = new int[3];
		}
		score[0] = PlayerPrefs.GetInt("score0");	
		score[1] = PlayerPrefs.GetInt("score1");
		score[2] = PlayerPrefs.GetInt("score2");

		scoreBoard.SetActive(false);
	}
	
	private void setScore(){
		getScores();
		// The score takes the first slot it reaches, and the slots below it shift down one.
		if(backgroundMove.score >= score[0]){
			PlayerPrefs.SetInt("score2",score[1]);
			PlayerPrefs.SetInt("score1",score[0]);
			score[0] = backgroundMove.score;
			PlayerPrefs.SetInt("score0",score[0]);
		}else if(backgroundMove.score >= score[1]){
			PlayerPrefs.SetInt("score2",score[1]);
			score[1] = backgroundMove.score;
			PlayerPrefs.SetInt("score1",score[1]);
		}else if(backgroundMove.score >= score[2]){
			score[2] = backgroundMove.score;
			PlayerPrefs.SetInt("score2",score[2]);
		}

		getScores();
		scores[0].text = backgroundMove.score+"";
		scores[0].Commit();
		scores[1].text = score[0]+"";
		scores[1].Commit();
		scores[2].text = score[1]+"";
		scores[2].Commit();
		scores[3].text = score[2]+"";
		scores[3].Commit();
	}
}
