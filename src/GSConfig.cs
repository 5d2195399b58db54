/*
 * Holds the Play Game Services leaderboard and achievement IDs and per-achievement threshold
 * tables as static fields. It also keeps a persisted array of collected-object counts, and wraps
 * achievement, leaderboard and saved-game calls. Start loads that array from PlayerPrefsX, or
 * stores the 18-zero default on first run. Each Show method opens the native UI when signed in.
 * Otherwise it records the pending request in a GameConfigs2015 flag and calls authenticate.
 * isSignG holds sign-in state only as set by the two private handlers.
 */
using UnityEngine;

using System;
using System.Collections.Generic; //使用字典

using Prime31;

public class GSConfig : MonoBehaviour {
	// Game Services //

	private static GSConfig obj;
	
		public static string LeaderBoardID 	= "YOUR_LEADERBOARD_ID" ;
		public static string ACH_1  		= "YOUR_ACHIEVEMENT_ID_1" ;
		public static string ACH_2  		= "YOUR_ACHIEVEMENT_ID_2" ; 
		public static string ACH_3 	 		= "YOUR_ACHIEVEMENT_ID_3" ;
		public static string ACH_4 	 		= "YOUR_ACHIEVEMENT_ID_4" ;
		public static string ACH_5			= "YOUR_ACHIEVEMENT_ID_5" ; 
 
		public static string [] Ach_all = new string [] {};
 
	public static bool isSignG=false;
	/// <summary>
	/// Starts as 18 zeros, but Start replaces it with the stored array, whose length may differ.
	/// </summary>
	public static int [] objCollectList = new int[18];
	
	public static int [] UnlockAchievementLevel = new int []{5,10,20,40,50,75,90,101,125,150};
	public static int [] UnlockAchievementPowerups = new int []{50,75,50,5,75};
	public static int [] UnlockAchievementUseBoosters = new int []{1,3,4,1,4};
	
	void Awake()
	{
		obj=this;
	}
	
	
	void Start()
	{
		Debug.Log ("------- GSCOnfig start::"+objCollectList.Length);
		print("------- GSCOnfig start 11::"+objCollectList.Length);
		 
		// An empty stored array is taken to mean no saved data, so the default array is written
		// instead.
		if(PlayerPrefsX.GetIntArray("objCollectedCount").Length>0)
		{
			Debug.Log ("--GSConfig already have data");
			objCollectList =PlayerPrefsX.GetIntArray("objCollectedCount");
		}
		else
		{
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray("objCollectedCount",objCollectList);
		}
		print("------- GSCOnfig start 22::"+objCollectList.Length);
	}
		
	void	 Update()
	
	{
		 
	
	}

	
	void OnDisable () {
		
	}
	
	
	
	
	private void authenticationSucceededEvent( string param){
		isSignG=true;
	}
	
	private void HandleAuthenticationFailedEvent( string error )
	{
		Debug.Log("Sign in failed GPG");
		isSignG=false;
	}

		
	public static void CheckAchievments()
	{
		// Each threshold is checked separately, so UnlockedLevels of 7 unlocks ACH_1, ACH_2 and
		// ACH_3 on every call.
		if(gameConfigs.ForMobile)
		{
		if (PlayerPrefs.GetInt ("UnlockedLevels") >= 2) {
			PlayGameServices.unlockAchievement (ACH_1, true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") >= 4) {
			PlayGameServices.unlockAchievement (ACH_2, true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") >= 6) {
			PlayGameServices.unlockAchievement (ACH_3, true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") >= 8) {
			PlayGameServices.unlockAchievement (ACH_4, true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") >= 10) {
			PlayGameServices.unlockAchievement (ACH_5, true);
		}
		}
	}
	
	public static void ShowAchievements()
	{
		if (PlayGameServices.isSignedIn()) {
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			PlayGameServices.showAchievements();
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}
	
	public static void ShowLeaderBoard()
	{
		if (PlayGameServices.isSignedIn ()) {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			PlayGameServices.showLeaderboard (LeaderBoardID);
		} else {
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			PlayGameServices.authenticate ();
		}
	}
	
	
	public static void checkResqueAndBlockersAchievements()
	{
	}
	
	public static void ShowSavedGames()
	{
		if (PlayGameServices.isSignedIn()) {
			GameConfigs2015.ShowSavedGamessOnSignIn = false;
			// Shows at most 5 snapshots, then loads the same key that SaveMyDataSavedGames writes
			// to.
			PlayGameServices.showSnapshotList (5,"Saved Game Progress..",false,false);
			PlayGameServices.loadSnapshot("trainsimSavedKey");
		}
		else
		{
			GameConfigs2015.ShowSavedGamessOnSignIn = true;
			PlayGameServices.authenticate();
		}
	}
	
	public static  void SaveMyDataSavedGames()
	{
	
		// Missing keys default to 1, so bestDistance 300, totalCoins 50 and no stored gems give
		// "300_50_1".
		string SavedDataWrite =PlayerPrefs.GetInt ("bestDistance",1)+"_"+PlayerPrefs.GetInt ("totalCoins",1)+"_"+PlayerPrefs.GetInt ("totalGems",1);
		byte[] myBytes = System.Text.Encoding.UTF8.GetBytes( SavedDataWrite );
		string des=PlayerPrefs.GetInt ("bestDistance",1)+" Best Distance, "+PlayerPrefs.GetInt ("totalCoins",1)+" Coins, "+PlayerPrefs.GetInt ("totalGems",1)+" Total Gems";
		// If snapshots conflict, the most recently modified one is kept.
		PlayGameServices.saveSnapshot( "trainsimSavedKey", true, myBytes,des,GPGSnapshotConflictPolicy.mostRecentlyModified ); 

	}
	
}
