/*
 * Runs the built host as a child process for each scenario, feeds it commands on standard input
 * and checks what it prints. Play writes every command at once and closes input, so the host runs
 * them in order and exits at the end of input or when the game quits. The output is then cut at
 * the host's echo of each command. Won and Lost are command scripts that tests put before further
 * commands. Each assertion looks at the slice one command printed, so a slice's index is that
 * command's place in the list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Plays the game as the start does: the host, its scenes and its commands. Each Play is a host
/// process of its own, so the engine's static state and PlayerPrefs start empty.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Level1's target count is 1, so one kill finishes it; wait 5 runs 250 frames of 0.02 seconds
	/// so that what follows the kill can play out.
	/// </summary>
	const string Won = "load Level1\nclick StartGame\nkill\nwait 5";
	/// <summary>
	/// send calls HitHeadOnly by name on each component of the active GameManager, with no kill
	/// first.
	/// </summary>
	const string Lost = "load Level1\nclick StartGame\nsend GameManager HitHeadOnly\nwait 1";

	/// <summary>What the host printed: [0] at start, then [i] for the i-th line fed to it.</summary>
	static string[] Play(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process host = Process.Start(start);
		// Every command ends in a newline; closing input afterwards makes the host's ReadLine give
		// null, so it stops once the list is done.
		host.StandardInput.Write(string.Join("\n", commands) + "\n");
		host.StandardInput.Close();
		// Output is read in full before WaitForExit, so the host never blocks on a full output
		// pipe.
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		// Engine.Call prints [error] when a script throws, and the host prints "cannot do that"
		// when a command fails, so either one fails the test.
		Assert.DoesNotContain("[error]", output);
		Assert.DoesNotContain("cannot do that", output);
		// The host prints "> " and the line before each command, after output that ends in a
		// newline, so this split gives one slice per command.
		return output.Split("\n> ");
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreens()
	{
		// Slices 1, 3, 5 and 7 follow the four menu clicks; each load Menu between them returns to
		// the menu.
		string[] s = Play("click Play", "load Menu", "click Settings", "load Menu", "click Store", "load Menu", "click mGames");
		Assert.Contains("[scene] UpgradeWeapon", s[1]);
		Assert.Contains("[scene] Settings", s[3]);
		Assert.Contains("[scene] Store", s[5]);
		Assert.Contains("[url] market://search?q=pub:Example Studio", s[7]);
		Assert.DoesNotContain("[scene]", s[7]);
	}

	[Fact]
	public void MenuSeedsCollectedCountsOnlyWhereNoneAreStored()
	{
		// s[0] is the Menu load that Main does; the second load finds the counts the first one
		// stored, because PlayerPrefs last for the whole process.
		string[] s = Play("load Menu");
		Assert.Contains("--GSConfig don't have data", s[0]);
		Assert.Contains("--GSConfig already have data", s[1]);
		Assert.Contains("GSCOnfig start 22::18", s[1]);
	}

	[Fact]
	public void EscapeAsksBeforeTheGameQuits()
	{
		// send sure Yes quits, and the host checks Engine.quit before it reads, so the last show
		// is never run or echoed: 8 slices, not 9.
		string[] s = Play("show", "key Escape", "show", "send sure No", "show", "key Escape", "send sure Yes", "show");
		Assert.DoesNotContain("sure", s[1]);
		// Show prints an object with no text, texture or renderer as its bare name, so a line
		// holding only sure means the exit page is active.
		Assert.Contains("\nsure\n", s[3]);
		Assert.DoesNotContain("\nsure\n", s[5]);
		Assert.Contains("[quit]", s[7]);
		Assert.Equal(8, s.Length);
	}

	[Fact]
	public void MissionSelectOpensUnlockedLevelsOnly()
	{
		string[] s = Play("load NewMission", "show", "click Level2", "click Level1", "pref SelectedLevel");
		Assert.Contains("Level1 texture Selected", s[2]);
		Assert.Contains("Level2 texture Locked", s[2]);
		Assert.DoesNotContain("[scene]", s[3]);
		// Both scenes land in one slice because Host.Step keeps stepping while a frame loads a
		// scene: Loading's Start asks for Level1, and the next frame loads it.
		Assert.Contains("[scene] Loading\n[scene] Level1\n", s[4]);
		Assert.Contains("SelectedLevel = 1", s[5]);
	}

	[Fact]
	public void MissionSelectIconsFollowUnlockedLevelsAndBackLeaves()
	{
		// With UnlockedLevels at 3, levels 1 to 3 are open and the highest of them shows as
		// selected.
		string[] s = Play("pref UnlockedLevels 3", "load NewMission", "show", "click Back", "load NewMission", "key Escape");
		Assert.Contains("Level2 texture Unlocked", s[3]);
		Assert.Contains("Level3 texture Selected", s[3]);
		Assert.Contains("Level4 texture Locked", s[3]);
		Assert.Contains("[scene] Menu", s[4]);
		Assert.Contains("[scene] UpgradeWeapon", s[6]);
	}

	[Fact]
	public void BriefingHoldsTimeUntilStartGameShowsTheHud()
	{
		// Level4 has two targets; KilledInnocent and wait 2 during the briefing must bring no fail
		// sound, which first comes in the wait a second after StartGame.
		string[] s = Play("load Level4", "show", "send GameManager KilledInnocent", "wait 2", "click StartGame", "show", "wait 1");
		Assert.Contains("TaskTitle text \"MEETING POINT\"", s[2]);
		Assert.Contains("TaskText text \"Eliminate Both the Zombies!\"", s[2]);
		Assert.Contains("PlayerModel renderer off", s[2]);
		Assert.DoesNotContain("PauseBtn", s[2]);
		Assert.DoesNotContain("LFail", s[4]);
		Assert.Contains("PauseBtn texture", s[6]);
		Assert.Contains("PlayerModel renderer on", s[6]);
		Assert.Contains("[sound] LFail", s[7]);
	}

	[Fact]
	public void PauseScreenPausesAndResumes()
	{
		string[] s = Play("load Level1", "click StartGame", "click PauseBtn", "show", "click PClose", "show", "key Escape", "show", "key Escape", "show");
		Assert.Contains("PauseBG", s[4]);
		Assert.DoesNotContain("PauseBtn", s[4]);
		Assert.DoesNotContain("PauseBG", s[6]);
		Assert.Contains("PauseBtn", s[6]);
		Assert.Contains("PauseBG", s[8]);
		Assert.DoesNotContain("PauseBG", s[10]);
		Assert.Contains("PauseBtn", s[10]);
	}

	[Fact]
	public void PauseScreenRestartsAndGoesHome()
	{
		// PRestart's result is checked in slice 5 and PHome's in slice 9, the waits that follow
		// each of them.
		string[] s = Play("load Level1", "click StartGame", "click PauseBtn", "click PRestart", "wait 1", "click StartGame", "click PauseBtn", "click PHome", "wait 1");
		Assert.Contains("[scene] Level1", s[5]);
		Assert.Contains("[scene] Menu", s[9]);
	}

	[Fact]
	public void FirstCompletionPaysInFullAndUnlocksTheNextLevelAndAReplayPaysHalf()
	{
		string[] s = Play("load NewMission", "click Level1", "click StartGame", "kill 500", "wait 5", "show", "pref TotalMoney", "pref UnlockedLevels", "wait 1",
			"load NewMission", "click Level1", "click StartGame", "kill 500", "wait 5", "show", "pref TotalMoney");
		// 4000 money plus the kill's 500 headshot bonus gives 4500; the replay pays half of each,
		// so 2000 plus 250 is 2250, and 4500 plus 2250 is 6750.
		Assert.Contains("RewardMoney text \"Money      : 4000\"", s[6]);
		Assert.Contains("RewardBonus text \"HeadShot : 500\"", s[6]);
		Assert.Contains("TotalBonus text \"Total Reward: 4500\"", s[6]);
		Assert.Contains("TotalMoney = 4500", s[7]);
		Assert.Contains("UnlockedLevels = 2", s[8]);
		Assert.Contains("[games] achievement unlocked: YOUR_ACHIEVEMENT_ID_1", s[9]);
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_2", s[9]);
		Assert.Contains("RewardMoney text \"Money      : 2000\"", s[15]);
		Assert.Contains("RewardBonus text \"HeadShot : 250\"", s[15]);
		Assert.Contains("TotalBonus text \"Total Reward: 2250\"", s[15]);
		Assert.Contains("TotalMoney = 6750", s[16]);
	}

	[Fact]
	public void LevelNeedsAllItsTargetsAndTheLastLevelUnlocksNothing()
	{
		// Level4 needs two kills and Level11 three; setting UnlockedLevels to 11 lets the test
		// check that finishing the last level leaves it at 11.
		string[] s = Play("load Level4", "click StartGame", "kill", "wait 5", "show", "kill", "wait 5", "show",
			"pref UnlockedLevels 11", "load Level11", "click StartGame", "kill", "kill", "kill", "wait 6", "pref UnlockedLevels", "pref TotalMoney");
		Assert.DoesNotContain("LevelCompledScreen", s[5]);
		Assert.Contains("LevelCompledScreen", s[8]);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_5", s[15]);
		Assert.Contains("UnlockedLevels = 11", s[16]);
		Assert.Contains("TotalMoney = 42000", s[17]);
	}

	[Fact]
	public void FirstFailureCauseWins()
	{
		// TargetRanAway comes before HitHeadOnly and its message is the one shown; the later kill
		// must not play LFinish.
		string[] s = Play("load Level1", "click StartGame", "send GameManager TargetRanAway", "send GameManager HitHeadOnly", "wait 1", "show", "kill", "wait 5");
		Assert.Contains("MFMsg text \"Be Fast \\n Target Ran away\"", s[6]);
		Assert.Contains("LevelFailedScreen", s[6]);
		Assert.Contains("MF-Retry", s[6]);
		Assert.DoesNotContain("LevelCompledScreen", s[6]);
		Assert.DoesNotContain("LFinish", s[8]);
	}

	[Fact]
	public void NoFailureAfterCompletionAndLevelNineHasItsOwnCause()
	{
		// Level1 is finished before KilledInnocent is sent; Level9 then fails through
		// TheyCantLookBack with its own message.
		string[] s = Play("load Level1", "click StartGame", "kill", "wait 5", "send GameManager KilledInnocent", "wait 1", "show",
			"load Level9", "click StartGame", "send GameManager TheyCantLookBack", "wait 1", "show");
		Assert.DoesNotContain("LFail", s[6]);
		Assert.DoesNotContain("MFMsg", s[7]);
		Assert.Contains("MFMsg text \"Kill him before he find you\"", s[12]);
	}

	[Fact]
	public void EndScreenButtonsLeaveTheLevel()
	{
		// Each Play is a fresh process, so each scenario starts from empty PlayerPrefs; Last is
		// the slice of the appended command.
		Assert.Contains("[scene] UpgradeWeapon", Play(Won, "click MC-Next").Last());
		Assert.Contains("[scene] UpgradeWeapon", Play(Won, "click UpgradeFinal").Last());
		Assert.Contains("[scene] Level1", Play(Lost, "click MF-Retry").Last());
		Assert.Contains("[scene] Menu", Play(Lost, "click HomeFinal").Last());
		Assert.Contains("[scene] Menu", Play(Won, "key Escape").Last());
	}

	[Fact]
	public void EachStoreButtonAsksForItsOwnProductUnpaid()
	{
		// A click on a name aims at the centre of that button's screen rect: btn1 sits at 0.1 and
		// 0.55 of the 1280 by 800 screen with a 300 by 150 inset, so (128, 440) plus half the
		// inset gives (278, 515).
		string[] s = Play("click Store", "click btn1", "click btn2", "click btn3", "click btn4", "click btn5", "click btn6");
		for (int i = 1; i <= 6; i++) Assert.Contains("[billing] purchase YOUR_PRODUCT_ID_" + i + ": not paid", s[i + 1]);
	}

	[Fact]
	public void AchievementsAndLeaderboardAskForSignInFirst()
	{
		string[] achievements = Play("click Achievement", "click Achievement");
		Assert.Contains("[games] signed in", achievements[1]);
		Assert.DoesNotContain("[games] achievements", achievements[1]);
		Assert.Contains("[games] achievements", achievements[2]);
		string[] leaderboard = Play("click LBoard", "click LBoard");
		Assert.DoesNotContain("[games] leaderboard", leaderboard[1]);
		Assert.Contains("[games] leaderboard YOUR_LEADERBOARD_ID", leaderboard[2]);
	}

	[Fact]
	public void SavedGamesKeepDistanceCoinsAndGems()
	{
		// call uses reflection to find the public method of that name on GSConfig and invokes it
		// with no instance, so it must be static.
		string[] s = Play("pref bestDistance 300", "pref totalCoins 50", "pref totalGems 2",
			"call GSConfig ShowSavedGames", "call GSConfig SaveMyDataSavedGames", "call GSConfig ShowSavedGames");
		Assert.Contains("[games] signed in", s[4]);
		// The saved text is the snapshot's UTF-8 data followed by its description in brackets,
		// which loadSnapshot prints back.
		Assert.Contains("[games] loaded trainsimSavedKey: 300_50_2 (300 Best Distance, 50 Coins, 2 Total Gems)", s[6]);
	}
}
