/*
 * Base component for the per-level tutorials. GameStarted resets the step counter and stores the
 * tutorial name, the event hooks do nothing by default, and TutorialFinished marks the tutorial as
 * done in PlayerPrefs under that name.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	protected string _tutorial_name;
	protected int step;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/* events */

	public virtual bool GameStarted(string tutorial_name){
		this.step = 0;
		this._tutorial_name = tutorial_name;
		return false;
	}

	public virtual bool ButtonSelected(GameObject obj){
		return false;
	}

	public virtual void PairRemoved(GameObject obj1, GameObject obj2){
		
	}

	public virtual void UndoMove(){

	}

	protected void TutorialFinished(){
		// Uses the name stored by GameStarted; PlayerData.IsTutorialFinished reads this same key.
		PlayerPrefs.SetInt(this._tutorial_name, 1);
	}

	public virtual void CleanUp(){
	
	}


}
