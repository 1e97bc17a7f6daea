using UnityEngine;

/// <summary>
/// The settings of the picked difficulty, copied from MySettings by the menu and read by the play
/// scenes.
/// </summary>
public class CommonStats {
	public static float rateOfWave;
	public static int[] waveMinMax;
	public static float[] speedNormal, speedScare, speedRun;
	public static float[] delayBetween;
	public static float speedRateLevel;
	public static int[] bossColor;
	public static float[] bossAnswerTime;
	public static string leaderboardid, bestScoreKey;

	//fall animation of a killed zombie, and its length in seconds
	public static string[] animFall = {"fall"};
	public static float[] duraFall = {1.0f};
}
