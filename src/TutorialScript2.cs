/*
 * Runs a three-text tutorial with a wrong-move branch. The first button selection moves to text 2.
 * At step 1, a removed pair whose two objects are both named PROBE_BUTTON shows the "oops" text
 * and stays on that step, while any other pair moves on to text 3. The next pair removal hides the
 * mask and marks the tutorial finished. An undo at step 0 or 1 puts the tutorial back on its first
 * text.
 */
using UnityEngine;

public class TutorialScript2 : TutorialScript {

	/// <summary>
	/// Compared against the GameObject names of both objects in a removed pair.
	/// </summary>
	private const string PROBE_BUTTON = "tutorial2_b";

	private GameObject Text1;
	private GameObject Text2;
	private GameObject Text3;
	private GameObject TextOops;
	private GameObject TutorialMask;

	// Use this for initialization
	void Start () {
		this.Text1 = GameObject.Find("TutorialText1");
		this.Text2 = GameObject.Find("TutorialText2");
		this.Text2.SetActive(false);
		this.Text3 = GameObject.Find("TutorialText3");
		this.Text3.SetActive(false);
		this.TextOops = GameObject.Find("TutorialTextOops");
		this.TextOops.SetActive(false);
		this.TutorialMask = GameObject.Find("TutorialMask");
		
		this.Text1.SetActive(true);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public override void UndoMove(){
		switch(this.step){
		case 0:
		// Going back to step 0 means the player must select a button again before a pair removal
		// is checked.
		case 1: 
			this.Text1.SetActive(true);
			this.Text2.SetActive(false);
			this.TextOops.SetActive(false);
			this.step = 0;
			break;
		default: break;
		}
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
		return false;
	}

	
	public override void PairRemoved(GameObject obj1, GameObject obj2){
		switch(this.step){
		case 1: 
			// Both objects must carry the probe name to take the "oops" branch; a pair with only
			// one of them moves on.
			if (obj1.name.Equals(PROBE_BUTTON) && obj2.name.Equals(PROBE_BUTTON)){
				this.Text2.SetActive(false);
				this.TextOops.SetActive(true);
			}else{
				this.Text2.SetActive(false);
				this.TextOops.SetActive(false);
				this.Text3.SetActive(true);
				this.step++;
			}
			break;
		case 2:
			this.TutorialMask.SetActive(false);
			this.Text3.SetActive(false);
			this.step++;
			this.TutorialFinished();
			break;
		default: break;
		}
	}
}
