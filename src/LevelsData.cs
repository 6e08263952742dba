/*
 * Reads level settings from the "levels" text resource and exposes one level's row at a time. The
 * constructor splits the text into lines and loads level 1. Setting Number re-parses the row at
 * that index into the read-only properties. Each row is split on commas; index 0 is never read,
 * and indices 1 to 12 hold the preset, the tutorial, nine integers and the background, in that
 * order.
 */
using UnityEngine;
using System;


public class LevelsData {

	/// <summary>
	/// PlayerData uses this as the upper bound for the highest open level.
	/// </summary>
	public const int MAX_LEVELS = 36;

	private string[] lines;

	/* --- Public Properties --- */ 

	private int _number;
	public int Number{
		get{return _number;}
		// Setting the number re-parses the whole row rather than storing the value alone.
		set{SetLevel(value);}
	}

	private string _preset_name;
	public string PresetName{
		get{ return _preset_name; }
	}

	private string _tutorial_name;
	public string TutorialName{
		get{ return _tutorial_name; }
	}


	private int _variety_min;
	public int VarietyMin{
		get{ return _variety_min; }
	}

	private int _variety_max;
	public int VarietyMax{
		get{ return _variety_max; }
	}

	private int _total;
	public int Total{
		get{ return _total; }
	}

	private int _face;
	public int Face{
		get{ return _face; }
	}
	
	private int _goal_count;
	public int GoalCount{
		get{ return _goal_count; }
	}
	
	private int _time_limit;
	public int TimeLimit{
		get{ return _time_limit; }
	}
	
	private int _moves_limit;
	public int MovesLimit{
		get{ return _moves_limit; }
	}

	private int _size_x;
	public int SizeX{
		get{ return _size_x; }
	}

	private int _size_y;
	public int SizeY{
		get{ return _size_y; }
	}
	
	private string _background;
	public string Background{
		get{ return _background; }
	}
	 
	/* --- Constructor --- */ 
	public LevelsData(){

		// "levels" is in resources/levels.txt, taken via Game Design Document
		this.lines = Resources.Load<TextAsset>("levels").text.Split('\n');
	
		SetLevel(1);


	}

	/* --- Private Methods --- */

	private void SetLevel(int num){

		// Trim removes a trailing '\r' left by splitting CRLF text on '\n' alone; without it the
		// last field would fail to parse.
		String[] data = this.lines[num].Trim().Split(',');
		
		this._number = num;
		this._preset_name = data[1];
		this._tutorial_name = data[2];
		// A row with fewer than 13 fields throws here, before any integer is parsed.
		this._background = data[12];
		
		// The name, tutorial and background fields are assigned before this check. A failed parse
		// therefore throws with those updated and with any integers parsed before the failing one
		// also updated.
		if (!(int.TryParse(data[3], out this._variety_min) &&
		      int.TryParse(data[4], out this._variety_max) &&
		      int.TryParse(data[5], out this._total) &&
		      int.TryParse(data[6], out this._face) &&
		      int.TryParse(data[7], out this._goal_count) &&
		      int.TryParse(data[8], out this._time_limit) && 
		      int.TryParse(data[9], out this._moves_limit) &&
		      int.TryParse(data[10], out this._size_x) &&
		      int.TryParse(data[11], out this._size_y)    )
		    )      
			throw new Exception("Error loading LEVELS data.");


	}
}
