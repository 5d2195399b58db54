// Stand-in for the ad SDK's settings class: only the flags that GSConfig sets.
public static class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn, ShowSavedGamessOnSignIn;
}
