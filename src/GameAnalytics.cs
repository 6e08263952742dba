/*
 * Holds the one shared Google Analytics tracker and the fixed strings used to tag what gets
 * logged. The tracker is kept in a static field: SetInstance stores it and GetInstance hands it
 * back. The screen, category and action strings are passed to LogScreen and LogEvent calls, and
 * GetLevelLabel builds per-level labels. SetInstance must run before any caller uses GetInstance;
 * until then GetInstance returns null, and calling LogEvent or LogScreen on that throws a
 * NullReferenceException.
 */
using UnityEngine;

public class GameAnalytics{

	/* Singleton */

	private static GoogleAnalyticsV3 instance;

	/* Screens */

	public static string SCR_LOADING = "loading";
	public static string SCR_MENU = "menu";
	public static string SCR_GAME = "game";

	/* Categories of events */

	public static string CAT_GAMEPLAY = "GAMEPLAY";
	public static string CAT_RATING = "RATING";
	public static string CAT_PURCHASES = "PURCHASES";
	/// <summary>
	/// Categories are paired with an action from the same group in LogEvent calls, for example
	/// CAT_ERRORS with ACT_ERR_NO_BILLING or ACT_ERR_DOWNLOAD.
	/// </summary>
	public static string CAT_ERRORS = "ERRORS";
	
	/* Actions */

	// gameplay
	public static string ACT_START_LEVEL = "game start level";
	public static string ACT_FINISH_LEVEL = "game finish level";
	public static string ACT_RESTART_LEVEL = "game restart level";
	public static string ACT_GAME_TIMEOUT = "game timeout";
	public static string ACT_GAME_NO_MOVES = "game no moves left";
	public static string ACT_GAME_DEADEND = "game no possible moves";
	public static string ACT_GAME_OVER = "game over";
	public static string ACT_UNDO_MOVE = "game undo move";
	public static string ACT_PLUS_TIME = "game plus bonus time";
	public static string ACT_PLUS_MOVES = "game plus bonus moves";
	public static string ACT_NO_UNDO_LEFT = "game no undo left";
	public static string ACT_NO_BONUS_TIME = "game no bonus time left";
	public static string ACT_NO_BONUS_MOVES = "game no bonus moves left";
	public static string ACT_RESUME_AFTER_LIMIT = "game resume after limit reached";
	// rating
	public static string ACT_RATING_WINDOW = "rating window displayed";
	public static string ACT_RATING_ACTED = "rating acted";
	public static string ACT_RATING_FEEDBACK = "rating send feedback";
	public static string ACT_RATING_LATER = "rating remind later";
	// purchases
	public static string ACT_PURCHASE_INVITE = "purchase invite window displayed";
	public static string ACT_PURCHASE_PROCEED_INGAME = "purchase proceed ingame";
	public static string ACT_PURCHASE_PROCEED_CREDITS = "purchase proceed credits";
	public static string ACT_PURCHASE_SUCCESS = "purchase succeed";
	public static string ACT_PURCHASE_FAILED = "purchase failed";
	// errors
	public static string ACT_ERR_NO_BILLING = "ERROR no billing";
	public static string ACT_ERR_DOWNLOAD = "ERROR startup download";
	
	/* Labels */

	public static string LBL_LEVEL = "lvl{0}";
	

	/* Methods */

	public static string GetLevelLabel(int level){
		// Fills the {0} in LBL_LEVEL, so level 7 gives "lvl7".
		return string.Format(LBL_LEVEL, level);
	}


	/// <summary>
	/// Stores the tracker for every later GetInstance call; a second call replaces the first
	/// reference.
	/// </summary>
	public static void SetInstance(GoogleAnalyticsV3 object_instance){
		instance = object_instance;
	}

	/// <summary>
	/// Returns null until SetInstance has been called.
	/// </summary>
	public static GoogleAnalyticsV3 GetInstance(){
		return instance;
	}



}
