/*
 * Holds the PlayerPrefs key names that the other scripts read and write, so the same text is used
 * on both sides. Changing a value here leaves any data saved under the old text unread.
 */
using UnityEngine;

public class GC : MonoBehaviour {
	public static string TotalCoins = "total_coins";
	public static string TotalDollars = "total_dollars";
	public static string Level = "level";
	public static string PlayerTime = "player_time";
	public static string OpponentTime = "opponent_time";
	public static string CurrentStage = "current_stage";
	public static string SelectedStage = "selected_stage";
	public static string GameWinStatus = "game_win_status";
	public static string CurrentCar = "current_car";
	public static string ShowRoomCurrentCar = "show_room_current_car";
	public static string HaveCar = "have_car_";
	/// <summary>
	/// ColorDefault, ColorIndex, Speed, Handling, Accelertion and the three AIBase keys act as
	/// prefixes: callers append the car index, so "color_index" with car 2 becomes "color_index2".
	/// </summary>
	public static string ColorDefault = "color_default";
	public static string ColorIndex = "color_index";
	public static string Upgrade = "upgrade";
	public static string Sound = "sound";
	public static string Speed = "topSpeed";
	public static string Handling = "handling";
	public static string Accelertion = "acceleration";
	public static string AIBaseSpeed = "AIBaseSpeed";
	public static string AIBaseHandling = "AIBasehandling";
	public static string AIBaseAccelertion = "AIBaseacceleration";
	public static string UserXp = "user_xp";
	public static string BestTime = "best_time";
}
