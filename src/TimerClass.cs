using UnityEngine;

/// <summary>
/// The timer level's countdown. GamePlay ends the level once isGameOver1 is set.
/// </summary>
public class TimerClass : MonoBehaviour {
	public float timeLeft = 120;
	public bool isGameOver1;

	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
		{
			isGameOver1 = true;
		}
	}
}
