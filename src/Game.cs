using UnityEngine;

/// <summary>
/// The board on the "MainScript" object: the selected tile, pause and removed pairs.
/// </summary>
public class Game : MonoBehaviour {

	private bool Paused;

	/* --- Public Properties --- */

	public ButtonItem Selected;

	/* --- Methods --- */

	public bool isPaused(){
		return this.Paused;
	}

	/// <summary>
	/// The pause button's handler: pauses or resumes.
	/// </summary>
	public void OnPause(){
		this.Paused = !this.Paused;
	}

	public void RemovedPair(ButtonItem first, ButtonItem second){
		first.gameObject.SetActive(false);
		second.gameObject.SetActive(false);
	}
}
