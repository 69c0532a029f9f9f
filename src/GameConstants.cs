/*
 * String IDs for the seven score achievements and the single leaderboard, kept as compile-time
 * constants so callers can refer to them by name.
 */
using UnityEngine;

public static class GameConstants {
    public const string achievement_score_2 = "YOUR_ACHIEVEMENT_SCORE_2_ID";
    public const string achievement_score_3 = "YOUR_ACHIEVEMENT_SCORE_3_ID";
    public const string achievement_score_4 = "YOUR_ACHIEVEMENT_SCORE_4_ID";
    public const string achievement_score_5 = "YOUR_ACHIEVEMENT_SCORE_5_ID";
    public const string achievement_score_6 = "YOUR_ACHIEVEMENT_SCORE_6_ID";
    public const string achievement_score_7 = "YOUR_ACHIEVEMENT_SCORE_7_ID";
    public const string leaderboard_leader_board = "YOUR_LEADERBOARD_ID";
    public const string achievement_score_1 = "YOUR_ACHIEVEMENT_SCORE_1_ID";
}
