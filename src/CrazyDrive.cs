using UnityEngine;

/*
 * Manager for the Crazy Drive game.  Holds all the statics that relate to the Storage class.
*/

public class CrazyDrive : MonoBehaviour {

	//Get Store keys
	public static string GameOver = "GameOver"; 
	public static string CurrentLevel = "CurrentLevel"; 
	public static string PullTheTrigger = "PullTheTrigger"; 
	public static string Sound = "Sound"; 
	public static string Vibration = "Vibration";
	/// <summary>
	/// Unlocked and Shared are prefixes joined to a level number, as in "Unlocked5" and "Shared5".
	/// </summary>
	public static string Unlocked = "Unlocked";
	public static string Petrol = "Petrol";
	public static string LevelToUnlock = "LevelToUnlock";
	public static string FirstLoad = "FirstLoad";
	public static string Shared = "Shared";

	/// <summary>
	/// Rewards.Petrol10Liters is 0.
	/// </summary>
	public enum Rewards
	{
		Petrol10Liters = 0
	};
}
