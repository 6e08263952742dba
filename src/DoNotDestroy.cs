using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Awake() {
				// Keeps this object and its children alive when a new scene loads.
				DontDestroyOnLoad (this.gameObject.transform);
		}
}
