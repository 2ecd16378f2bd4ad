/*
 * Holds Play Games leaderboard and achievement IDs and starts the service when the component
 * starts. A handler sets a static flag once sign-in succeeds. A static check unlocks one
 * achievement when the saved unlocked-level count lands on an even milestone.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
	/// <summary>
	/// Only the authentication handler sets this; nothing here resets it to false.
	/// </summary>
	public static bool isSignG = false;
	// Leader Board
	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	// Achievments
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";

	// Use this for initialization
	void Start () {
		// Initialize the GPGManager
		PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
		// Listen to the authentication succeed event
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unsubscribing on disable stops the static event from keeping this component's handler.
	/// </summary>
	void OnDisable()
	{
		// Remove event handlers
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}

	void authenticationSucceededEvent (string param)
	{
		isSignG = true;	
	}

	public static void checkAchievments()
	{
		// Only exact counts of 2, 4, 6, 8 or 10 unlock anything. For example, 3 or 12 unlock
		// nothing, and a missing key reads as 0.
		if(PlayerPrefs.GetInt("TotalUnlockedlevels") == 2)
		{
			PlayGameServices.unlockAchievement(ACH_1, true);
		}
		else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 4)
		{
			PlayGameServices.unlockAchievement(ACH_2, true);
		}
		else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 6)
		{
			PlayGameServices.unlockAchievement(ACH_3, true);
		}
		else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 8)
		{
			PlayGameServices.unlockAchievement(ACH_4, true);
		}
		else if (PlayerPrefs.GetInt("TotalUnlockedlevels") == 10)
		{
			PlayGameServices.unlockAchievement(ACH_5, true);
		}
	}
}
