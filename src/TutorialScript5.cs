/*
 * Shows the tutorial text at start, then hides the text and mask and finishes the tutorial on the
 * first button selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialScript5 : TutorialScript 
{
	private GameObject Text1;
	private GameObject TutorialMask;
	
	void Start() 
	{
		Text1 = GameObject.Find ("TutorialText1");
		Text1.SetActive (true);
		TutorialMask = GameObject.Find ("TutorialMask");
	}

	public override bool GameStarted(string tutorial_name)
	{
		base.GameStarted (tutorial_name);

		return true;
	}

	// Update is called once per frame
	void Update ()
	{
	 
	}

	/// <summary>
	/// Any selected button ends this tutorial; obj is never inspected.
	/// </summary>
	public override bool ButtonSelected (GameObject obj) {
		TutorialMask.SetActive (false);
		Text1.SetActive (false);
		TutorialFinished ();

		return false;
	}
}
