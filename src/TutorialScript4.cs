/*
 * Runs a three-text tutorial driven only by pair removals, while button selections keep the base
 * class's behaviour. Each of the first two removals moves to the next text and lowers the mask's
 * sorting order, from 12 to 9 to 6. The third removal hides the mask and marks the tutorial
 * finished.
 */
using UnityEngine;

public class TutorialScript4 : TutorialScript {

	private GameObject Text1;
	private GameObject Text2;
	private GameObject Text3;
	private GameObject TutorialMask;

	// Use this for initialization
	void Start () {
		this.Text1 = GameObject.Find("TutorialText1");
		this.Text1.SetActive(true);
		this.Text2 = GameObject.Find("TutorialText2");
		this.Text2.SetActive(false);
		this.Text3 = GameObject.Find("TutorialText3");
		this.Text3.SetActive(false);
		this.TutorialMask = GameObject.Find("TutorialMask");

		this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 12;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public override void PairRemoved(GameObject obj1, GameObject obj2){
		switch(this.step){
		case 0: 
			this.Text1.SetActive(false);
			this.Text2.SetActive(true);
			this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 9;
			this.step++;
			break;
		case 1:
			this.Text2.SetActive(false);
			this.Text3.SetActive(true);
			this.TutorialMask.GetComponent<SpriteRenderer>().sortingOrder = 6;
			this.step++;
			break;
		case 2:
			this.Text3.SetActive(false);
			this.TutorialMask.SetActive(false);
			// The step rises to 3 after this, so any later removal falls to the default case.
			this.TutorialFinished();
			this.step++;
			break;
		default: break;
		}
	}
}
