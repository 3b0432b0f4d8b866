/*
 * Resets the time scale to 1, then loads the "Game" scene at once.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreen : MonoBehaviour {
	public virtual void Start() {
		Time.timeScale = 1;
		Application.LoadLevel("Game");
	}
}
