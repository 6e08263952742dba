using UnityEngine;
using System;

/// <summary>
/// The board on the "MainScript" object: the selected tile, pause, which tiles are blocked and removed pairs.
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

	/// <summary>
	/// Tiles are 1 by 1 and a smaller z is nearer the camera. A tile is blocked when an active tile
	/// nearer the camera overlaps it, or when active tiles of its own layer hold it on both sides.
	/// </summary>
	public bool IsBlocked(ButtonItem tile){
		Vector3 pos = tile.transform.position;
		bool left = false, right = false;
		foreach (ButtonItem other in FindObjectsOfType<ButtonItem>()){
			Vector3 near = other.transform.position;
			if (other == tile || Math.Abs(near.y - pos.y) >= 1) continue;
			if (near.z < pos.z && Math.Abs(near.x - pos.x) < 1) return true;
			if (near.z == pos.z && near.x < pos.x && pos.x - near.x <= 1) left = true;
			if (near.z == pos.z && near.x > pos.x && near.x - pos.x <= 1) right = true;
		}
		return left && right;
	}

	public void RemovedPair(ButtonItem first, ButtonItem second){
		first.gameObject.SetActive(false);
		second.gameObject.SetActive(false);
	}
}
