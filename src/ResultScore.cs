/*
 * Counts the shown score up from 0 to the player's score, adding a fixed integer step each frame
 * so it takes about four seconds at 30 frames per second.
 */
using UnityEngine;

public class ResultScore : MonoBehaviour {
	// Use this for initialization
	void Start () {
		playerScript = Player.sharedPlayer ();
		label = gameObject.GetComponent<UILabel>();
		destance = (int)playerScript.score;
		
		total = 0;
		dt=1.0f/30.0f;
		
		// Gives the step per frame: a score of 1200 gives 1200/4*(1/30)=10, or 120 frames; a step
		// below 1 is raised to 1 in Update.
		velocityScore = (destance / calculateTime) * dt;
		Debug.Log(destance+"   "+velocityScore + "   " +  calculateTime);
		
	}
	float velocityScore;
	
	Player playerScript;
	
	// Update is called once per frame
	  public UILabel label;
	  int total = 0;
	  int destance;
	  	float dt ;
	  	float calculateTime=4;
	    int multiple=7;
	void Update () {
		if (total < destance) {
			total += Mathf.Max (1, (int)velocityScore);
			if (total > destance) {
				total = destance;
			}
		}
		
		label.text = "得分:"+total;
	}
}
