using UnityEngine;

/// <summary>
/// Leaderboards and achievements through Social, signing in first when not signed in.
/// </summary>
public class LDBandACHI : MonoBehaviour {
	public void showTheLeaderBoard()
	{
		if(Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if(success)
				{
					Social.ShowLeaderboardUI();
				}
			});
		}
	}

	public void showAchievement()
	{
		if(Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if(success)
				{
					Social.ShowAchievementsUI();
				}
			});
		}
	}
}
