/*
 * Stores player progress, settings and bonus counters in Unity PlayerPrefs behind properties. The
 * constructor reads every key, using a default when the key is missing, and passes the values
 * through GlobalData.CheckMinMax with fixed bounds. Each setter updates the field and writes the
 * same value back under its key. The setters apply no bounds check, except that SetOpenLevelNumber
 * re-checks LevelNumber. Tutorial completion flags are read from the same PlayerPrefs store, where
 * TutorialScript.TutorialFinished writes them under each tutorial's name.
 */
using UnityEngine;
using System;

public class PlayerData {

	/* --- 		Notes		--- 
	 *  
	 * Data is stored in /data/data/<package>/shared_prefs/<bundle_id>.xml
	 * 
	 */ 

	private const int DEFAULT_UNDOS = 5;
	/// <summary>
	/// Counter defaults used only when the key is missing: 5 undos, 3 time bonuses and 3 move
	/// bonuses.
	/// </summary>
	private const int DEFAULT_PLUS_TIME = 3;
	private const int DEFAULT_PLUS_MOVE = 3;

	/// <summary>
	/// Upper bound applied to the three counters when they are read. Setters do not apply it, so a
	/// larger stored value is only checked on the next read.
	/// </summary>
	private const int MAX_COUNTERS = 99;

	/*  --- PUBLIC FIELDS (REFERENCES)  --- */
	
	private const string LEVEL_NUMBER = "LevelNumber";
	/// <summary>
	/// These are the PlayerPrefs key names; renaming one makes the value saved under the old key
	/// read back as its default.
	/// </summary>
	private const string OPEN_LEVEL_NUMBER = "OpenLevelNumber";
	private const string IS_RATED = "IsRated";
	private const string RATING_DELAYED = "RatingPostponed";

	private const string SHUFFLE_COUNTER = "ShufflePlayerCounter";
	private const string MUSIC = "IsMusicOn";
	private const string UNDO_COUNTER = "UndoPlayerCounter";
	private const string TIME_COUNTER = "PlusTimePlayerCounter";
	private const string MOVES_COUNTER = "PlusMovesPlayerCounter";

	/* --- Public Properties --- */ 
	
	private int _LevelNumber;
	private int _OpenLevelNumber;
	private bool _IsRated;
	private bool _IsMusicOn;
	private int _UndoCounter;
	private int _TimeCounter;
	private int _MovesCounter;
	
	/// <summary>
	/// Persisted as the Int64 from DateTime.ToBinary, written as a decimal string.
	/// </summary>
	private System.DateTime _RatingPostponed;

	/* --- Constructor --- */ 
	public PlayerData(){
		this.ReadPlayerData();
	}

	/* --- Public properties --- */ 

	public int LevelNumber{
		get{return _LevelNumber;}
		set{SetLevelNumber(value);}
	}
	public int OpenLevelNumber{
		get{return _OpenLevelNumber;}
		set{SetOpenLevelNumber(value);}
	}
	public bool IsRated{
		get{return _IsRated;}
		set{SetIsRated(value);}
	}
	public bool IsMusicOn{
		get{return _IsMusicOn;}
		set{SetIsMusicOn(value);}
	}
	public int UndoCounter{
		get{return _UndoCounter;}
		set{SetUndoCounter(value);}
	}
	public int TimeCounter{
		get{return _TimeCounter;}
		set{SetTimeCounter(value);}
	}
	public int MovesCounter{
		get{return _MovesCounter;}
		set{SetMovesCounter(value);}
	}
	
	public System.DateTime RatingPostponed{
		get{return _RatingPostponed;}
		set{SetRatingPostponed(value);}
	}
	
	
	/* --- Private methods --- */ 
	
