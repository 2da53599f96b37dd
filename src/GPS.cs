/*
 * Gathers achievement and leaderboard identifiers as compile-time string constants, so callers
 * refer to them by name instead of repeating the literals.
 */
using UnityEngine;
public static class GPS
{
    public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
	public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";
	public const string leaderboard = "YOUR_LEADERBOARD_ID";
	public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";
	public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";
	public const string achievement = "YOUR_ACHIEVEMENT_ID";
}
