/*
 * Loads a few sound clips from Resources into a dictionary keyed by clip name and returns them by
 * name. A name that was never loaded returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundData {

	//  --- CLIP NAMES --- 

	public const string BUTTON_UI = "button_ui"; 
	
	/// <summary>
	/// NO_MOVES and TIMEOUT share one name, so one loaded clip serves both, and only one of them is
	/// loaded.
	/// </summary>
	public const string NO_MOVES = "Try Again"; 
	public const string TIMEOUT = "Try Again"; 
	public const string BLOCKED = "Error";
	public const string MATCH = "";
	public const string LEVEL_COMPLETE = "Achievement"; 

	//  --- AudioClips  --- 
	private Dictionary<string, AudioClip> AudioClipList;

	public SoundData (){

		this.AudioClipList = new Dictionary<string, AudioClip>();
		this.LoadClip(NO_MOVES);
		this.LoadClip(BLOCKED);
		this.LoadClip(LEVEL_COMPLETE);

	}

	private void LoadClip(string name){
		// Dictionary.Add throws on a duplicate key, so each name can be loaded only once. A
		// resource that is missing or is not an AudioClip is stored as null.
		this.AudioClipList.Add(name, Resources.Load(name) as AudioClip);
	}

	public AudioClip GetAudioClip(string name){
		AudioClip ac;
		// Names that were not loaded, such as BUTTON_UI or MATCH, leave ac null.
		this.AudioClipList.TryGetValue(name, out ac);
		return ac;
	}

}
