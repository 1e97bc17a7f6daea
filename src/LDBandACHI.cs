using System;
using UnityEngine;

/// <summary>
/// Leaderboards and achievements through Social, signing in first when not signed in.
/// </summary>
public class LDBandACHI : MonoBehaviour {
	public void showTheLeaderBoard()
	{
		signInThen(Social.ShowLeaderboardUI);
	}

	public void showAchievement()
	{
		signInThen(Social.ShowAchievementsUI);
	}

	private void signInThen(Action show)
	{
		if(Social.localUser.authenticated)
		{
			show();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if(success)
				{
					show();
				}
			});
		}
	}
}
