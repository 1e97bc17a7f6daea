/*
 * Holds static constants: one key string, five ascending kill thresholds, and five achievement ID
 * strings listed in the same order as those thresholds.
 */
using UnityEngine;

public class ACV {
	public static string killKey = "HistoryZombieKilled";
	public static float[] killStep = {10f,20f,80f,150f,500f};
	public static string achievement_still_alive = "ACHIEVEMENT_ID_STILL_ALIVE";
	public static string achievement_finish_warm_up = "ACHIEVEMENT_ID_FINISH_WARM_UP";
	public static string achievement_zombie_hater = "ACHIEVEMENT_ID_ZOMBIE_HATER";
	public static string achievement_better_than_rick = "ACHIEVEMENT_ID_BETTER_THAN_RICK";
	public static string achievement_zombie_picasso = "ACHIEVEMENT_ID_ZOMBIE_PICASSO";


	/// <summary>
	/// Static fields initialize in textual order, so this array must stay below the five ID fields
	/// or it would capture nulls.
	/// </summary>
	public static string[] killAchiID = {achievement_still_alive,achievement_finish_warm_up,
		achievement_zombie_hater,achievement_better_than_rick,achievement_zombie_picasso};
}
