/*
 * Runs a four-text tutorial as a step counter. The first button selection swaps text 1 for text 2.
 * After that, three pair removals step the mask's sorting order from 9 to 7 to 5, then hide the
 * mask and mark the tutorial finished. Events that arrive at the wrong step fall through to the
 * default case and change nothing.
 */
using UnityEngine;

public class TutorialScript1 : TutorialScript {


	private GameObject Text1;
	private GameObject Text2;
	private GameObject Text3;
	private GameObject Text4;
	private GameObject TutorialMask;

	// Use this for initialization
	void Start () {
		// GameObject.Find only finds active objects, so each text must be active in the scene when
		// Start runs; texts 2 to 4 are turned off only after they have been found.
		this.Text1 = GameObject.Find("TutorialText1");
		this.Text2 = GameObject.Find("TutorialText2");
		this.Text2.SetActive(false);
		this.Text3 = GameObject.Find("TutorialText3");
		this.Text3.SetActive(false);
		this.Text4 = GameObject.Find("TutorialText4");
		this.Text4.SetActive(false);
		this.TutorialMask = GameObject.Find("TutorialMask");

		this.Text1.SetActive(true);
		this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 9;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override bool ButtonSelected(GameObject obj){
		switch(this.step){
			case 0: 
				this.Text1.SetActive(false);
				this.Text2.SetActive(true);
				this.step++;
				break;
			default: break;
		}
		// Returns false at every step, the same as the base class.
		return false;
	}

	
	public override void PairRemoved(GameObject obj1, GameObject obj2){
		switch(this.step){
			// Removing a pair before the first button selection leaves the step at 0, so nothing
			// changes.
			case 1: 
				this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 7;
				this.Text2.SetActive(false);
				this.Text3.SetActive(true);
				this.step++;
				break;
			case 2:
				this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 5;
				this.Text3.SetActive(false);
				this.Text4.SetActive(true);
				this.step++;
				break;
			case 3:
				this.TutorialMask.SetActive(false);
				this.Text4.SetActive(false);
				this.step++;
				// The step is now 4, which no case handles, so later events are ignored.
				this.TutorialFinished();
				break;
			default: break;
		}
	}

}