	/** Get Player Prefs file and read data into local variable*/
	private void ReadPlayerData(){
		
		// The open level is read first because it is the upper bound for LevelNumber below. For
		// example, a stored level of 10 with open level 4 is checked against 1..4.
		this._OpenLevelNumber = GlobalData.CheckMinMax(
			PlayerPrefs.GetInt(OPEN_LEVEL_NUMBER, 1),
			1, 
			LevelsData.MAX_LEVELS
			);
		this._LevelNumber = GlobalData.CheckMinMax(
			PlayerPrefs.GetInt(LEVEL_NUMBER, 1),
			1, 
			this._OpenLevelNumber
			);
		
		// Booleans are stored as ints, with 1 meaning true.
		this._IsRated = (GlobalData.CheckMinMax(PlayerPrefs.GetInt(IS_RATED, 0), 0, 1) == 1);
		
		// The default is one year before now, encoded the same way SetRatingPostponed writes it. A
		// stored string that is not an Int64 makes Int64.Parse throw.
		this._RatingPostponed = DateTime.FromBinary(Int64.Parse( PlayerPrefs.GetString(RATING_DELAYED, DateTime.Now.AddYears(-1).ToBinary().ToString()) ));
		this._IsMusicOn = (GlobalData.CheckMinMax(PlayerPrefs.GetInt(MUSIC, 1), 0, 1) == 1);
		this._UndoCounter = GlobalData.CheckMinMax(PlayerPrefs.GetInt(UNDO_COUNTER, DEFAULT_UNDOS), 0, MAX_COUNTERS);
		this._TimeCounter = GlobalData.CheckMinMax(PlayerPrefs.GetInt(TIME_COUNTER, DEFAULT_PLUS_TIME), 0, MAX_COUNTERS);
		this._MovesCounter = GlobalData.CheckMinMax(PlayerPrefs.GetInt(MOVES_COUNTER, DEFAULT_PLUS_MOVE), 0, MAX_COUNTERS);
	}


	public void ResetAll(){
		// DeleteAll clears every key this app stored, including tutorial flags. IsTutorialFinished
		// therefore returns false for every tutorial afterwards, and ReadPlayerData restores all
		// defaults.
		PlayerPrefs.DeleteAll();
		this.ReadPlayerData();
	}
	
	/* --- Public setters --- */ 
	
	// problem: if we setting value here, and it's updated through the IAP, 
	// we will over-write purchased value anyway
	private void SetIsRated(bool value){
		this._IsRated = value;
		PlayerPrefs.SetInt(IS_RATED, ((this._IsRated)? 1: 0) );
	}
	private void SetIsMusicOn(bool value){
		this._IsMusicOn = value;
		PlayerPrefs.SetInt(MUSIC, ((this._IsMusicOn)? 1: 0) );
	}
	private void SetLevelNumber(int value){
		this._LevelNumber = value;
		PlayerPrefs.SetInt(LEVEL_NUMBER, this._LevelNumber);
	}
	private void SetOpenLevelNumber(int value){
		this._OpenLevelNumber = value;
		// Goes through the LevelNumber property, so the checked level is written to PlayerPrefs as
		// well, before the new open level is saved.
		this.LevelNumber = GlobalData.CheckMinMax(this._LevelNumber, 1, this._OpenLevelNumber); // to check $_LevelNumber MIN and MAX values
		PlayerPrefs.SetInt(OPEN_LEVEL_NUMBER, this._OpenLevelNumber);
	}
	private void SetUndoCounter(int value){
		this._UndoCounter = value;
		PlayerPrefs.SetInt(UNDO_COUNTER, this._UndoCounter);
	}
	private void SetTimeCounter(int value){
		this._TimeCounter = value;
		PlayerPrefs.SetInt(TIME_COUNTER, this._TimeCounter);
	}
	private void SetMovesCounter(int value){
		this._MovesCounter = value;
		PlayerPrefs.SetInt(MOVES_COUNTER, this._MovesCounter);
	}
	
	private void SetRatingPostponed(System.DateTime value){
		this._RatingPostponed = value;
		// ReadPlayerData reverses this with Int64.Parse and DateTime.FromBinary.
		PlayerPrefs.SetString(RATING_DELAYED, this._RatingPostponed.ToBinary().ToString());
	}


	/// <summary>
	/// The key is the tutorial's own name. TutorialScript.TutorialFinished writes 1 there, and a
	/// missing key reads as 0, meaning not finished.
	/// </summary>
	public bool IsTutorialFinished(string TutorialName){
		return (1 == PlayerPrefs.GetInt(TutorialName, 0));
	}

}
