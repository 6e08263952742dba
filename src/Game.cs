using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The board on the "MainScript" object: the selected tile, pause, which tiles are blocked, removed
/// pairs and their undo, and the level's tutorial, which hears of every selection, pair and undo.
/// </summary>
public class Game : MonoBehaviour {

	private bool Paused;
	private PlayerData Player;
	private LevelsData Level;
	private TutorialScript Tutorial;
	private Stack<ButtonItem[]> RemovedPairs = new Stack<ButtonItem[]>();

	/* --- Public Properties --- */

	private ButtonItem _Selected;
	public ButtonItem Selected{
		get{return _Selected;}
		set{
			_Selected = value;
			if (null != value && null != this.Tutorial) this.Tutorial.ButtonSelected(value.gameObject);
		}
	}

	/* --- Methods --- */

	void Start(){
		this.Player = new PlayerData();
		this.Level = new LevelsData();
		this.Level.Number = this.Player.LevelNumber;
		GameAnalytics.GetInstance().LogScreen(GameAnalytics.SCR_GAME);

		// the level's tutorial runs when its object is in the scene and it was not finished before
		GameObject obj = GameObject.Find(this.Level.TutorialName);
		if (null != obj && !this.Player.IsTutorialFinished(this.Level.TutorialName)){
			this.Tutorial = obj.GetComponent<TutorialScript>();
			this.Tutorial.GameStarted(this.Level.TutorialName);
		}
	}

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
		this.RemovedPairs.Push(new ButtonItem[] {first, second});
		if (null != this.Tutorial) this.Tutorial.PairRemoved(first.gameObject, second.gameObject);
	}

	/// <summary>
	/// The undo button's handler: shows the last removed pair again while undos are left.
	/// </summary>
	public void OnUndo(){
		string label = GameAnalytics.GetLevelLabel(this.Level.Number);
		if (this.Player.UndoCounter <= 0){
			GameAnalytics.GetInstance().LogEvent(GameAnalytics.CAT_GAMEPLAY, GameAnalytics.ACT_NO_UNDO_LEFT, label, 0);
		}else if (this.RemovedPairs.Count > 0){
			foreach (ButtonItem tile in this.RemovedPairs.Pop()) tile.gameObject.SetActive(true);
			this.Player.UndoCounter--;
			GameAnalytics.GetInstance().LogEvent(GameAnalytics.CAT_GAMEPLAY, GameAnalytics.ACT_UNDO_MOVE, label, 0);
			if (null != this.Tutorial) this.Tutorial.UndoMove();
		}
	}
}
