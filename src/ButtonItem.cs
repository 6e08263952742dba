using UnityEngine;
using System.Collections;

[System.Serializable]
public class ButtonItem : MonoBehaviour {

	const int MAX_FACE = 30;		//size of array containing faces
	const float SHAKE_DIST = 0.2f;	//Distance of sideways shake
	const float SHAKE_TIME = 0.35f;	//waiting period for shaking
	
	//Different default scales used by different button models
	enum ButtonSize {NORMAL, LARGE, SMALL};

	//Selected tile color
	Color clrSelected = new Color (1, 0, 0, 0.8f);
	//Unselected tile color
	Color clrUnSelected = new Color (1, 1, 1, 1);

	//Determines whether tileshould be shaking around
	private bool IsShaking;
	//Object's default position
	private Vector3 TransformPosOriginal;
	//Object's random positions for shaking
	private Vector3 WorkingVector;

	//Picture index for this particular tile
	public int Face;

	// Use this for initialization
	void Awake () {
		WorkingVector = new Vector3 ();
	}
	void Start () {
	
	}
	
	//Update is called every frame, if the MonoBehaviour is enabled
	void Update () {
		if (IsShaking) {
			// Each frame picks a fresh offset of up to 0.2 on x and y, so an x of 1.0 lands
			// between 0.8 and 1.2. Depth stays fixed.
			WorkingVector.Set(
				TransformPosOriginal.x + Random.Range(-SHAKE_DIST, SHAKE_DIST),
				TransformPosOriginal.y + Random.Range(-SHAKE_DIST, SHAKE_DIST),
				TransformPosOriginal.z
				);
			transform.position = WorkingVector;
		}
	}

	//Called by the engine when the tile is clicked
	void OnMouseDown()
	{
		if (GameObject.Find ("MainScript").GetComponent<Game> ().IsBlocked (this))
			ClickedBlocked ();
		else
			ClickedAllowed ();
	}

	//Select a tile that can be selected 
	void ClickedAllowed()
	{
		//Only works if the game is not paused
		Game sGame = GameObject.Find ("MainScript").GetComponent<Game> ();
		if (sGame.isPaused ())
		{
			return;		//do nothing if paused
		}

		//change selected tile
		if (sGame.Selected == null) {
			sGame.Selected = this;
			sGame.Selected.GetComponent<Renderer>().material.SetColor("_Color", clrSelected);
		}else if (this.gameObject == sGame.Selected.gameObject){	//if the same tile
			sGame.Selected.GetComponent<Renderer>().material.SetColor("_Color", clrUnSelected);
			sGame.Selected = null;
		}else if (this.Face == sGame.Selected.Face) {	//if picture index matches other tile
			sGame.Selected.GetComponent<Renderer>().material.SetColor("_Color", clrUnSelected);
			sGame.RemovedPair (this, sGame.Selected);
			sGame.Selected = null;
		}else{	
			sGame.Selected.GetComponent<Renderer>().material.SetColor("_Color", clrUnSelected);
			sGame.Selected = null;
		}
	}

	//Select a tile that can't be selected
	void ClickedBlocked()
	{

		//Only works if the game is not paused
		Game sGame = GameObject.Find ("MainScript").GetComponent<Game> ();
		if (sGame.isPaused ())
			return;

		//deselct any selected tile and shake
		if (sGame.Selected != null) {
			sGame.Selected.GetComponent<Renderer>().material.SetColor("_Color", clrUnSelected);
			sGame.Selected = null;
		}
		ShakeIt ();
	}

	//Changes state of button to shaking
	private void ShakeIt()
	{
		// Guard keeps a click during a shake from restarting it, which would record a jittered
		// position as the original and leave the tile displaced.
		if (!IsShaking) 
		{
			StartCoroutine("ShakeButton");
		}
	}

	//Sets button in shaking state for predetermined amount of time
	IEnumerator ShakeButton()
	{
		TransformPosOriginal = transform.position;
		IsShaking = true;
		yield return new WaitForSeconds (SHAKE_TIME);
		IsShaking= false;
		transform.position = TransformPosOriginal;
	}
}
