using UnityEngine;

public class Count_Up_Timer : MonoBehaviour {

	// The level's play time so far, in scaled game time.
	public float elapsedTime;
	public bool timerStopped;

	void Update(){
		if (!timerStopped) {
			elapsedTime += Time.deltaTime;
		}
	}

	public void StopTimer(){
		timerStopped = true;
	}
}
