/*
 * Runs a two-text tutorial driven only by pair removals. The first removal shows text 2 and sets
 * the mask's sorting order to 15, and the second hides the mask and marks the tutorial finished.
 */
using UnityEngine;

public class TutorialScript3 : TutorialScript {

	private GameObject Text1;
	private GameObject Text2;
	private GameObject TutorialMask;

	// Use this for initialization
	void Start () {
		this.Text1 = GameObject.Find("TutorialText1");
		this.Text2 = GameObject.Find("TutorialText2");
		this.Text2.SetActive(false);
		this.TutorialMask = GameObject.Find("TutorialMask");
		
		this.Text1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void PairRemoved(GameObject obj1, GameObject obj2){
		switch(this.step){
		case 0: 
			this.Text1.SetActive(false);
			this.Text2.SetActive(true);
			this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 15;
			this.step++;
			break;
		case 1:
			this.TutorialMask.SetActive(false);
			this.Text2.SetActive(false);
			this.step++;
			// The step becomes 2, so later removals are ignored.
			this.TutorialFinished();
			break;
		default: break;
		}
	}
}
