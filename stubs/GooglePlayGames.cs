// Stand-in for GooglePlayGames (the Play Games plug-in): Activate makes it the platform that
// UnityEngine.Social calls; sign-in and the leaderboard and achievement screens only say in the log
// what they would show.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		private bool signedIn;

		public static void Activate() { Social.Active = new PlayGamesPlatform(); }
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }
		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Debug.Log("Play Games: signed in");
			callback(true);
		}
		public void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboards screen"); }
		public void ShowAchievementsUI() { Debug.Log("Play Games: achievements screen"); }
	}
}
