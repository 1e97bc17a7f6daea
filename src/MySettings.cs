/*
 * Groups mutable static tuning values for three difficulty modes, easy, hard and hell. Each mode
 * has the same set of fields under a matching suffix. A language choice and a settings flag sit
 * alongside them.
 */
using UnityEngine;

public class MySettings {
	public static int langChoose = 0;// 0is en

	//setting
	public static bool howAndPlay = true;
	//set interval
	public static float rateOfWave_easy = 0.5f;
	/// <summary>
	/// Every two-element array in this class lists its lower value first, for example 2 then 5
	/// here.
	/// </summary>
	public static int[] waveMinMax_easy = {2,5};

	//set speed
	public static float[] speedNormal_easy = {0.6f,1.0f};
	public static float[] speedScare_easy = {0.9f,1.2f};
	public static float[] speedRun_easy = {1.1f,1.6f};
	//between two type
	public static float[] delayBetween_easy = {0.7f,1.2f};
	/// <summary>
	/// speedRateLevel rises from 0.02 on easy to 0.06 on hard and 0.08 on hell.
	/// </summary>
	public static float speedRateLevel_easy = 0.02f;

	/// <summary>
	/// Each mode's bossColor and bossAnswerTime arrays hold five entries, and every colour count is
	/// 4, 6 or 8.
	/// </summary>
	public static int[] bossColor_easy = {4,4,6,6,8};
	public static float[] bossAnswerTime_easy = {8f,7f,9f,9f,10f};

	/// <summary>
	/// Key and ID strings differ per mode, so each mode has its own names.
	/// </summary>
	public static string bestScoreKey_easy = "BestScoreEasy";
	public static string ldb_easy = "LEADERBOARD_ID_EASY";
	//hard
	public static float rateOfWave_hard = 0.8f;
	public static int[] waveMinMax_hard = {3,6};
	
	//set speed
	public static float[] speedNormal_hard = {0.8f,1.1f};
	public static float[] speedScare_hard = {1.0f,1.4f};
	public static float[] speedRun_hard = {1.5f,2f};
	//between two type
	public static float[] delayBetween_hard = {0.4f,0.8f};
	public static float speedRateLevel_hard = 0.06f;
	
	public static int[] bossColor_hard = {4,6,6,8,8};
	public static float[] bossAnswerTime_hard = {5f,8f,7f,10f,9f};

	public static string bestScoreKey_hard = "BestScoreHard";
	public static string ldb_hard = "LEADERBOARD_ID_HARD";
	//hell mode
	public static float rateOfWave_hell = 1.2f;
	/// <summary>
	/// Hell's wave range of 7 to 12 is roughly double hard's 3 to 6.
	/// </summary>
	public static int[] waveMinMax_hell = {7,12};
	
	//set speed
	public static float[] speedNormal_hell = {1.2f,1.4f};
	public static float[] speedScare_hell = {1.4f,1.7f};
	public static float[] speedRun_hell = {2f,2.6f};
	//between two type
	public static float[] delayBetween_hell= {0.2f,0.6f};
	public static float speedRateLevel_hell = 0.08f;
	
	public static int[] bossColor_hell = {6,6,8,8,8};
	public static float[] bossAnswerTime_hell = {6f,6f,10f,10f,9f};

	public static string bestScoreKey_hell = "BestScoreHell";
	public static string ldb_hell = "LEADERBOARD_ID_HELL";
}
