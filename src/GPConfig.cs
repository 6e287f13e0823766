/// <summary>
/// Identifier strings for a leaderboard and the achievements, gathered in one static class so every
/// call site uses the same values. Because they are const, the C# compiler copies each value into
/// the code that uses it, so any assembly that reads them must be rebuilt after a change. Each
/// achievement has its own constant, and the leaderboard has a single constant for high scores.
/// </summary>
public static class GPConfig
{
	public const string leaderboard_highscores = "YOUR_LEADERBOARD_HIGHSCORES_ID";
	public const string achievement_space_admiral = "YOUR_ACHIEVEMENT_SPACE_ADMIRAL_ID";
	public const string achievement_fail = "YOUR_ACHIEVEMENT_FAIL_ID";
	public const string achievement_space_lieutenant = "YOUR_ACHIEVEMENT_SPACE_LIEUTENANT_ID";
	public const string achievement_double_close_call = "YOUR_ACHIEVEMENT_DOUBLE_CLOSE_CALL_ID";
	public const string achievement_space_officer = "YOUR_ACHIEVEMENT_SPACE_OFFICER_ID";
	public const string achievement_space_midshipman = "YOUR_ACHIEVEMENT_SPACE_MIDSHIPMAN_ID";
	public const string achievement_space_commander = "YOUR_ACHIEVEMENT_SPACE_COMMANDER_ID";
	public const string achievement_space_cadet = "YOUR_ACHIEVEMENT_SPACE_CADET_ID";
	public const string achievement_space_commodore = "YOUR_ACHIEVEMENT_SPACE_COMMODORE_ID";
	public const string achievement_triple_close_call = "YOUR_ACHIEVEMENT_TRIPLE_CLOSE_CALL_ID";
	public const string achievement_space_captain = "YOUR_ACHIEVEMENT_SPACE_CAPTAIN_ID";
	public const string achievement_close_call = "YOUR_ACHIEVEMENT_CLOSE_CALL_ID";
	public const string achievement_slow_and_steady = "YOUR_ACHIEVEMENT_SLOW_AND_STEADY_ID";
	public const string achievement_full_throttle = "YOUR_ACHIEVEMENT_FULL_THROTTLE_ID";
}
