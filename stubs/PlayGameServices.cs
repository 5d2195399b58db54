// Stand-in for the game-services plugin (Prime31's Play Game Services): no account and no server.
// authenticate signs in a local player; achievements and saved games are kept in memory for the
// run, and what the service would show is printed.
using System;
using System.Collections.Generic;
using System.Text;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { mostRecentlyModified }

	public static class PlayGameServices
	{
		static bool signedIn;
		static HashSet<string> achievements = new HashSet<string>();
		static Dictionary<string, string> snapshots = new Dictionary<string, string>();

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			signedIn = true;
			Console.WriteLine("[games] signed in");
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (achievements.Add(achievementId)) Console.WriteLine("[games] achievement unlocked: " + achievementId);
		}

		public static void showAchievements() { Console.WriteLine("[games] achievements: " + string.Join(", ", achievements)); }

		public static void showLeaderboard(string leaderboardId) { Console.WriteLine("[games] leaderboard " + leaderboardId); }

		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			Console.WriteLine("[games] " + title + " " + string.Join(", ", snapshots.Keys));
		}

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots[snapshotName] = Encoding.UTF8.GetString(data) + " (" + description + ")";
			Console.WriteLine("[games] saved " + snapshotName);
		}

		public static void loadSnapshot(string snapshotName)
		{
			Console.WriteLine(snapshots.TryGetValue(snapshotName, out string saved) ? "[games] loaded " + snapshotName + ": " + saved : "[games] no saved game " + snapshotName);
		}
	}
}
